using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Lock_It.DataModels;
using Rg.Plugins.Popup.Contracts;

namespace Lock_It.ViewModels
{
    /// <summary>
    /// View model for the app list: locking, selecting, sorting and handing the locked apps to the
    /// host's background lock service.
    /// </summary>
    public class Main : Base
    {
        public ICommand SelectAll { get; set; }
        public ICommand LockAll { get; set; }
        public ICommand UnlockAll { get; set; }
        public ICommand SortButton { get; set; }
        public ICommand SortSelect { get; set; }
        public ICommand CloseLockIt { get; set; }
        IPopupNavigation PopUpNav;

        private ObservableCollection<AppData> appdatalist;
        public ObservableCollection<AppData> AppDataList
        {
            get { return appdatalist; }
            set { appdatalist = value; OnPropertyChanged("AppDataList"); }
        }

        private bool closelockitbool;
        public bool CloseLockItBool
        {
            get { return closelockitbool; }
            set { closelockitbool = value; OnPropertyChanged("CloseLockItBool"); }
        }

        private double closelockitspacing;
        public double CloseLockItSpacing
        {
            get { return closelockitspacing; }
            set { closelockitspacing = value; OnPropertyChanged("CloseLockItSpacing"); }
        }

        // Selection state: LockBool while the selected apps are unlocked, UnlockBool while they are
        // locked; MultiSelect is 0 with none selected, 1 with some and 2 with all selectable apps.
        private bool lockbool, unlockbool;
        private int multiselect;
        public bool LockBool
        {
            get { return lockbool; }
            set { lockbool = value; OnPropertyChanged("LockBool"); }
        }
        public bool UnlockBool
        {
            get { return unlockbool; }
            set { unlockbool = value; OnPropertyChanged("UnlockBool"); }
        }
        public int MultiSelect
        {
            get { return multiselect; }
            set { multiselect = value; OnPropertyChanged("MultiSelect"); }
        }

        // 0 name A-Z, 1 name Z-A, 2 unlocked first, 3 locked first.
        private int selectedsort;
        private bool sortoverlay;
        public int SelectedSort
        {
            get { return selectedsort; }
            set { selectedsort = value; OnPropertyChanged("SelectedSort"); }
        }
        public bool SortOverlay
        {
            get { return sortoverlay; }
            set { sortoverlay = value; OnPropertyChanged("SortOverlay"); }
        }

        private GridLength lockbuttongl = new GridLength(1, GridUnitType.Absolute);
        private GridLength sortbuttongl = new GridLength(1, GridUnitType.Absolute);
        private double lockbuttonrad = 10, lockbuttonicon = 10, sortbuttonrad = 10, sortbuttonicon = 10;
        public GridLength LockButtonGL
        {
            get { return lockbuttongl; }
            set { lockbuttongl = value; OnPropertyChanged("LockButtonGL"); }
        }
        public double LockButtonRad
        {
            get { return lockbuttonrad; }
            set { lockbuttonrad = value; OnPropertyChanged("LockButtonRad"); }
        }
        public double LockButtonIcon
        {
            get { return lockbuttonicon; }
            set { lockbuttonicon = value; OnPropertyChanged("LockButtonIcon"); }
        }
        public GridLength SortButtonGL
        {
            get { return sortbuttongl; }
            set { sortbuttongl = value; OnPropertyChanged("SortButtonGL"); }
        }
        public double SortButtonRad
        {
            get { return sortbuttonrad; }
            set { sortbuttonrad = value; OnPropertyChanged("SortButtonRad"); }
        }
        public double SortButtonIcon
        {
            get { return sortbuttonicon; }
            set { sortbuttonicon = value; OnPropertyChanged("SortButtonIcon"); }
        }

        public Main(INavigation nav, IPopupNavigation popupnav)
        {
            PopUpNav = popupnav;
            SelectAll = new Command(_SelectAll);
            LockAll = new Command(_LockAll);
            UnlockAll = new Command(_UnlockAll);
            SortButton = new Command(_SortButton);
            SortSelect = new Command<string>(_SortSelect);
            CloseLockIt = new Command(_CloseLockIt);

            AppDataList = new ObservableCollection<AppData>(App.BackgroundConstants.InstalledApps().OrderBy(a => a.Name));

            // The lock buttons are 8% of the screen height and the sort buttons 6%, each round.
            var lockSize = App.DeviceScreenSize.Height() * 0.08;
            LockButtonGL = new GridLength(lockSize, GridUnitType.Absolute);
            LockButtonRad = lockSize / 2;
            LockButtonIcon = lockSize / 2;
            var sortSize = App.DeviceScreenSize.Height() * 0.06;
            SortButtonGL = new GridLength(sortSize, GridUnitType.Absolute);
            SortButtonRad = sortSize / 2;
            SortButtonIcon = sortSize / 2;
        }

        /// <summary>
        /// Called by an app's lock button: flips it, keeps the list in order and shows Save & Close.
        /// </summary>
        public void LockItem(AppData apd)
        {
            apd.Blacklist = !apd.Blacklist;
            Sort();
            MessagingCenter.Send<Main, AppData>(this, "ScrollToApd", apd);
            ShowCloseLockIt();
        }

        public void SelectItem(AppData apd)
        {
            apd.IsSelected = !apd.IsSelected;
            UpdateSelection();
        }

        /// <summary>
        /// Selects every app whose Blacklist equals locked, and only those.
        /// </summary>
        public void _SelectAll(bool locked)
        {
            foreach (var apd in AppDataList)
            {
                apd.IsSelected = apd.Blacklist == locked;
            }
            UpdateSelection();
        }

        /// <summary>
        /// Each app is locked as the blacklist that the background service holds says, in place of
        /// any change not saved.
        /// </summary>
        public void GetRunningBlacklistInfo()
        {
            foreach (var apd in AppDataList)
            {
                apd.Blacklist = App.BackgroundConstants.Blacklist.Contains(apd.PackageName);
                apd.IsSelected = false;
            }
            UpdateSelection();
            Sort();
        }

        // With none selected the checkbox button asks which apps to select; otherwise it clears the selection.
        async void _SelectAll()
        {
            if (MultiSelect == 0)
            {
                await PopUpNav.PushAsync(new PopUps.LockedUnlockedSelection(PopUpNav));
            }
            else
            {
                foreach (var apd in AppDataList)
                {
                    apd.IsSelected = false;
                }
                UpdateSelection();
            }
        }

        void _LockAll()
        {
            SetSelected(true);
        }

        void _UnlockAll()
        {
            SetSelected(false);
        }

        void SetSelected(bool locked)
        {
            foreach (var apd in AppDataList.Where(a => a.IsSelected))
            {
                apd.Blacklist = locked;
                apd.IsSelected = false;
            }
            UpdateSelection();
            Sort();
            MessagingCenter.Send<Main>(this, "ScrollToTop");
            ShowCloseLockIt();
        }

        void _SortButton()
        {
            SortOverlay = !SortOverlay;
        }

        void _SortSelect(string i)
        {
            SelectedSort = Convert.ToInt32(i);
            Sort();
            SortOverlay = false;
            MessagingCenter.Send<Main>(this, "ScrollToTop");
        }

        /// <summary>
        /// Hands the locked apps to the host's background lock service, which runs while any app is
        /// locked, and asks the host to close the app.
        /// </summary>
        void _CloseLockIt()
        {
            App.BackgroundConstants.Blacklist = AppDataList.Where(a => a.Blacklist).Select(a => a.PackageName).ToList();
            App.IsRunning = App.BackgroundConstants.Blacklist.Count > 0;
            MessagingCenter.Send<Main>(this, "CloseLockIt");
        }

        void ShowCloseLockIt()
        {
            CloseLockItBool = true;
            CloseLockItSpacing = 50;
        }

        // While any app is selected, only apps of the same state can join the selection, and no
        // app can be locked on its own.
        void UpdateSelection()
        {
            var selected = AppDataList.Where(a => a.IsSelected).ToList();
            var locked = selected.Count > 0 && selected[0].Blacklist;
            foreach (var apd in AppDataList)
            {
                apd.CanSelect = selected.Count == 0 || apd.Blacklist == locked;
                apd.CanLock = selected.Count == 0;
            }
            LockBool = selected.Count > 0 && !locked;
            UnlockBool = selected.Count > 0 && locked;
            if (selected.Count == 0)
            {
                MultiSelect = 0;
            }
            else
            {
                MultiSelect = selected.Count == AppDataList.Count(a => a.CanSelect) ? 2 : 1;
            }
        }

        void Sort()
        {
            IOrderedEnumerable<AppData> sorted;
            switch (SelectedSort)
            {
                case 1: sorted = AppDataList.OrderByDescending(a => a.Name); break;
                case 2: sorted = AppDataList.OrderBy(a => a.Blacklist).ThenBy(a => a.Name); break;
                case 3: sorted = AppDataList.OrderByDescending(a => a.Blacklist).ThenBy(a => a.Name); break;
                default: sorted = AppDataList.OrderBy(a => a.Name); break;
            }
            AppDataList = new ObservableCollection<AppData>(sorted);
        }
    }
}

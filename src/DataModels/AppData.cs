using System.Windows.Input;
using Xamarin.Forms;

namespace Lock_It.DataModels
{
    /// <summary>
    /// One installed app in the list. It derives from Base so its cell can bind the shared colours
    /// and SVG names.
    /// </summary>
    public class AppData : ViewModels.Base
    {
        public ICommand LockItem { get; set; }

        public string Name { get; set; }
        public string PackageName { get; set; }
        public ImageSource IconSource { get; set; }

        private bool blacklist;
        public bool Blacklist
        {
            get { return blacklist; }
            set { blacklist = value; OnPropertyChanged("Blacklist"); }
        }

        private bool isselected;
        public bool IsSelected
        {
            get { return isselected; }
            set { isselected = value; OnPropertyChanged("IsSelected"); }
        }

        private bool canselect = true;
        public bool CanSelect
        {
            get { return canselect; }
            set { canselect = value; OnPropertyChanged("CanSelect"); }
        }

        private bool canlock = true;
        public bool CanLock
        {
            get { return canlock; }
            set { canlock = value; OnPropertyChanged("CanLock"); }
        }

        private GridLength listiconsizegl = new GridLength(1, GridUnitType.Absolute);
        public GridLength ListIconSizeGL
        {
            get { return listiconsizegl; }
            set { listiconsizegl = value; OnPropertyChanged("ListIconSizeGL"); }
        }

        private GridLength listiconsizegl2 = new GridLength(1, GridUnitType.Absolute);
        public GridLength ListIconSizeGL2
        {
            get { return listiconsizegl2; }
            set { listiconsizegl2 = value; OnPropertyChanged("ListIconSizeGL2"); }
        }

        public AppData(string name, string packageName, ImageSource iconSource)
        {
            Name = name;
            PackageName = packageName;
            IconSource = iconSource;
            LockItem = new Command(_LockItem);

            // The app icon is 6% of the screen height and the lock symbol 4%.
            ListIconSizeGL = new GridLength(App.DeviceScreenSize.Height() * 0.06, GridUnitType.Absolute);
            ListIconSizeGL2 = new GridLength(App.DeviceScreenSize.Height() * 0.04, GridUnitType.Absolute);
        }

        private void _LockItem()
        {
            // The lock button is dimmed while apps are selected, and does nothing then.
            if (CanLock)
            {
                App.MainVM.LockItem(this);
            }
        }
    }
}

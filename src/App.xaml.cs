using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lock_It.Pages;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Lock_It.PopUps;
using Lock_It.Interfaces;

namespace Lock_It
{
    public partial class App : Application
    {
        // Set Global variables
        public static int[] Pin = { -1, -1, -1, -1}; // -1 means the digit has not been set
        private static Boolean is_running = false;
        /// <summary>
        /// The setter writes through to MainVM, so MainVM must be assigned before IsRunning is set,
        /// or the setter throws.
        /// </summary>
        public static Boolean IsRunning
        {
            get
            {
                return is_running;
            }
            set
            {
                is_running = value;
                MainVM.CloseLockItBool = value;
                // Spacing is 50 while IsRunning is true and 0 otherwise, and always changes
                // together with CloseLockItBool.
                MainVM.CloseLockItSpacing = value ? 50 : 0;
            }
        }
        public static Boolean PermissionStatus = false;

        /// <summary>
        /// Stays null until assigned elsewhere. The IsRunning setter and the unlock check below
        /// both dereference it.
        /// </summary>
        public static ViewModels.Main MainVM = null;

        private NavigationPage cp;
        private IPopupNavigation PopUpNav;
        public App()
        {
            InitializeComponent();

            PopUpNav = PopupNavigation.Instance;
            // PopUpNav is assigned first because the Main page is built with it.
            cp = new NavigationPage(new Main(PopUpNav));

            // Check to see if the pin is set
            if(Pin[0] < 0 || Pin[1] < 0 || Pin[2] < 0 || Pin[3] < 0)
            { // If not, push the CreatePin page modal
                // Pushes only when no modal is showing, so it does not stack a second modal over
                // an existing one.
                if (cp.Navigation.ModalStack.Count == 0)
                {
                    cp.Navigation.PushModalAsync(new CreatePin(cp.Navigation));
                }
            }
            // Runs whether or not the pin is set, and MainVM must be non-null by this point.
            if (IsRunning) // if true, push the unlock modal
            {   // No matter if the pin is set.
                MainVM.GetRunningBlacklistInfo();
                if (cp.Navigation.ModalStack.Count == 0)
                {
                    cp.Navigation.PushModalAsync(new UnlockApp(cp.Navigation));
                }

            }
            // If permission is not set open modal
            if (!PermissionStatus)
            {
                // Unlike OnResume, this push does not check the popup stack first.
                PopUpNav.PushAsync(new UserPermission());
            }
            MainPage = cp;
        }
        public static IDeviceScreenSize DeviceScreenSize { get; private set; }
        public static IBackgroundConstants BackgroundConstants { get; private set; }
        public static void Init(IDeviceScreenSize deviceScreenSizeImpl, IBackgroundConstants constants)
        {
            DeviceScreenSize = deviceScreenSizeImpl;
            BackgroundConstants = constants;
        }

        protected override void OnStart()
        {
            // Called when this application's first initialized.
        }

        protected override void OnSleep()
        {
            // called when the app is no longer the active window
        }

        protected override async void OnResume()
        {
            // Called when the app become the active window

            // Check to see if the pin is set
            if (Pin[0] < 0 || Pin[1] < 0 || Pin[2] < 0 || Pin[3] < 0)
            { // If not, push the CreatePin page modal
                if (cp.Navigation.ModalStack.Count == 0)
                {
                    await cp.Navigation.PushModalAsync(new CreatePin(cp.Navigation));
                }
            }
            // While IsRunning is true, the permission popup is neither shown nor dismissed.
            if (IsRunning) // if true, push the unlock modal
            {   // No matter if the pin is set.
                MainVM.GetRunningBlacklistInfo();
                if (cp.Navigation.ModalStack.Count == 0)
                {
                    await cp.Navigation.PushModalAsync(new UnlockApp(cp.Navigation));
                }
            }
            else
            {
                // If permission is not set open modal
                if (!PermissionStatus)
                {
                    if (PopUpNav.PopupStack.Count == 0)
                    {
                        await PopUpNav.PushAsync(new UserPermission());
                    }
                }
                else if (PermissionStatus && PopUpNav.PopupStack.Count > 0)
                {
                    await PopUpNav.PopAsync();
                }
            }
        }
    }
}

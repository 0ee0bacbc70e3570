/*
 * View model for the permission popup. It sizes a round button from the screen height, and its
 * GoToSettings command broadcasts "GoToUserPermissions" through MessagingCenter with itself as
 * sender. What happens next is left to subscribers.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Lock_It.ViewModels
{
    public class UserPermission : Base
    {
        public ICommand GoToSettings { get; set; }


        /// <summary>
        /// These starting values are replaced in the constructor.
        /// </summary>
        private GridLength buttongl = new GridLength(1, GridUnitType.Absolute);
        public GridLength ButtonGL
        {
            get
            {
                return buttongl;
            }
            set
            {
                buttongl = value;
                OnPropertyChanged("ButtonGL");
            }
        }

        private double buttonrad = 10;
        public double ButtonRad
        {
            get
            {
                return buttonrad;
            }
            set
            {
                buttonrad = value;
                OnPropertyChanged("ButtonRad");
            }
        }

        private double buttonicon = 10;
        public double ButtonIcon
        {
            get
            {
                return buttonicon;
            }
            set
            {
                buttonicon = value;
                OnPropertyChanged("ButtonIcon");
            }
        }
        public UserPermission()
        {
            GoToSettings = new Command(_GoToSettings);
            // The button is 8% of the screen height. For example, a height of 800 gives 64, with
            // radius 32 and icon size 32.
            var buttonSize = App.DeviceScreenSize.Height() * 0.08;
            ButtonGL = new GridLength(buttonSize, GridUnitType.Absolute);
            // A radius of half the side rounds a square button into a circle.
            ButtonRad = buttonSize / 2;
            ButtonIcon = buttonSize / 2;
        }

        private void _GoToSettings()
        {
            MessagingCenter.Send<UserPermission>(this, "GoToUserPermissions");
        }
    }
}

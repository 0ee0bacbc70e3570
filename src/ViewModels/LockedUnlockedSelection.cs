/*
 * Backs a popup with two choices: the lock command calls App.MainVM._SelectAll(true), the unlock
 * command calls it with false, and both then pop every popup through the injected popup
 * navigation. The constructor sizes the buttons from screen height and publishes the sizes through
 * change-notifying properties for the view's bindings.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Lock_It.ViewModels
{
    public class LockedUnlockedSelection : Base
    {
        Rg.Plugins.Popup.Contracts.IPopupNavigation PopUpNav;
        public GridLength ButtonGL 
        { 
            get => buttongl; 
            set 
            {
                buttongl = value;
                OnPropertyChanged();
            } 
        }
        public double ButtonRad 
        { 
            get => buttonrad; 
            set 
            {
                buttonrad = value ;
                OnPropertyChanged();
            } 
        }
        public double ButtonIcon 
        { 
            get => buttonicon; 
            set 
            {
                buttonicon = value;
                OnPropertyChanged();
            } 
        }

        GridLength buttongl = new GridLength(1, GridUnitType.Absolute);
        double buttonrad = 10;
        double buttonicon = 10;






        public ICommand UnlockSelected { get; set; }
        public ICommand LockSelected { get; set; }



        #region Constructor Shite

        public LockedUnlockedSelection(Rg.Plugins.Popup.Contracts.IPopupNavigation popupnav) 
        {
            LockSelected = new Command(LockSelected_);
            UnlockSelected = new Command(UnlockSelected_);

            PopUpNav = popupnav;

            // Button width is 8% of screen height, and radius and icon size are half that, so a
            // height of 800 gives width 64 and radius 32, a circle.
            var width = App.DeviceScreenSize.Height() * .08;

            ButtonGL = new GridLength(width, GridUnitType.Absolute);
            ButtonRad = width / 2;
            ButtonIcon = width / 2;
        }

        void LockSelected_() 
        {
            App.MainVM._SelectAll(true);
            ClosePopUp();

        }


        void UnlockSelected_() 
        {
            App.MainVM._SelectAll(false);
            ClosePopUp();
        }



        /// <summary>
        /// Runs after _SelectAll returns, and the commands don't await it, so each command returns
        /// before the popup has closed.
        /// </summary>
        async void ClosePopUp() 
        {
            await PopUpNav.PopAllAsync(true);
        }






        #endregion 

    }
}

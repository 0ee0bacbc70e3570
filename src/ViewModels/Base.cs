/*
 * Base class for the view models: it raises property-change notifications and supplies the bound
 * layout sizes, palette colors and embedded SVG resource names. The constructor scales the numpad
 * from the device screen height, so App.Init must have set App.DeviceScreenSize before any view
 * model is created; otherwise the Height() call throws a NullReferenceException. Setting
 * NumPadSize also resets NumPadCRad and NumPadIconSize, so those two follow the last size
 * assigned. The colors and SVG names are fixed defaults that the views read through bindings.
 */
using Xamarin.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Lock_It.ViewModels
{
    public class Base : INotifyPropertyChanged
    {
        #region Binding Event
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event field is null, and raising it would throw, so the
            // notification is skipped.
            if (this.PropertyChanged != null)
            {
                // Every setter here passes its name explicitly, so CallerMemberName only fills the
                // name when a caller omits it.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #region Dynamic Render
        /// <summary>
        /// These starting values are replaced by the constructor's NumPadSize assignment, except
        /// that nothing in this class changes PinGL from its 1-unit default.
        /// </summary>
        private double numpadcrad = 20, numpadsize = 40, numpadiconsize = 40;
        private GridLength numpadgl = new GridLength(1, GridUnitType.Absolute);
        private GridLength numspacegl = new GridLength(1, GridUnitType.Absolute);
        private GridLength pingl = new GridLength(1, GridUnitType.Absolute);
        public double NumPadCRad
        {
            get { return numpadcrad; }
            set { numpadcrad = value; OnPropertyChanged("NumPadCRad"); }
        }
        public double NumPadSize
        {
            get { return numpadsize; }
            // Derived sizes are recomputed on every assignment: a size of 60 gives a corner radius
            // of 30 and an icon size of 20.
            set { numpadsize = value; NumPadCRad = value / 2;
                  NumPadIconSize = value / 3; OnPropertyChanged("NumPadSize"); }
        }
        public double NumPadIconSize
        {
            get { return numpadiconsize; } 
            set { numpadiconsize = value; OnPropertyChanged("NumPadIconSize"); }
        }
        public GridLength NumPadGL
        {
            get { return numpadgl; }
            set { numpadgl = value; OnPropertyChanged("NumPadGL"); }
        }
        public GridLength NumSpaceGL
        {
            get { return numspacegl; }
            set { numspacegl = value; OnPropertyChanged("NumSpaceGL"); }
        }
        public GridLength PinGL
        {
            get { return pingl; }
            set { pingl = value; OnPropertyChanged("PinGL"); }
        }
        #endregion
        #region Constructor and Colors and Fonts
        public Base()
        {
            double Height = App.DeviceScreenSize.Height();

            // The numpad takes 45% of the screen height, and 10% of each button is given to
            // spacing.
            double NumPadScreenSize = 0.45;
            double NumPadSpacing = 0.1;
            // The grid row gets the full 45% share as an absolute height.
            NumPadGL = new GridLength(NumPadScreenSize * Height, GridUnitType.Absolute);
            // A quarter of the numpad height goes to each button.
            NumPadSize = NumPadScreenSize * Height / 4;
            // The reduction assigns through the setter again, so radius and icon size follow the
            // reduced value. For a height of 800: 360 / 4 = 90, then 90 - 9 = 81, giving a radius
            // of 40.5 and an icon size of 27.
            NumPadSize -= NumPadSpacing * NumPadSize;
            // The spacing is taken from the already reduced size, 0.1 × 81 = 8.1, not from the 90
            // before the reduction.
            NumSpaceGL = new GridLength(NumPadSpacing * NumPadSize, GridUnitType.Absolute);
        }
        private Color colorPrimary       = Color.FromHex("#0C4574");      // dark blue
        private Color colorPrimaryLight  = Color.FromHex("#267597");      // blue
        private Color colorAccent        = Color.FromHex("#EF9A33");      // orange
        private Color colorText          = Color.FromHex("#232323");      // black
        private Color colorTextLight     = Color.FromHex("#FFFFFF");      // white        
        public Color ColorPrimary
        {
            get { return colorPrimary; }
            set { colorPrimary = value; OnPropertyChanged("ColorPrimary"); }
        }

        public Color ColorPrimaryLight
        {
            get { return colorPrimaryLight; }
            set { colorPrimaryLight = value; OnPropertyChanged("ColorPrimaryLight"); }
        }
        public Color ColorAccent
        {
            get { return colorAccent; }
            set { colorAccent = value; OnPropertyChanged("ColorAccent"); }
        }
        public Color ColorText
        {
            get { return colorText; }
            set { colorText = value; OnPropertyChanged("ColorText"); }
        }
        public Color ColorTextLight
        {
            get { return colorTextLight; }
            set { colorTextLight = value; OnPropertyChanged("ColorTextLight"); }
        }
        #endregion
        #region SVG
        // The assembly that holds the SVG files as embedded resources.
        public Assembly SVGAssembly
        {
            // The SVG resources are looked up in the assembly that contains this class, so the
            // files must be embedded in that project.
            get { return typeof(Base).GetTypeInfo().Assembly; }
        }
        // SVG friendly names
        public string SVG_Tick_EF9A33
        {
            // Each name follows the namespace.folder.file form of an embedded resource. The hex
            // suffix matches a palette color: EF9A33 is ColorAccent and FFFFFF is ColorTextLight.
            get { return "Lock_It.SVG.check_EF9A33.svg"; }
        }
        public string SVG_Tick_FFFFFF
        {
            get { return "Lock_It.SVG.check_FFFFFF.svg"; }
        }        
        public string SVG_Back_EF9A33
        {
            get { return "Lock_It.SVG.back_EF9A33.svg"; }
        }
        public string SVG_Back_FFFFFF
        {
            get { return "Lock_It.SVG.back_FFFFFF.svg"; }
        }
        public string SVG_Lock_EF9A33
        {
            get { return "Lock_It.SVG.locks_Locked_EF9A33.svg"; }
        }
        public string SVG_Lock_FFFFFF
        {
            get { return "Lock_It.SVG.locks_Locked_FFFFFF.svg"; }
        }        
        public string SVG_Unlock_EF9A33
        {
            get { return "Lock_It.SVG.locks_Unlocked_EF9A33.svg"; }
        }
        public string SVG_Unlock_FFFFFF
        {
            get { return "Lock_It.SVG.locks_Unlocked_FFFFFF.svg"; }
        }        
        public string SVG_Menu_FFFFFF
        {
            get { return "Lock_It.SVG.menu_FFFFFF.svg"; }
        }        
        public string SVG_CheckBox_FFFFFF
        {
            get { return "Lock_It.SVG.checkbox_FFFFFF.svg"; }
        }
        public string SVG_CheckBoxBlank_FFFFFF
        {
            get { return "Lock_It.SVG.checkbox_blank_FFFFFF.svg"; }
        }
        public string SVG_CheckBoxIndeterminate_FFFFFF
        {
            get { return "Lock_It.SVG.checkbox_indeterminate_FFFFFF.svg"; }
        }
        public string SVG_SortAZ_FFFFFF
        {
            // The AZ/ZA and UL/LU pairs are separate icons, so whatever switches sort direction
            // must also switch which name it binds.
            get { return "Lock_It.SVG.sorting_SortAZ_FFFFFF.svg"; }
        }
        public string SVG_SortZA_FFFFFF
        {
            get { return "Lock_It.SVG.sorting_SortZA_FFFFFF.svg"; }
        }
        public string SVG_SortUL_FFFFFF
        {
            get { return "Lock_It.SVG.sorting_SortUL_FFFFFF.svg"; }
        }
        public string SVG_SortLU_FFFFFF
        {
            get { return "Lock_It.SVG.sorting_SortLU_FFFFFF.svg"; }
        }
        #endregion
    }
}

/*
 * Shows a popup page whose XAML bindings use a view model built from the popup navigation service
 * passed to its constructor.
 */
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Lock_It.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LockedUnlockedSelection : PopupPage
    {
        public LockedUnlockedSelection(IPopupNavigation popupnav)
        {
            // The binding context is set before InitializeComponent, so bindings created while
            // loading the XAML already see this view model.
            this.BindingContext = new Lock_It.ViewModels.LockedUnlockedSelection(popupnav);
            this.InitializeComponent();
        }
    }
}

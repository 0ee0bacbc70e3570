/*
 * Shows a popup page bound to a fresh UserPermission view model, assigned before the XAML
 * components are built.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace Lock_It.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserPermission : PopupPage
    {
        public UserPermission()
        {
            this.BindingContext = new Lock_It.ViewModels.UserPermission();
            this.InitializeComponent();
        }
    }
}

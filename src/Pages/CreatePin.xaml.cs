/*
 * Carousel page bound to a view model that receives the caller's navigation, and it ignores the
 * hardware back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lock_It.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreatePin : CarouselPage
    {
        public CreatePin(INavigation nav)
        {          
            // Set before InitializeComponent so the XAML bindings resolve against this view model
            // when they load.
            BindingContext = new ViewModels.CreatePin(nav);
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so back does not leave this page.
            return true;
        }
    }
}

using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Lock_It.ViewModels;

namespace Lock_It.Pages {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnlockApp : ContentPage {
		/// <summary>
		/// Sets BindingContext before InitializeComponent so the XAML bindings resolve against the
		/// view model when built.
		/// </summary>
		public UnlockApp( INavigation nav ) {
			BindingContext = new ViewModels.UnlockApp( nav );
			InitializeComponent();
		}

		/// <summary>
		/// Returning true handles the back press, so the platform does not close the page.
		/// </summary>
		protected override bool OnBackButtonPressed() {
			return true;
		}
	}
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Lock_It.Pages.Comp;
using Lock_It.UIComponents;

namespace Lock_It.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Main : ContentPage
    {
        ExtendedListView appList;
    }
}

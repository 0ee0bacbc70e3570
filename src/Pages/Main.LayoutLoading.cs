using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Lock_It.UIComponents;

namespace Lock_It.Pages
{
    public partial class Main : ContentPage
    {
        ExtendedListView appList;

        // The runtime XAML loader's path: the page is loaded from its XAML and the list found by name.
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(Main));
            appList = this.FindByName<ExtendedListView>("appList");
        }

        // Gives the list's DataTemplate one app cell each time it is loaded.
        private class AppListItemTemplate
        {
            internal object[] parentValues;
            internal Main root;

            internal object LoadDataTemplate()
            {
                return root.CreateAppItemCell();
            }
        }
    }
}

/*
 * Page code that creates the app-wide view model on first construction, shares it as the binding
 * context and scrolls the app list when that view model sends messages. Selected items go to the
 * view model only when they allow selection.
 */
using Lock_It.DataModels;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lock_It.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Main : ContentPage
    {
        public Main(IPopupNavigation pnav)
        {
            if (App.MainVM == null)
            {
                App.MainVM = new ViewModels.Main(Navigation, pnav);
            }

            // Removing this page's earlier subscription first leaves at most one handler per
            // message.
            MessagingCenter.Unsubscribe<ViewModels.Main, AppData>(this, "ScrollToApd");
            MessagingCenter.Subscribe<ViewModels.Main, AppData>(this, "ScrollToApd",
                (sender, result) =>
                {
                    ScrollToApd(result);
                },
                null
            );
            MessagingCenter.Unsubscribe<ViewModels.Main>(this, "ScrollToTop");
            MessagingCenter.Subscribe<ViewModels.Main>(this, "ScrollToTop",
                (sender) =>
                {
                    ScrollToTop();
                },
                null
            );

            BindingContext = App.MainVM;
            InitializeComponent();
        }

        void ScrollToApd(AppData apd)
        {
            appList.ScrollTo(apd, ScrollToPosition.MakeVisible, false);
        }

        void ScrollToTop()
        {
            appList.ScrollToTop(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This requires AppDataList to hold at least one item.
            ScrollToApd(App.MainVM.AppDataList[0]);
        }

        void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem is AppData apd && apd.CanSelect)
            {
                App.MainVM.SelectItem(apd);
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}

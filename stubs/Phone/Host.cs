// Stands in for the phone host: what the Android project's main activity does to start Lock It!,
// and its side of the messages that the app sends.
using System;
using System.Linq;
using Lock_It;
using Lock_It.Interfaces;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public static class Host
    {
        // Subscribes for the host; a new start replaces the last start's subscriptions.
        private static readonly object subscriber = new object();

        public static App Start(string appsFile)
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IToast>(new Toast());

            App.Init(new DeviceScreenSize(), new BackgroundConstants(appsFile));
            var app = new App();

            MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine("Alert: " + alert.Title + ": " + alert.Message + " [" + alert.Cancel + "]");
                alert.SetResult(false);
            });
            // As if the user granted usage access in the settings and came back to the app.
            MessagingCenter.Unsubscribe<Lock_It.ViewModels.UserPermission>(subscriber, "GoToUserPermissions");
            MessagingCenter.Subscribe<Lock_It.ViewModels.UserPermission>(subscriber, "GoToUserPermissions", sender =>
            {
                App.PermissionStatus = true;
                app.SendSleep();
                app.SendResume();
            });
            // The app goes into the background, and the lock service locks what it was handed.
            MessagingCenter.Unsubscribe<Lock_It.ViewModels.Main>(subscriber, "CloseLockIt");
            MessagingCenter.Subscribe<Lock_It.ViewModels.Main>(subscriber, "CloseLockIt", sender =>
            {
                app.SendSleep();
                Console.WriteLine("Locked: " + string.Join(", ", App.BackgroundConstants.Blacklist));
            });

            app.SendStart();
            app.MainPage.IsPlatformEnabled = true;
            app.MainPage.SendAppearing();
            PrintScreen(app);
            return app;
        }

        public static void PrintScreen(App app)
        {
            var main = (NavigationPage)app.MainPage;
            Console.WriteLine("Main page: NavigationPage > " + main.CurrentPage.GetType().Name);
            Console.WriteLine("Modal stack: " + string.Join(" > ", main.Navigation.ModalStack.Select(p => p.GetType().Name)));
            Console.WriteLine("Popup stack: " + string.Join(" > ", PopupNavigation.Instance.PopupStack.Select(p => p.GetType().Name)));
            Console.WriteLine("Apps:");
            foreach (var apd in App.MainVM.AppDataList)
            {
                Console.WriteLine("  " + apd.Name + " (" + apd.PackageName + ")" + (apd.Blacklist ? " locked" : ""));
            }
        }
    }
}

/*
 * Drives the app list as a user would, through Screen's taps on cells, on each cell's lock button
 * and on buttons bound to App.MainVM commands. It then checks the shared view model, the blacklist
 * handed to App.BackgroundConstants and the console lines captured in Screen.Output. Every test
 * begins with Screen.Start, which resets the App statics, so no test sees another's state. The
 * list holds the ten apps read from the apps file, and the counts below rely on that.
 */
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace Lock_It.Tests
{
    public class AppListTests
    {
        /// <summary>
        /// Command buttons of the list screen are searched from the page that the NavigationPage
        /// currently shows; modals and popups are separate roots.
        /// </summary>
        static Page MainPage(App app)
        {
            return ((NavigationPage)app.MainPage).CurrentPage;
        }

        [Fact]
        public void LockingAnAppFromItsCellThenSaveAndCloseHandsTheBlacklistToTheHost()
        {
            var app = Screen.Start();

            Screen.TapLock(app, "Chrome");
            // A lock tap marks the app locked at once and shows the save-and-close button, here
            // with a spacing of 50.
            Assert.True(Screen.Find("Chrome").Blacklist);
            Assert.True(App.MainVM.CloseLockItBool);
            Assert.Equal(50, App.MainVM.CloseLockItSpacing);

            // Tap picks the CloseLockIt button whose parameter is "0". Saving copies each locked
            // app's package name, not its label, into the host's blacklist and sets it running.
            Screen.Tap(MainPage(app), App.MainVM.CloseLockIt, "0");
            Assert.Equal(new[] { "com.android.chrome" }, App.BackgroundConstants.Blacklist);
            Assert.True(App.IsRunning);
            Assert.Contains("Locked: com.android.chrome", Screen.Output.ToString());
        }

        [Fact]
        public void SaveAndCloseWithNothingLockedLeavesLockItStopped()
        {
            var app = Screen.Start();
            // A second lock tap on the same cell unlocks the app again, so there is nothing to
            // save and the close button ends hidden.
            Screen.TapLock(app, "Chrome");
            Screen.TapLock(app, "Chrome");

            Screen.Tap(MainPage(app), App.MainVM.CloseLockIt, "0");

            Assert.Empty(App.BackgroundConstants.Blacklist);
            Assert.False(App.IsRunning);
            Assert.False(App.MainVM.CloseLockItBool);
        }

        [Fact]
        public void SelectionHoldsOneStateAndLockAllUnlockAllApplyToIt()
        {
            var app = Screen.Start();
            var vm = App.MainVM;
            Screen.TapLock(app, "Chrome");

            // Selecting an unlocked app sets MultiSelect to 1; a selection of locked apps gives 2,
            // and 0 means none. While a selection exists, apps of the other state can't be
            // selected and every lock button is disabled.
            Screen.TapCell(app, "Calendar");
            Assert.True(Screen.Find("Calendar").IsSelected);
            Assert.False(Screen.Find("Chrome").CanSelect);
            Assert.All(vm.AppDataList, a => Assert.False(a.CanLock));
            Assert.True(vm.LockBool);
            Assert.False(vm.UnlockBool);
            Assert.Equal(1, vm.MultiSelect);

            // An app of the other state is ignored, and no lock button works while apps are selected.
            Screen.TapCell(app, "Chrome");
            Screen.TapLock(app, "Gmail");
            Assert.False(Screen.Find("Chrome").IsSelected);
            Assert.False(Screen.Find("Gmail").Blacklist);

            Screen.TapCell(app, "Gmail");
            Screen.Tap(MainPage(app), vm.LockAll);
            // LockAll locks the selected Calendar and Gmail. Chrome was already locked, so three
            // names come out in list order, and all selection flags are reset.
            Assert.Equal(new[] { "Calendar", "Chrome", "Gmail" }, vm.AppDataList.Where(a => a.Blacklist).Select(a => a.Name));
            Assert.All(vm.AppDataList, a => Assert.True(a.CanSelect && a.CanLock && !a.IsSelected));
            Assert.Equal(0, vm.MultiSelect);

            Screen.TapCell(app, "Calendar");
            Screen.TapCell(app, "Chrome");
            Screen.TapCell(app, "Gmail");
            Assert.Equal(2, vm.MultiSelect);
            Assert.True(vm.UnlockBool);
            Screen.Tap(MainPage(app), vm.UnlockAll);
            Assert.DoesNotContain(vm.AppDataList, a => a.Blacklist);

            // Tapping a selected app again leaves no selection.
            Screen.TapCell(app, "Maps");
            Screen.TapCell(app, "Maps");
            Assert.False(vm.LockBool);
            Assert.Equal(0, vm.MultiSelect);
        }

        [Fact]
        public void SelectAllPopupSelectsTheLockedOrTheUnlockedApps()
        {
            var app = Screen.Start();
            var vm = App.MainVM;
            Screen.TapLock(app, "Chrome");

            Screen.Tap(MainPage(app), vm.SelectAll);
            // Screen.Start leaves the permission popup on the stack, so the selection popup is
            // taken from the top with Last. After a choice the stack is expected to be empty,
            // which is why the later search uses Single.
            var popup = Assert.IsType<PopUps.LockedUnlockedSelection>(PopupNavigation.Instance.PopupStack.Last());
            Screen.Tap(popup, ((ViewModels.LockedUnlockedSelection)popup.BindingContext).LockSelected);
            Assert.Equal(new[] { "Chrome" }, vm.AppDataList.Where(a => a.IsSelected).Select(a => a.Name));
            Assert.Equal(2, vm.MultiSelect);
            Assert.Empty(PopupNavigation.Instance.PopupStack);

            // With apps selected the same button clears the selection.
            Screen.Tap(MainPage(app), vm.SelectAll);
            Assert.DoesNotContain(vm.AppDataList, a => a.IsSelected);
            Assert.Empty(PopupNavigation.Instance.PopupStack);

            Screen.Tap(MainPage(app), vm.SelectAll);
            popup = Assert.IsType<PopUps.LockedUnlockedSelection>(PopupNavigation.Instance.PopupStack.Single());
            Screen.Tap(popup, ((ViewModels.LockedUnlockedSelection)popup.BindingContext).UnlockSelected);
            // Ten apps with only Chrome locked: choosing unlocked selects the other nine.
            Assert.Equal(9, vm.AppDataList.Count(a => a.IsSelected));
            Assert.False(Screen.Find("Chrome").IsSelected);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }

        [Fact]
        public void SortButtonsOrderTheList()
        {
            var app = Screen.Start();
            var vm = App.MainVM;
            Screen.TapLock(app, "Maps");
            Screen.TapLock(app, "Chrome");

            Screen.Tap(MainPage(app), vm.SortButton);
            Assert.True(vm.SortOverlay);
            // As these asserts show, "1" sorts in reverse alphabetical order, "2" puts unlocked
            // apps first and "3" puts locked apps first, each group alphabetical, and "0" is plain
            // alphabetical. Choosing a sort closes the overlay.
            Screen.Tap(MainPage(app), vm.SortSelect, "1");
            Assert.False(vm.SortOverlay);
            Assert.Equal(new[] { "YouTube", "Play Store", "Phone", "Messages", "Maps", "Gmail", "Gallery", "Chrome", "Camera", "Calendar" }, Screen.Names(app));
            Screen.Tap(MainPage(app), vm.SortSelect, "2");
            Assert.Equal(new[] { "Calendar", "Camera", "Gallery", "Gmail", "Messages", "Phone", "Play Store", "YouTube", "Chrome", "Maps" }, Screen.Names(app));
            Screen.Tap(MainPage(app), vm.SortSelect, "3");
            Assert.Equal(new[] { "Chrome", "Maps", "Calendar", "Camera", "Gallery", "Gmail", "Messages", "Phone", "Play Store", "YouTube" }, Screen.Names(app));

            // Locking an app keeps the chosen order.
            Screen.TapLock(app, "Phone");
            // Under sort "3" the newly locked Phone joins the locked group in its alphabetical
            // place, after Chrome and Maps.
            Assert.Equal(new[] { "Chrome", "Maps", "Phone", "Calendar" }, Screen.Names(app).Take(4));
            Screen.Tap(MainPage(app), vm.SortSelect, "0");
            Assert.Equal(new[] { "Calendar", "Camera", "Chrome", "Gallery" }, Screen.Names(app).Take(4));
            Assert.Equal(0, vm.SelectedSort);
        }

        [Fact]
        public void ResumeOrRestartWhileRunningShowsTheSavedBlacklistBehindTheUnlockPage()
        {
            // The pin is preset, unlike the default all -1 pin under which the start shows
            // CreatePin, so after the resume the unlock page is the only modal.
            var app = Screen.Start(new[] { 1, 2, 3, 4 });
            Screen.TapLock(app, "Chrome");
            Screen.Tap(MainPage(app), App.MainVM.CloseLockIt, "0");
            Screen.TapLock(app, "Maps");
            Screen.TapCell(app, "Gmail");

            // Maps was locked and Gmail selected without saving; the resume while running is
            // expected to reload the saved blacklist and drop the selection.
            app.SendResume();

            Assert.IsType<Pages.UnlockApp>(Screen.Modals(app).Single());
            Assert.Equal(new[] { "Chrome" }, App.MainVM.AppDataList.Where(a => a.Blacklist).Select(a => a.Name));
            Assert.DoesNotContain(App.MainVM.AppDataList, a => a.IsSelected);

            Screen.TapLock(app, "Maps");
            // Phone.Host.Start is called directly instead of Screen.Start, so the saved pin,
            // blacklist and running flag carry into the new start.
            app = Phone.Host.Start(Screen.AppsFile);
            Assert.IsType<Pages.UnlockApp>(Screen.Modals(app).Single());
            Assert.Equal(new[] { "Chrome" }, App.MainVM.AppDataList.Where(a => a.Blacklist).Select(a => a.Name));
        }
    }
}

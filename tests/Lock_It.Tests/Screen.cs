/*
 * Starts the app for a test and acts on its screen. Start resets the App statics and the popups,
 * sends Console output to a fresh StringWriter and starts the app through Phone.Host.Start with
 * the apps file beside the test assembly. The other helpers walk the logical tree to find buttons
 * and the list, then raise clicks or row taps so that the bound commands run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Lock_It;
using Lock_It.DataModels;
using Lock_It.UIComponents;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

// App's statics and Xamarin.Forms' static state outlive a test, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lock_It.Tests
{
    // Starts the app through the phone host's start, and taps what is on its screen.
    static class Screen
    {
        /// <summary>
        /// Each Start replaces this writer and sets it as Console's output, so it holds only what
        /// the current test wrote.
        /// </summary>
        public static StringWriter Output;
        public static readonly string AppsFile = Path.Combine(AppContext.BaseDirectory, "apps.txt");

        public static App Start(int[] pin = null)
        {
            if (App.MainVM != null)
            {
                App.IsRunning = false;
            }
            App.MainVM = null;
            // The default all -1 pin counts as no pin, so the start shows CreatePin; tests that
            // need the unlock page pass a pin.
            App.Pin = pin ?? new[] { -1, -1, -1, -1 };
            App.PermissionStatus = false;
            if (App.BackgroundConstants != null)
            {
                // A new empty list replaces the blacklist; if the host constants don't exist yet,
                // nothing is reset here.
                App.BackgroundConstants.Blacklist = new List<string>();
            }
            PopupNavigation.Instance.PopAllAsync(false);
            Output = new StringWriter();
            Console.SetOut(Output);
            return Phone.Host.Start(AppsFile);
        }

        public static IReadOnlyList<Page> Modals(App app)
        {
            return app.MainPage.Navigation.ModalStack;
        }

        public static IEnumerable<Element> Descendants(Element element)
        {
            // Walks depth first, yielding each child before its own descendants; the element
            // itself is not included.
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        // Taps the first button whose command is the one given, with the parameter given.
        public static void Tap(Element page, System.Windows.Input.ICommand command, string parameter = null)
        {
            // The parameter is compared as a string, so the null default matches only buttons with
            // no CommandParameter; First throws when nothing matches.
            Descendants(page).OfType<Button>().First(b => b.Command == command && (string)b.CommandParameter == parameter).SendClicked();
        }

        public static void TapPad(Element page, string digits)
        {
            foreach (var digit in digits)
            {
                // Each character must match the text of exactly one button on the page, or Single
                // throws.
                Descendants(page).OfType<Button>().Single(b => b.Text == digit.ToString()).SendClicked();
            }
        }

        public static ExtendedListView AppList(App app)
        {
            return Descendants(((NavigationPage)app.MainPage).CurrentPage).OfType<ExtendedListView>().Single();
        }

        public static string[] Names(App app)
        {
            return AppList(app).TemplatedItems.Select(c => ((AppData)c.BindingContext).Name).ToArray();
        }

        public static AppData Find(string name)
        {
            return App.MainVM.AppDataList.Single(a => a.Name == name);
        }

        // Taps an app's cell, as the list does when a row is tapped.
        public static void TapCell(App app, string name)
        {
            var list = AppList(app);
            var cells = list.TemplatedItems.ToList();
            // A name that isn't in the list gives index -1, and the indexer then throws.
            var index = cells.FindIndex(c => ((AppData)c.BindingContext).Name == name);
            list.NotifyRowTapped(index, cells[index]);
        }

        // Taps the lock button in an app's cell.
        public static void TapLock(App app, string name)
        {
            var cell = (ViewCell)AppList(app).TemplatedItems.Single(c => ((AppData)c.BindingContext).Name == name);
            // The cell's view must hold exactly one button, its lock button.
            Descendants(cell.View).OfType<Button>().Single().SendClicked();
        }

        public static async Task Until(Func<bool> condition)
        {
            // Polls at most 100 times, 20 ms apart (about two seconds), then asserts once more so
            // that a condition still false fails the test.
            for (var i = 0; i < 100 && !condition(); i++)
            {
                await Task.Delay(20);
            }
            Assert.True(condition());
        }
    }
}

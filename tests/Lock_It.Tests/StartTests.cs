/*
 * Checks the screen after a first start and the value converters. After the reset, the app should
 * show the Main list inside a NavigationPage, with CreatePin as the only modal, the permission
 * popup and the ten apps in alphabetical order. The converters are called directly with the
 * invariant culture.
 */
using System.Globalization;
using System.Linq;
using Lock_It.Converters;
using Xamarin.Forms;
using Xunit;

namespace Lock_It.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheListUnderCreatePinAndThePermissionPopup()
        {
            var app = Screen.Start();

            var main = Assert.IsType<NavigationPage>(app.MainPage);
            Assert.IsType<Pages.Main>(main.CurrentPage);
            Assert.IsType<Pages.CreatePin>(Assert.Single(Screen.Modals(app)));
            Assert.IsType<PopUps.UserPermission>(Assert.Single(Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack));
            Assert.Equal(new[] { "Calendar", "Camera", "Chrome", "Gallery", "Gmail", "Maps", "Messages", "Phone", "Play Store", "YouTube" }, Screen.Names(app));
            // The start writes the modal stack to the console, which Screen.Output captures.
            Assert.Contains("Modal stack: CreatePin", Screen.Output.ToString());
        }

        [Fact]
        public void ConvertersFollowTheirRules()
        {
            var culture = CultureInfo.InvariantCulture;
            var accent = Color.FromHex("#EF9A33");
            // Calls a converter with object as the target type and the invariant culture.
            object Convert(IValueConverter converter, object value, string parameter = null)
            {
                return converter.Convert(value, typeof(object), parameter, culture);
            }

            Assert.Equal(false, Convert(new InvertBool(), true));
            Assert.Equal(true, Convert(new InvertBool(), false));
            Assert.Equal(accent, Convert(new IsSelectedColor(), true));
            Assert.Equal(Color.Transparent, Convert(new IsSelectedColor(), false));
            // StatusBool, the two sort converters and PinIndicatorColor compare an int value with
            // the string parameter. For example, 2 with "2" gives true or the accent, while a
            // mismatch gives false, transparent or, for the pin indicator, white.
            Assert.Equal(true, Convert(new StatusBool(), 2, "2"));
            Assert.Equal(false, Convert(new StatusBool(), 1, "2"));
            Assert.Equal(1.0, Convert(new CanLockOpacity(), true));
            Assert.Equal(0.3, Convert(new CanLockOpacity(), false));
            Assert.Equal(accent, Convert(new IsSelectedSortColor(), 3, "3"));
            Assert.Equal(Color.Transparent, Convert(new IsSelectedSortColor(), 0, "3"));
            Assert.Equal(true, Convert(new IsSelectedSortBool(), 1, "1"));
            Assert.Equal(false, Convert(new IsSelectedSortBool(), 0, "1"));
            // NegativeHide turns -1 into an empty string and shows 0 as "0".
            Assert.Equal("", Convert(new NegativeHide(), -1));
            Assert.Equal("0", Convert(new NegativeHide(), 0));
            Assert.Equal(accent, Convert(new PinIndicatorColor(), 5, "5"));
            Assert.Equal(Color.FromHex("#FFFFFF"), Convert(new PinIndicatorColor(), 4, "5"));
        }
    }
}

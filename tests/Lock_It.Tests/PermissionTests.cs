/*
 * Checks that the permission popup shown at start grants access through its settings button:
 * App.PermissionStatus, reset to false by Screen.Start, turns true and the popup stack empties.
 */
using Rg.Plugins.Popup.Services;
using Xunit;

namespace Lock_It.Tests
{
    public class PermissionTests
    {
        [Fact]
        public void PopupButtonGrantsAccessAndTheResumeClosesThePopup()
        {
            Screen.Start();
            var popup = Assert.IsType<PopUps.UserPermission>(Assert.Single(PopupNavigation.Instance.PopupStack));

            Screen.Tap(popup, ((ViewModels.UserPermission)popup.BindingContext).GoToSettings);

            Assert.True(App.PermissionStatus);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
        }
    }
}

/*
 * Tests the two pin pages. CreatePin, the modal shown while App.Pin is all -1, takes eight digits,
 * a pin and its repeat, and stores the first four only when both halves match. UnlockApp, shown on
 * a resume while running, closes only on the stored pin. Digits are tapped by button text,
 * backspace is NumPadTap with "-1", and PinLabelTap moves the cursor to the slot given.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Lock_It.Tests
{
    public class PinTests
    {
        [Fact]
        public void MatchingPinsAreStoredAndThePageCloses()
        {
            var app = Screen.Start();
            var page = (Pages.CreatePin)Screen.Modals(app).Single();
            var vm = (ViewModels.CreatePin)page.BindingContext;

            // Back is handled by the page, so the platform does not close it; an unset or half-set pin is refused.
            Assert.True(page.SendBackButtonPressed());
            Screen.Tap(page, vm.SetPin);
            // Slots 0-2 and 4-6 get digits while slots 3 and 7 stay empty, so SetPin refuses and
            // the pin stays all -1.
            Screen.TapPad(page, "123");
            Screen.Tap(page, vm.PinLabelTap, "4");
            Screen.TapPad(page, "123");
            Screen.Tap(page, vm.SetPin);
            Assert.Equal(new[] { -1, -1, -1, -1 }, App.Pin);
            Assert.Same(page, Screen.Modals(app).Single());

            Screen.Tap(page, vm.PinLabelTap, "0");
            // Starting from slot 0, eight digits overwrite every slot, giving two matching halves
            // of 1234.
            Screen.TapPad(page, "12341234");
            Screen.Tap(page, vm.SetPin);

            Assert.Equal(new[] { 1, 2, 3, 4 }, App.Pin);
            Assert.Empty(Screen.Modals(app));
        }

        [Fact]
        public void DifferentPinsAlertAndBackspaceAndSlotTapsMoveTheCursor()
        {
            var app = Screen.Start();
            var page = (Pages.CreatePin)Screen.Modals(app).Single();
            var vm = (ViewModels.CreatePin)page.BindingContext;

            Screen.TapPad(page, "12345678");
            Screen.Tap(page, vm.SetPin);

            Assert.Contains("Alert: Pins Do Not Match", Screen.Output.ToString());
            Assert.Equal(new[] { -1, -1, -1, -1 }, App.Pin);
            Assert.Same(page, Screen.Modals(app).Single());

            // The cursor stays on the last slot: a backspace clears it, the next steps back and clears slot 6.
            Assert.Equal(7, vm.Count);
            Screen.Tap(page, vm.NumPadTap, "-1");
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, -1 }, vm.Pin);
            Screen.Tap(page, vm.NumPadTap, "-1");
            Assert.Equal(6, vm.Count);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, -1, -1 }, vm.Pin);

            // Tapping slot 4 and then a digit writes slot 4 and moves the cursor to 5, leaving the
            // other slots as they were.
            Screen.Tap(page, vm.PinLabelTap, "4");
            Screen.TapPad(page, "1");
            Assert.Equal(5, vm.Count);
            Assert.Equal(new[] { 1, 2, 3, 4, 1, 6, -1, -1 }, vm.Pin);

            // Backspace on an empty first slot stays there.
            Screen.Tap(page, vm.PinLabelTap, "0");
            Screen.Tap(page, vm.NumPadTap, "-1");
            Screen.Tap(page, vm.NumPadTap, "-1");
            Assert.Equal(0, vm.Count);
        }

        [Fact]
        public async Task UnlockPageTakesOnlyTheRightPin()
        {
            var app = Screen.Start(new[] { 1, 2, 3, 4 });
            // IsRunning is set directly, so the resume shows the unlock page without a blacklist
            // being saved first.
            App.IsRunning = true;
            app.SendResume();
            var page = Assert.IsType<Pages.UnlockApp>(Screen.Modals(app).Single());
            var vm = (ViewModels.UnlockApp)page.BindingContext;
            Assert.True(page.SendBackButtonPressed());

            Screen.TapPad(page, "1243");
            // The wrong pin is cleared after the fourth digit without the tap waiting for it, so
            // Until polls for the reset instead of asserting at once.
            await Screen.Until(() => vm.Pin.All(d => d == -1));
            Assert.Contains("Toast: Pin Incorrect", Screen.Output.ToString());
            Assert.Equal(0, vm.Count);
            Assert.Same(page, Screen.Modals(app).Single());

            Screen.TapPad(page, "1234");
            await Screen.Until(() => Screen.Modals(app).Count == 0);
            Assert.Contains("Toast: Pin Correct", Screen.Output.ToString());
        }
    }
}

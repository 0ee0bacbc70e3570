/*
 * Collects a four-digit PIN from keypad and slot-label taps and compares it with App.Pin. Pin
 * holds -1 for each empty slot, and Count is the slot the next digit or delete acts on. Label taps
 * move Count, and keypad taps write or clear a digit and then run LivePinCheck. A match shows a
 * toast and pops the modal page, while a full mismatch shows a toast and resets. The block flag
 * makes keypad taps be ignored while a match is being handled.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Lock_It.Interfaces;

namespace Lock_It.ViewModels
{
    public class UnlockApp : Base
    {
        /// <summary>
        /// -1 marks an empty slot. An entry counts as complete only when no slot holds -1.
        /// </summary>
        private int[] pin = new int[] { -1, -1, -1, -1 };
        public ICommand NumPadTap { get; set; }

        public ICommand UnlockTap { get; set; }
        public ICommand PinLabelTap { get; set; }

        public int[] Pin
        {
            get
            {
                return pin;
            }
            set
            {
                pin = value;
                // The handlers write array elements and then assign Pin to itself, because element
                // writes alone raise no change notification.
                OnPropertyChanged("Pin");
            }
        }

        private int count;
        public int Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
                OnPropertyChanged("Count");
            }
        }

        private INavigation PageNav;
        /// <summary>
        /// Set after a delete, so the next digit first steps forward one slot instead of
        /// overwriting the slot Count now points at.
        /// </summary>
        private bool delPressed;
        private bool block;
        public UnlockApp(INavigation nav)
        {
            PageNav = nav;
            NumPadTap = new Command<string>(_NumPadTap);
            UnlockTap = new Command(_UnlockTap);

            PinLabelTap = new Command<string>(_PinLabelTap);
            Count = 0;


        }

        private void _PinLabelTap(string i)
        {
            // Sets Count to the tapped slot and clears delPressed so the next digit lands exactly
            // there.
            var index = Convert.ToInt32(i);
            Count = index;
            delPressed = false;
        }
        private async void _NumPadTap(string i)
        {
            var digit = Convert.ToInt32(i);
            if (block == true) { return; }

            // The command parameter "-1" means delete; any other value is a digit.
            if (digit == -1) //Del Pressed
            {
                // Rejects a Count below 0 or above 3.
                if (Count - 1 < -1 || Count > 3) { return; }
                Pin[Count] = -1;
                Pin = Pin;
                // At slot 0 the slot is cleared but Count stays at 0.
                if (Count - 1 < 0) { return; }
                Count--;
                delPressed = true;
            }
            else
            {
                if (Count - 1 < -1 || Count > 3) { return; }
                // Example: with slots 0 and 1 filled and Count 2, a delete clears slot 2 and moves
                // Count to 1, so the next digit is written to slot 2.
                Count = (delPressed == true && Count > 0 && Count < 3) ? Count + 1 : Count;
                Pin[Count] = digit;
                Pin = Pin;
                // Count stops at 3, so further digits overwrite slot 3.
                if (Count < 3 && Count >= 0) { Count++; }
                delPressed = false;
                LivePinCheck();
            }
        }

        private async void LivePinCheck()
        {
            try
            {
                if (Pin[0] == App.Pin[0] && Pin[1] == App.Pin[1] && Pin[2] == App.Pin[2] && Pin[3] == App.Pin[3])
                {
                    // Set before the first await, so taps during the delay and page pop return
                    // early in _NumPadTap.
                    block = true;
                    DependencyService.Get<IToast>().ShortAlert("Pin Correct");
                    await Task.Delay(50);
                    await PageNav.PopModalAsync();
                }
                else if (Pin[0] != -1 && Pin[1] != -1 && Pin[2] != -1 && Pin[3] != -1)
                {
                    DependencyService.Get<IToast>().ShortAlert("Pin Incorrect");
                    await Task.Delay(50);
                    Reset();
                }
            }
            catch { }
            // Cleared after either outcome or an exception.
            block = false;
        }
        private void Reset()
        {
            Pin = new int[] { -1, -1, -1, -1 };
            Count = 0;
            delPressed = false;
        }

        private async void _UnlockTap()
        {
            // Unlike LivePinCheck, any mismatch resets, including a partly filled entry.
            if (Pin[0] == App.Pin[0] && Pin[1] == App.Pin[1] && Pin[2] == App.Pin[2] && Pin[3] == App.Pin[3])
            {
                DependencyService.Get<IToast>().ShortAlert("Pin Correct");
                await PageNav.PopModalAsync();
            }
            else
            {
                DependencyService.Get<IToast>().ShortAlert("Pin Incorrect");
                Reset();
            }

        }


    }
}

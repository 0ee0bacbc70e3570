using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Lock_It.ViewModels
{
    /// <summary>
    /// View model for entering a new code twice on a number pad; slots 0-3 hold the first entry and
    /// 4-7 the confirmation.
    /// </summary>
    public class CreatePin : Base
    {
        public ICommand NumPadTap { get; set; }
        public ICommand SetPin { get; set; }
        public ICommand PinLabelTap { get; set; }
        INavigation PageNav { get; set; }
        public int[] Pin 
        { 
            get => pin; 
            set 
            {
                pin = value;
                OnPropertyChanged(nameof(Pin));
            }
        
        }
        public int Count 
        { 
            get => count; 
            set 
            {
                count = value;
                OnPropertyChanged(nameof(Count));
            } 
        }

        /// <summary>
        /// -1 marks an empty slot, so an unfilled entry never matches a typed digit.
        /// </summary>
        int[] pin = new int[] { -1, -1, -1, -1, -1, -1, -1, -1 };
        int count;

        bool delPressed;


        #region Initialization Stuff

        public CreatePin(INavigation nav) 
        {
            PageNav = nav;

            SetPin = new Command(_SetPin);
            NumPadTap = new Command<string>(_NumPadTap);
            PinLabelTap = new Command<string>(_PinLabelTap);

            Count = 0;
        }


        /// <summary>
        /// Moves the cursor to the tapped slot; the label passes its slot index as a string.
        /// </summary>
        void _PinLabelTap(string i) 
        {
            var index = Convert.ToInt32(i);
            Count = index;
            delPressed = false;
        }



        async void _SetPin() 
        {
            // Compares slot n with slot n+4, and refuses entries with an empty (-1) slot.
            if (Pin[0] != Pin[4]
            || Pin[1] != Pin[5]
            || Pin[2] != Pin[6]
            || Pin[3] != Pin[7] //Should check if the pins are the same.
            || Array.IndexOf(Pin, -1) >= 0)
            {
                await Application.Current.MainPage.DisplayAlert("Pins Do Not Match", "Make sure your pins match to continue.", "Ok");
                return;
            }
            else 
            {
                // Only the first four digits are kept; the confirmation half is identical at this
                // point.
                App.Pin = new int[] { Pin[0], Pin[1], Pin[2], Pin[3] };
                await PageNav.PopModalAsync(); //Close page. 
                // Cleared after the page closes so the next use starts with all eight slots empty.
                Pin = new int[] { -1, -1, -1, -1, -1, -1, -1, -1 }; //Reset Pin.
            }
        }

        #endregion




        //NumPad button logic.
        //Range: -1-9.
        void _NumPadTap(string i) 
        {
            var digit = Convert.ToInt32(i); //Converts the string into an int.



            if (digit == -1) //Backspace, if digit=-1.
            {
                // Count outside 0-7 would index past the array.
                if (Count - 1 < -1 || Count > 7)
                    return;

                // If the current slot is already empty, backspace steps back one slot and clears
                // that one instead, stopping at slot 0.
                if (Pin[Count] == -1)
                {
                    if (Count - 1 < 0)
                        return;
                    else
                    {
                        Count--;
                        Pin[Count] = -1;
                    }

                }
                else
                    Pin[Count] = -1;
                // Items were changed in place, so reassigning the same array is what raises the
                // change notice.
                Pin = Pin; //Needed to trigger the data bindings to get updated.
                this.delPressed = true;
            }
            else //Otherwise, it sets the array of the current count to the num pressed. 
            {
                if (Count - 1 < -1 || Count > 7) //Stops anything from happening when a button is being pressed out of bounds.
                    return;

                Pin[Count] = digit;
                Pin = Pin; //Needed to trigger the data bindings to get updated.

                // Count stays at 7 after the last slot, so further digits overwrite slot 7.
                if (Count < 7 && Count >= 0) //Keeps the count value from going too high or too low. If the count is in range, then it will add 1. If count is out of range, then no count change.
                    Count++;

                delPressed = false;
            }
        }
    }
}

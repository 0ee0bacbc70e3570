// Stands in for the phone host: a toast is printed.
using System;
using Lock_It.Interfaces;

namespace Phone
{
    public class Toast : IToast
    {
        public void ShortAlert(string message)
        {
            Console.WriteLine("Toast: " + message);
        }
    }
}

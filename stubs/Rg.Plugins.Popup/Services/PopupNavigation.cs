// Stand-in for Rg.Plugins.Popup (not served here): one popup stack for the whole app, top last.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation : IPopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigation();

        private readonly List<PopupPage> stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack
        {
            get { return stack; }
        }

        /// <summary>
        /// This only adds the page to the list, where the library also shows the page on screen and
        /// animates it.
        /// </summary>
        public Task PushAsync(PopupPage page)
        {
            stack.Add(page);
            return Task.CompletedTask;
        }

        public Task PopAsync()
        {
            stack.RemoveAt(stack.Count - 1);
            return Task.CompletedTask;
        }

        public Task PopAllAsync(bool animate)
        {
            stack.Clear();
            return Task.CompletedTask;
        }
    }
}

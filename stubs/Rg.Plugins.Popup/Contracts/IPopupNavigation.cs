// Stand-in for Rg.Plugins.Popup (not served here): the popup navigation that the app calls.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page);

        Task PopAsync();

        Task PopAllAsync(bool animate);
    }
}

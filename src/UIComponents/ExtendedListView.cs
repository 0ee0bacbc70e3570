/*
 * A list view that turns scroll-to-top requests into an event, leaving the actual scrolling to
 * whatever code subscribes to EventScrollToTop.
 */
namespace Lock_It.UIComponents
{
    using System;
    using Xamarin.Forms;
    public class ExtendedListView : ListView
    {
        public event EventHandler EventScrollToTop;

        public ExtendedListView()
            : this(ListViewCachingStrategy.RetainElement)
        {

        }

        public ExtendedListView(ListViewCachingStrategy cachingStrategy)
            : base(cachingStrategy)
        {

        }

        public void ScrollToTop(Boolean animate = true)
        {
            // With no subscribers the call does nothing.
            if (EventScrollToTop != null)
            {
                EventScrollToTop(this, EventArgs.Empty);
            }
        }
    }
}

// Stands in for the phone host: the system resources that Xamarin.Forms' Application asks for.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}

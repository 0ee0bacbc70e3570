// Stands in for the phone host: the screen size that it hands to App.Init.
using Lock_It.Interfaces;

namespace Phone
{
    public class DeviceScreenSize : IDeviceScreenSize
    {
        public double Height()
        {
            return 800;
        }

        public double Width()
        {
            return 400;
        }
    }
}

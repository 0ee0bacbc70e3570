namespace Lock_It.Interfaces
{
    /// <summary>
    /// The phone's screen size, given by the host; the view models size their buttons from it.
    /// </summary>
    public interface IDeviceScreenSize
    {
        double Height();
        double Width();
    }
}

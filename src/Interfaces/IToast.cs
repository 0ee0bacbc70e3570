namespace Lock_It.Interfaces
{
    /// <summary>
    /// Short toasts, shown by the host.
    /// </summary>
    public interface IToast
    {
        void ShortAlert(string message);
    }
}

using System.Collections.Generic;
using Lock_It.DataModels;

namespace Lock_It.Interfaces
{
    /// <summary>
    /// What the host shares with its background lock service: the installed apps, and the package
    /// ids that the service locks while Lock It! runs.
    /// </summary>
    public interface IBackgroundConstants
    {
        List<AppData> InstalledApps();
        List<string> Blacklist { get; set; }
    }
}

// Stands in for the phone host: the installed apps, read from a file (one app a line: name and
// package id), and the blacklist that its background lock service enforces, kept in memory for as
// long as the host runs, across starts of the app.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lock_It.DataModels;
using Lock_It.Interfaces;

namespace Phone
{
    public class BackgroundConstants : IBackgroundConstants
    {
        private readonly string appsFile;

        public BackgroundConstants(string appsFile)
        {
            this.appsFile = appsFile;
        }

        private static List<string> blacklist = new List<string>();
        public List<string> Blacklist
        {
            get { return blacklist; }
            set { blacklist = value; }
        }

        // The package id is the line's last word; the name is what comes before it. There are no
        // icons here.
        public List<AppData> InstalledApps()
        {
            return File.ReadAllLines(appsFile)
                .Select(line => line.Trim())
                .Where(line => line.Length > 0)
                .Select(line =>
                {
                    var space = line.LastIndexOf(' ');
                    return new AppData(line.Substring(0, space).Trim(), line.Substring(space + 1), null);
                })
                .ToList();
        }
    }
}

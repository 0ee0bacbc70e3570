// Stands in for the phone host: starts Lock It! with the apps listed in apps.txt, or in the file given.
using System;
using System.IO;

namespace Phone
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Host.Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "apps.txt"));
        }
    }
}

/*
 * Starts the program: resolves the settings folder, loads the watch list and LoTW list from it,
 * builds the graph form, connects to the cluster and runs the form's message loop.
 */
namespace ZalleDor
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Windows.Forms;

    public static class MainWorker
    {
        public static string userPathSettings;
        public static clsTelnet telnetWorker = new clsTelnet();
    }

    static class Program
    {
        [STAThread]
        static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            MainWorker.userPathSettings = Path.GetFullPath(settings["SettingsPath"]);
            WatchList.OpenWatchListFile();
            LoTWUsers.OpenLoTWUsersFile();
            Application.EnableVisualStyles();
            var form = new frmDXSpotsGraph();
            // This comes after the form is built, because building a WinForms control installs the
            // synchronization context that Connect captures for its error boxes.
            MainWorker.telnetWorker.Connect(settings["ClusterHost"], int.Parse(settings["ClusterPort"]), settings["Callsign"]);
            Application.Run(form);
        }
    }
}

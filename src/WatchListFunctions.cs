/*
 * Loads a comma-delimited watch list of callsigns and descriptions into a shared static list and
 * answers exact, case-sensitive lookups against it. OpenWatchListFile builds its folder from the
 * settings path with "SCR" replaced by "ACLog", then clears and refills the list. The search
 * methods read whatever was last loaded.
 */
namespace ZalleDor
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class WatchListRecords
    {
        public static List<VariablesWatchListRecords> WatchlistRecords = new List<VariablesWatchListRecords>();
    }

    public class VariablesWatchListRecords
    {
        public string Call;
        public string Description;

    }

    public static class WatchList
    {
        public static void OpenWatchListFile()
        {
            string fileName = MainWorker.userPathSettings;
            fileName = fileName.Replace("SCR", "ACLog");
            // Returning here keeps the earlier records, since the list is cleared only after this
            // check.
            if (!ApplicationPath.DirectoryExists(fileName)) return;

            fileName = fileName + "\\WatchList.txt";
            try
            {
                // Clearing before the file check means a missing file leaves the list empty.
                WatchListRecords.WatchlistRecords.Clear();
                if (ApplicationPath.FileExists(fileName))
                {
                    foreach (var str in FileFunctions.ReadAsciiFile(fileName, true))
                    {
                        VariablesWatchListRecords _record = new VariablesWatchListRecords();
                        List<string> vars = StringFunctions.ParseCommaDelimitedData(str);
                        _record.Call = vars[0];
                        // A line with fewer than two fields throws here, and the catch shows the
                        // message while keeping the records added before that line.
                        _record.Description = vars[1];
                        WatchListRecords.WatchlistRecords.Add(_record);
                    }
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show(error.Message, "Error Opening Watch List", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        public static string SearchWatchList(string Callsign)
        {
            // Find returns the first record whose callsign matches, so a duplicate callsign's
            // later descriptions are never returned.
            VariablesWatchListRecords _watch = WatchListRecords.WatchlistRecords.Find(c => c.Call == Callsign);
            if (_watch != null) return _watch.Description; else return "";
        }

        public static bool SearchWatchListBool(string Callsign)
        {
            try
            {
                VariablesWatchListRecords _watch = WatchListRecords.WatchlistRecords.Find(c => c.Call == Callsign);
                if (_watch != null) return true; else return false;
            }
            catch
            {
                return false;
            }
        }
    }

    public class DXSpotsListACLog
    {
        public static List<VariablesWatchListRecords> DXSpotslist = new List<VariablesWatchListRecords>();
    }
}

namespace ZalleDor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public static class ApplicationPath
    {
        public static bool DirectoryExists(string path) { return Directory.Exists(path); }
        public static bool FileExists(string path) { return File.Exists(path); }
    }

    public static class FileFunctions
    {
        /// <param name="skipBlankLines">Leaves out blank lines, such as a trailing one in a hand-edited file</param>
        public static List<string> ReadAsciiFile(string fileName, bool skipBlankLines)
        {
            return File.ReadAllLines(fileName).Where(line => !skipBlankLines || line.Trim() != "").ToList();
        }
    }

    public static class StringFunctions
    {
        public static List<string> ParseCommaDelimitedData(string data) { return data.Split(',').ToList(); }
    }

    public static class GetAndSetSystemTime
    {
        /// <summary>Cluster spots carry UTC times, so this is UTC too.</summary>
        public static DateTime GetCurrentSystemDateAndTimeFormatted() { return DateTime.UtcNow; }
    }

    public static class FormFunctions
    {
        public static void SetTimerEnableSafe(Form form, Timer timer, bool enabled)
        {
            if (form.InvokeRequired) form.Invoke(new Action(() => timer.Enabled = enabled));
            else timer.Enabled = enabled;
        }
    }

    public static class CW
    {
        /// <summary>Set while CW is being sent; the graph waits for it.</summary>
        public static bool processingCWBuffer;
    }
}

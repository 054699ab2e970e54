namespace ZalleDor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>The cluster's spots, in the order they came.</summary>
    public static class DXFiltering
    {
        /// <summary>Index of the last stored spot; -1 while there is none.</summary>
        public static int counterSpot = -1;
        /// <summary>In MHz.</summary>
        public static List<string> Frequency = new List<string>();
        public static List<DateTime> datetime = new List<DateTime>();
        public static List<string> Call = new List<string>();

        // DX de SPOTTER:   14025.0  K1ABC   CW 599   1234Z
        private static readonly Regex spotLine = new Regex(@"^DX de \S+:\s+(\d+(?:\.\d+)?)\s+(\S+).*\s(\d\d)(\d\d)Z");

        /// <summary>Stores the line if it is a spot; other lines store nothing.</summary>
        public static void StoreSpot(string line)
        {
            Match spot = spotLine.Match(line);
            if (!spot.Success) return;
            Frequency.Add((double.Parse(spot.Groups[1].Value, CultureInfo.InvariantCulture) / 1000).ToString());
            Call.Add(spot.Groups[2].Value);
            datetime.Add(DateTime.UtcNow.Date.AddHours(int.Parse(spot.Groups[3].Value)).AddMinutes(int.Parse(spot.Groups[4].Value)));
            counterSpot++;
        }
    }
}

namespace ZalleDor
{
    using System.Collections.Generic;

    public static class LoTWUsers
    {
        private static readonly HashSet<string> users = new HashSet<string>();

        /// <summary>Reads LoTW's user activity file, one "CALL,date,time" line a user, from the settings folder.</summary>
        public static void OpenLoTWUsersFile()
        {
            string fileName = MainWorker.userPathSettings + "\\lotw-user-activity.csv";
            users.Clear();
            if (ApplicationPath.FileExists(fileName))
            {
                foreach (var str in FileFunctions.ReadAsciiFile(fileName, true))
                {
                    users.Add(StringFunctions.ParseCommaDelimitedData(str)[0]);
                }
            }
        }

        /// <param name="call">Callsign to search</param>
        public static bool CheckIfInList(string call)
        {
            // Match is exact, as in the watch list.
            return users.Contains(call);
        }
    }
}

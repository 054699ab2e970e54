namespace ZalleDor
{
    public static class LoTWUsers
    {
        /// <param name="call">Callsign to search</param>
        public static bool CheckIfInList(string call)
        {
            // Every call sign is reported as absent; nothing is ever checked.
            return false;
        }
    }
}

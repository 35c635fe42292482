using System.Text.RegularExpressions;

namespace SetupUtil.Utilities
{
    public static class GenerelUtilities
    {
        /// <summary>
        /// A database name is accepted when it is a regular SQL Server identifier: a letter or _
        /// first, then letters, digits and _, at most 128 characters.
        /// </summary>
        public static bool IsDatabaseNameAccepted(string databaseName)
        {
            return databaseName != null && Regex.IsMatch(databaseName, @"^[\p{L}_][\p{L}\p{Nd}_]{0,127}$");
        }
    }
}

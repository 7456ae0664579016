using System.Collections.Generic;

namespace TelriVex.Helpers
{
    public static class ScUtil
    {
        /// <summary>
        /// Joins indexes into the comma-separated form the cloud stores, e.g. [3, 5] gives "3,5".
        /// </summary>
        public static string IndexesToString(List<int> indexes)
        {
            return string.Join(",", indexes);
        }
    }
}

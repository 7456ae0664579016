using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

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

        /// <summary>
        /// Widens the open list of a combo box so that its longest item shows in full; the box
        /// itself keeps its width.
        /// </summary>
        public static void SetDropDownWidth(ComboBox comboBox)
        {
            int width = comboBox.Width;
            foreach (object item in comboBox.Items)
            {
                int itemWidth = TextRenderer.MeasureText(comboBox.GetItemText(item), comboBox.Font).Width + SystemInformation.VerticalScrollBarWidth;
                if (itemWidth > width)
                {
                    width = itemWidth;
                }
            }
            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// An EUI is 16 hex digits; dashes between them, as the serial-number mask shows them,
        /// are allowed. "0011-2233-4455-66AA" is valid, "0011-2233-4455-66" and
        /// "0011-2233-4455-66AG" are not.
        /// </summary>
        public static bool IsValidEui(string eui)
        {
            string hex = (eui ?? "").Replace("-", "");
            return hex.Length == 16 && hex.All(System.Uri.IsHexDigit);
        }

        /// <summary>
        /// Puts a dash after every groupLength characters, e.g. ("00112233", 4) gives "0011-2233".
        /// </summary>
        public static string InsertDash(string text, int groupLength)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            var groups = new List<string>();
            for (int i = 0; i < text.Length; i += groupLength)
            {
                groups.Add(text.Substring(i, System.Math.Min(groupLength, text.Length - i)));
            }
            return string.Join("-", groups);
        }
    }
}

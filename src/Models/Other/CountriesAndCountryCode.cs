using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TelriVex.Models.Other
{
    /// <summary>
    /// A country a user's cell phone can be in: its dial code and how many digits a number has
    /// within it, the trunk prefix left out. The list ships beside the program in Countries.json,
    /// in the order of the installation's country list.
    /// </summary>
    public class CountriesAndCountryCode
    {
        public string Country { get; set; }
        /// <summary>
        /// Two letters, as the installation's country is kept, e.g. "DK".
        /// </summary>
        public string Iso { get; set; }
        /// <summary>
        /// The dial code, e.g. "+45".
        /// </summary>
        public string CountryCode { get; set; }
        /// <summary>
        /// What a number dialled within the country starts with ("0"), or "" when nothing.
        /// </summary>
        public string TrunkPrefix { get; set; }
        public int MinDigits { get; set; }
        public int MaxDigits { get; set; }

        /// <summary>
        /// What the country combo box shows, e.g. "DK +45".
        /// </summary>
        public override string ToString()
        {
            return Iso + " " + CountryCode;
        }

        /// <summary>
        /// Reads the countries from Countries.json beside the program.
        /// </summary>
        public static List<CountriesAndCountryCode> LoadCountries()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Countries.json");
            return JsonConvert.DeserializeObject<List<CountriesAndCountryCode>>(File.ReadAllText(path));
        }

        /// <summary>
        /// Reads the cell phone number in phone, ignoring spaces, '-', '(' and ')'. A number that
        /// starts with '+' or "00" names its country in countries by the dial code; any other is a
        /// number within the country chosen in countryBox. Shows what is wrong when the number does
        /// not fit its country.
        /// </summary>
        /// <returns>true, with the dial code and the number within the country, if it fits</returns>
        public static bool CanValidatePhoneNumberAndCountryCode(List<CountriesAndCountryCode> countries, TextBox phone, ComboBox countryBox,
                                                                out string countryCode, out string phoneNumber)
        {
            countryCode = phoneNumber = null;
            string number = new string(phone.Text.Where(c => !" -()".Contains(c)).ToArray());
            if (number.StartsWith("00"))
                number = "+" + number.Substring(2);
            CountriesAndCountryCode country = number.StartsWith("+") ? countries.FirstOrDefault(c => number.StartsWith(c.CountryCode))
                                                                     : countryBox.SelectedItem as CountriesAndCountryCode;
            if (country == null)
            {
                MessageBox.Show("Please choose the country of the cell phone number, or start the number with a known country code",
                                "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (number.StartsWith("+"))
                number = number.Substring(country.CountryCode.Length);
            if (country.TrunkPrefix != "" && number.StartsWith(country.TrunkPrefix))
                number = number.Substring(country.TrunkPrefix.Length);
            if (!number.All(c => c >= '0' && c <= '9') || number.Length < country.MinDigits || number.Length > country.MaxDigits)
            {
                string digits = country.MinDigits == country.MaxDigits ? country.MinDigits.ToString() : country.MinDigits + " to " + country.MaxDigits;
                MessageBox.Show(string.Format("A cell phone number in {0} has {1} digits after {2}", country.Country, digits, country.CountryCode),
                                "Information", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            countryCode = country.CountryCode;
            phoneNumber = number;
            return true;
        }
    }
}

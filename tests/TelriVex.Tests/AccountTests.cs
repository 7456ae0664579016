using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelriVex.Model.Authorization;
using TelriVex.Model.Authorization.DTO;
using TelriVex.Models.Other;
using TelriVex.Services;
using TelriVex.Stubs;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The USER page's jobs through ManageAccount and CountriesAndCountryCode, as
    /// MainForm.CsvObjectAndUserPage.cs calls them, against the account service of the cloud
    /// stand-in.
    /// </summary>
    [Collection("Cloud")]
    public class AccountTests : IClassFixture<CloudFixture>, IDisposable
    {
        readonly CloudServer server;

        public AccountTests(CloudFixture fixture)
        {
            server = fixture.Server;
            ManageAccount.AccountBaseUrl = Commonsettings.EcapiBaseUrl = server.BaseUrl;
        }

        public void Dispose()
        {
            // Both tokens are emptied after each test, so a login made during one test is never
            // seen by the next.
            GlobalUserLoginIn.TokenId = UserRdlc.TokenId = "";
        }

        static ScServiceDTO Access(int instId)
        {
            // Grants role 2 on the lower-cased ValmeRa service, with the installation id, as text,
            // as the identifier.
            return new ScServiceDTO { ServiceId = ZenvaZaRoles.ValmeRa.ToString().ToLower(), Identifier = instId.ToString(), Role = 2, Parameters = new List<ParameterDTO>() };
        }

        static Task<ResultDTO<UserDTO>> CreateUser(string userName, string password, int instId)
        {
            return ManageAccount.CreateUserAsync(new UserCreateDTO
            {
                ServiceIds = new List<ScServiceDTO> { Access(instId) },
                CountryCode = "+45",
                PhoneNumber = "12345678",
                Email = userName + "@mail.example",
                Username = userName,
                Fullname = "Test User",
                Password = password,
                State = UserStates.Active
            });
        }

        [Fact]
        public async Task CreateUser_TakenUserNameIsRefusedWithItsRuleViolation()
        {
            Assert.True((await CreateUser("bo", "password1", 1)).Success);
            // This name differs from the first only in letter case, so the expected refusal
            // requires the server to compare user names ignoring case.
            var result = await CreateUser("Bo", "password2", 2);
            Assert.False(result.Success);
            Assert.Contains(result.RuleViolation, v => v.Language == Languages.EN && v.HumanReadable.Contains("already taken"));
        }

        [Fact]
        public void CreateUser_PhoneNumberThatDoesNotFitItsCountryIsRefused()
        {
            var countries = CountriesAndCountryCode.LoadCountries();
            var phone = new TextBox { Text = "12 34 56 78" };
            var countryBox = new ComboBox();
            countryBox.Items.AddRange(countries.ToArray());
            countryBox.SelectedItem = countries.Single(c => c.Country == "Denmark");
            string countryCode, phoneNumber;
            // The +45 code for Denmark comes back apart from the number, and the spaces typed into
            // the box are dropped.
            Assert.True(CountriesAndCountryCode.CanValidatePhoneNumberAndCountryCode(countries, phone, countryBox, out countryCode, out phoneNumber));
            Assert.Equal("+45 12345678", countryCode + " " + phoneNumber);

            // The refusal shows a message box; a timer closes it.
            phone.Text = "1234567";
            // A Windows Forms timer ticks through this thread's message loop, which the modal
            // message box keeps running. That lets it close the box so the call can return false.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) box.Close(); };
            timer.Start();
            Assert.False(CountriesAndCountryCode.CanValidatePhoneNumberAndCountryCode(countries, phone, countryBox, out countryCode, out phoneNumber));
            timer.Dispose();
        }
    }
}

/*
 * Turns product id strings into typed device records and handles two wizard buttons that give a
 * user access to the installation. One button grants access to an existing user; the other creates
 * a new user. Both build a service entry with the installation id from wizSys and role 2, then
 * call ManageAccount. On success they show labelAllCreated and set wizCtrl.ActiveWizard to false.
 * On failure they show a message box that lists the English rule violations when the service
 * returns any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelriVex.Model.Authorization;
using TelriVex.Model.Authorization.DTO;
using TelriVex.Models.Other;
using TelriVex.Services;

namespace TelriVex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Groups one heat controller's name, instId and grpNr with its devices, split by kind into
        /// three lists.
        /// </summary>
        private class CSV_Obj
        {
            public string HeatCtrlName { get; set; }
            public int instId { get; set; }
            public int grpNr { get; set; }

            public List<Device> temperatures;
            public List<Device> actuators;
            public List<Device> blockContact;

            /// <summary>
            /// The lists are created here so callers can add devices at once without null checks.
            /// </summary>
            public CSV_Obj()
            {
                temperatures = new List<Device>();
                actuators = new List<Device>();
                blockContact = new List<Device>();
            }

            /// <summary>
            /// Reads the first letter as the radio type (E for Enocean, Z for ZigBee) and the rest
            /// as an integer id. For example "E12" gives Enocean 12, "Z99" gives ZigBee 9, and
            /// "X5", "Eab", "E" or "" give Unknown 0. A null argument throws at the Length check,
            /// and only DeviceType and ProductId are set on the result.
            /// </summary>
            public static Device ConvertCSV_GetDeviceByProductId(string productId)
            {
                var validProductId = true;
                var id = 0;
                var devicetype = DeviceType.Unknown;
                // A single character has no number part, so it falls through with Unknown and 0.
                if (productId.Length > 1)
                {
                    // The length check above guarantees a first character here.
                    var firstLetter = productId.FirstOrDefault().ToString();
                    var productIdNr = productId.Remove(0, 1);

                    if (firstLetter == "E")
                    {
                        devicetype = DeviceType.Enocean;
                    }
                    else if (firstLetter == "Z")
                    {
                        devicetype = DeviceType.ZigBee;
                    }
                    else
                    {
                        validProductId = false;
                    }

                    if (validProductId)
                    {
                        // int.TryParse with default styles accepts a leading sign and surrounding
                        // spaces, so "E-3" yields -3.
                        if (!int.TryParse(productIdNr, out id))
                        {
                            validProductId = false;
                        }
                    }

                    //Convert ProductId 99 to 9
                    if (validProductId)
                    {
                        if (id == 99) id = 9;
                    }

                    //Reset ProductId when invalid has bin found.
                    if (!validProductId)
                    {
                        devicetype = DeviceType.Unknown;
                        id = 0;
                    }
                }

                return new Device()
                {
                    DeviceType = devicetype,
                    ProductId = id
                };
            }

            public enum DeviceType
            {
                Unknown,
                Enocean,
                ZigBee
            }

            public class Device
            {
                public string Name { get; set; }
                public string DeviceIdString { get; set; }
                public double DeviceId { get; set; }
                public int ProductId { get; set; }
                public string GH04SN { get; set; }
                public string GH04Name { get; set; }
                public DeviceType DeviceType { get; set; }
            }
        }

        private enum CSV_Column
        {
            Building,
            HeatCtrlName,
            Group,
            CtrlId,
            GH04Name,
            ActuatorName,
            ActuatorId,
            TemperatureName,
            TemperatureId,
            MagnetSwitchName,
            MagnetSwitchId,
            Notes,
            GH04EUI,
            InstId,
            ActuatorType,
            TemperatureType,
            MagnetSwitchType
        }

        /// <summary>
        /// Searches by the typed username, then adds a ValmeRa service entry for this installation
        /// to the matched user's existing services and saves the whole list.
        /// </summary>
        private async void button1_Click(object sender, EventArgs e)
        {
            var userExists = false;
            var username = textBoxExistingUserName.Text;

            var searchResult = await ManageAccount.SearchUserAsync(new UserSearchDTO
            {
                Username = username
            });

            // The search results are filtered again for an exact, case-insensitive username match,
            // so only that user is edited; a null result or null Data leads to "User was not
            // found!".
            var userDTO = searchResult?.Data?.FirstOrDefault(x => x.Username.ToLower() == username.ToLower());
            if (userDTO != null)
            {
                userExists = true;
                var userEditDTO = new UserEditDTO
                {
                    UserId = userDTO.UserId,
                    ServiceIds = userDTO.ServiceIds
                };
                // The new entry is added to the user's current service list, so the edit sends the
                // old services plus this one.
                userEditDTO.ServiceIds.Add(new ScServiceDTO
                {
                    ServiceId = ZenvaZaRoles.ValmeRa.ToString().ToLower(),
                    Identifier = wizSys.instId.ToString(),
                    Role = 2
                });

                var result = await ManageAccount.EditUserAsync(userEditDTO);
                // A null result, like a failed one, shows the error message below.
                if (result?.Success == true && result.Data != null)
                {
                    MessageBox.Show("The user has now access to the installation!", "Add permission success");
                    labelAllCreated.Visible = true;
                    wizCtrl.ActiveWizard = false;
                }
                else if (result?.RuleViolation?.Any() == true)
                {
                    string text = "";
                    // Only English violations are joined, each ending in CRLF, so if none are
                    // English the box shows an empty text.
                    foreach (var ruleViolation in result.RuleViolation.Where(x => x.Language == Languages.EN))
                    {
                        text = text + ruleViolation.HumanReadable + "\r\n";
                    }
                    MessageBox.Show(text, "Add permission failed");
                }
                else
                {
                    MessageBox.Show("Add permission failed!", "Add permission error");
                }
            }

            // userExists is set only when a match was found, so this runs exactly when no user was
            // edited.
            if (!userExists)
            {
                MessageBox.Show("User was not found!", "Add permission error");
            }
        }

        /// <summary>
        /// Validates the phone fields first and stops without creating anything if they fail;
        /// otherwise it creates an active user whose only service is the ValmeRa role for this
        /// installation.
        /// </summary>
        private async void buttonCreateSystem_Click(object sender, EventArgs e)
        {
            string countryCode;
            string phoneNumber;
            // On success the out parameters hold the separated country code and number sent in the
            // create request.
            if (!CountriesAndCountryCode.CanValidatePhoneNumberAndCountryCode(_countriesWithCountryCode, textBoxUserCellPhone, countryCodes_ComboBox, out countryCode, out phoneNumber))
            {
                return;
            }

            ScServiceDTO scServiceDTO = new ScServiceDTO();
            scServiceDTO.Identifier = wizSys.instId.ToString();
            scServiceDTO.Role = 2;
            scServiceDTO.Parameters = new List<ParameterDTO>();
            scServiceDTO.ServiceId = ZenvaZaRoles.ValmeRa.ToString().ToLower();
            _ = (CountriesAndCountryCode)countryCodes_ComboBox.SelectedItem;

            var result = await ManageAccount.CreateUserAsync(new UserCreateDTO
            {
                ServiceIds = new List<ScServiceDTO>
                {
                    scServiceDTO
                },
                CountryCode = countryCode,
                PhoneNumber = phoneNumber,
                Email = textBoxUserEmail.Text,
                Username = textBoxUserUserName.Text,
                Fullname = textBoxUserName.Text,
                Password = textBoxUserPassword.Text,
                State = UserStates.Active
            });

            if (result?.Success == true)
            {
                labelAllCreated.Visible = true;
                wizCtrl.ActiveWizard = false;
            }
            else if (result?.RuleViolation?.Any() == true)
            {
                // The header is followed by each English violation on its own line; Trim then
                // drops the final CRLF.
                string text = "Following password rules are not met:\r\n\r\n";
                foreach (var ruleViolation in result.RuleViolation.Where(x => x.Language == Languages.EN))
                {
                    text = text + ruleViolation.HumanReadable + "\r\n";
                }
                text = text.Trim();
                string caption = "Error";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBoxIcon icon = MessageBoxIcon.Hand;
                // Passing this makes the form the owner of the message box.
                MessageBox.Show(this, text, caption, buttons, icon);
            }
            else
            {
                MessageBox.Show("User could not be created", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;
using TelriVex.Cloud;
using TelriVex.Helpers;
using TelriVex.Models;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The car charger dialog, whose OCPP addresses the cloud checks.
    /// </summary>
    [Collection("Cloud")]
    public class CarChargerTests : IClassFixture<CloudFixture>
    {
        public CarChargerTests(CloudFixture fixture)
        {
            // Set again for each test, since a test of the same collection can leave it pointing
            // elsewhere, as the failed-calls test does.
            Commonsettings.EcapiBaseUrl = fixture.Server.BaseUrl;
        }

        [Fact]
        public void CarCharger_AddedAndEditedWithAddressChecks()
        {
            // An OCPP identifier that a charger of another installation has is refused by the cloud.
            Assert.True(CloudCom.CreateCarCharger(41, new CloudCarCharger { Device = new CloudDevice { Name = "Neighbour" }, Type = (int)CarChargerType.OCPP, Identifier = "CP-0042" }) > 0);
            using (var form = new FormCarCharger(new List<CarCharger>(), true, 7))
            {
                form.Show();
                form.Type = CarChargerDevTypes.VirtualCarChargerTypes[1];
                form.Address = "CP-0042";
                form.ChargerName1 = "Left";
                using (Ui.When<Form>(box => { }))
                {
                    Ui.Click(form, "buttonOk");
                }
                // Still None: the identifier clash kept the dialog open.
                Assert.Equal(DialogResult.None, form.DialogResult);
                // Two connectors, kept through another type and back: each needs its name.
                form.Connectors = "2";
                form.Type = CarChargerDevTypes.VirtualCarChargerTypes[0];
                form.Type = CarChargerDevTypes.VirtualCarChargerTypes[1];
                form.Address = "CP-0043";
                using (Ui.When<Form>(box => { }))
                {
                    Ui.Click(form, "buttonOk");
                }
                // Refused again, now because the second connector has no name yet.
                Assert.Equal(DialogResult.None, form.DialogResult);
                form.ChargerName2 = "Right";
                Ui.Click(form, "buttonOk");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            var existing = new List<CarCharger> { new CarCharger { Id = 7, Name = "Garage", Type = CarChargerDevTypes.CarChargerTypes[3], Address = 5 } };
            using (var form = new FormCarCharger(existing, false, 1))
            {
                form.Show();
                form.Type = CarChargerDevTypes.CarChargerTypes[3];
                // Kept so that its Enabled state can be read as the address changes.
                var ok = Ui.Find<Button>(form, "buttonOk");
                form.Address = "248";
                // An address of 248 disables OK, so this value is refused before any click.
                Assert.False(ok.Enabled);
                // A Modbus address that another ABB charger has is refused.
                form.Address = "5";
                using (Ui.When<Form>(box => { }))
                {
                    ok.PerformClick();
                }
                Assert.Equal(DialogResult.None, form.DialogResult);
                // No existing charger has address 6, so this one passes.
                form.Address = "6";
                form.ChargerName1 = "Carport";
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // An IP charger is kept as a number and shown as its address; saving it unchanged is no
            // clash with itself.
            var goe = new CarCharger { Id = 8, Name = "Drive", Type = CarChargerDevTypes.CarChargerTypes[2], Address = unchecked((int)0xC0A8010A) };
            existing.Add(goe);
            // Opened on the charger itself, which is also in the list the clash check reads.
            using (var form = new FormCarCharger(existing, goe, new List<string>(), false, 1))
            {
                form.Show();
                Assert.Equal(("192.168.1.10", "Drive", "IP address"), (form.Address, form.ChargerName1, Ui.Find<Label>(form, "labelInfoAddress").Text));
                Ui.Click(form, "buttonOk");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Converting the shown address back with the type's id must give the stored
                // number.
                Assert.Equal(goe.Address, AddressHelpers.AddressToInt(form.Address, form.Type.id));
            }
        }
    }
}

/*
 * Names eight power price modes with fixed integer codes 0 to 7; the enum is internal to its
 * assembly.
 */
using TelriVex.Models.Enums;
using log4net;
using System.Web;
using System.Windows.Forms;

namespace TelriVex.Model.Cloud
{
   enum PowerPriceTypes
   {
      Auto = 0,
      Off = 1,
      ChargeFully = 2,
      DischargeFully = 3,
      Simple = 4,
      Price1 = 5,
      Price2 = 6,
      Consumption = 7
   }

}

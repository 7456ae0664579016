/*
 * Groups three ComboBox fields and one TextBox as public fields, with no behavior.
 */
using System.Windows.Forms;

namespace TelriVex
{
  internal class HeatCtrlGUI
  {
    public ComboBox cbTemp;
    public ComboBox cbHum;
    public ComboBox cbOut;
    public TextBox tbName;
  }
}

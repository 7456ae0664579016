/*
 * Groups one ComboBox and one TextBox as public fields, with no behavior.
 */
using System.Windows.Forms;

namespace TelriVex
{
  internal class AuxtempSensGUI
  {
    public ComboBox cbTemp;
    public TextBox tbName;
  }
}

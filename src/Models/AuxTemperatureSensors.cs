/*
 * Pairs a temperature input's name, input number and activation flag with the WinForms combo box
 * and text box used to edit them.
 */
using System.Windows.Forms;

namespace TelriVex.Models
{
    public class AuxTemperature
    {
        public string name { get; set; }
        public int tempInput { get; set; }
        public bool activated { get; set; }


    }

    class AuxtempSensGUI
    {
        /// <summary>
        /// GUI-Elemente für die Aux-Temperatursensoren
        /// </summary>
       
        public ComboBox cbTemp;
        public TextBox tbName;
    }
}

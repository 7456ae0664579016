/*
 * Pairs a ValmeRaSystem with its WizCtrl state so both travel as one object.
 */
namespace TelriVex.Models
{
    public class WizardFile
    {
        public ValmeRaSystem wizSys { get; set; }
        public WizCtrl wizCtrl { get; set; }
    }
}

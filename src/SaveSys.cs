/*
 * Bundles a ValmeRaSystem and a WizCtrl reference as public fields, with no behavior.
 */
using TelriVex.Models;

namespace TelriVex
{
  internal class SaveSys
  {
    public ValmeRaSystem chSys;
    public WizCtrl wizCtrl;
  }
}

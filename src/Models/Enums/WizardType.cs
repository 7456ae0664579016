namespace TelriVex
{
    /// <summary>
    /// The wizard's installation template: none chosen yet, advanced, COP or ZOE.
    /// </summary>
    public enum WizardType
    {
        NONE,
        ADVANCED,
        COP,
        ZOE
    }
}

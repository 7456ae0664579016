namespace TelriVex.GuiComponents
{
    /// <summary>
    /// The kind of I/O module a channel (sensor, output or input) belongs to; none for channels
    /// that are not on an I/O module.
    /// </summary>
    public enum IOModuleType
    {
        none,
        SC_IM_04,
        SC_GC_01,
        SC_SS_01,
        SC_SM_02,
        WRF06INC,
        AERMEC_VMF,
        MCMRAOP4
    }
}

namespace TelriVex
{
    /// <summary>
    /// The kind of control whose trigger events FormEventTriggers1 edits.
    /// </summary>
    public enum EVENT_TRIG_TYPE
    {
        OnOffRelay,
        KeyLock,
        Curtain,
        Ventilation,
        StageComponent,
        SurplusCtrl
    }
}

namespace TelriVex
{
    /// <summary>
    /// What a control does when a trigger event fires; sent to the cloud as its number.
    /// </summary>
    public enum TriggerFunction
    {
        NONE,
        ON,
        TOGGLE,
        TOGGLE_1,
        ACTIVATE,
        BOOST,
        CONDITION,
        AUTO_TURN_OFF_ON,
        DIM_DOWN_START,
        DIM_DOWN_STOP,
        DIM_UP_START,
        DIM_UP_STOP,
        DIM_TOGGLE_START,
        DIM_TOGGLE_STOP,
        DIM_STEP_UP,
        DIM_STEP_DOWN,
        DIM_TOGGLE_STEP,
        SUSPEND,
        OPENED,
        CLOSED,
        DELAYED_ACTION,
        PERSON_IN_ROOM,
        AUTO_TURN_OFF_OFF,
        AUTO_TURN_OFF_TOGGLE,
        APPLICATION_EVENT_UNLOCK,
        APPLICATION_EVENT_LOCK,
        POSITION1,
        POSITION2
    }
}

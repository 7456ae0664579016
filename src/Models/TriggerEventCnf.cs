/*
 * Pairs a trigger index and name with a TriggerFunction and turns that function into display
 * labels. Both text and textreport walk the same if-else chain to map fnc to a label. text appends
 * the name after an arrow, while textreport returns the label alone. Any fnc value the chain does
 * not cover falls through to the default label "Program fault!". The panel name, type, event type,
 * pin and module type properties mirror those on TriggerEvent.
 */
using TelriVex.GuiComponents;
using System;

namespace TelriVex.Models
{
    public class TriggerEventCnf
    {
        public int idx { get; set; }
        public string name { get; set; }
        /// <summary>
        /// fnc alone selects the label in both text and textreport.
        /// </summary>
        public TriggerFunction fnc { get; set; }
        /// <summary>
        /// Builds "label -&gt; name". For example, fnc ON with name "Hall" gives "On -&gt; Hall". A
        /// null name formats as empty, giving "On -&gt; ".
        /// </summary>
        public string text
        {
            get
            {
                // This default stays when no branch matches fnc, so a TriggerFunction value
                // without a branch shows this text instead of throwing.
                String txt = "Program fault!";
                // NONE shows as "Off", and APPLICATION_EVENT_UNLOCK and APPLICATION_EVENT_LOCK
                // reuse "Off" and "On". As a result, different functions can produce the same
                // label.
                if (TriggerFunction.NONE == fnc) { txt = "Off"; }
                else if (TriggerFunction.ON == fnc) { txt = "On"; }
                else if (TriggerFunction.TOGGLE == fnc) { txt = "Toggle"; }
                else if (TriggerFunction.TOGGLE_1 == fnc) { txt = "Toggle NC"; }
                else if (TriggerFunction.ACTIVATE == fnc) { txt = "Activate"; }
                else if (TriggerFunction.BOOST == fnc) { txt = "Boost"; }
                else if (TriggerFunction.CONDITION == fnc) { txt = "On - Condition"; }
                else if (TriggerFunction.AUTO_TURN_OFF_ON == fnc) { txt = "On - Timed off"; }
                else if (TriggerFunction.DIM_DOWN_START == fnc) { txt = "Dim down start"; }
                else if (TriggerFunction.DIM_DOWN_STOP == fnc) { txt = "Dim down stop"; }
                else if (TriggerFunction.DIM_UP_START == fnc) { txt = "Dim up start"; }
                else if (TriggerFunction.DIM_UP_STOP == fnc) { txt = "Dim up stop"; }
                else if (TriggerFunction.DIM_TOGGLE_START == fnc) { txt = "Dim toggle/kip start"; }
                else if (TriggerFunction.DIM_TOGGLE_STOP == fnc) { txt = "Dim toggle/kip stop"; }
                else if (TriggerFunction.DIM_STEP_UP == fnc) { txt = "Dim step up"; }
                else if (TriggerFunction.DIM_STEP_DOWN == fnc) { txt = "Dim step down"; }
                else if (TriggerFunction.DIM_TOGGLE_STEP == fnc) { txt = "Dim step toggle"; }
                else if (TriggerFunction.SUSPEND == fnc) { txt = "Suspend"; }
                else if (TriggerFunction.OPENED == fnc) { txt = "Open Event"; }
                else if (TriggerFunction.CLOSED == fnc) { txt = "Close Event"; }
                else if (TriggerFunction.DELAYED_ACTION == fnc) { txt = "Delayed Action"; }
                else if (TriggerFunction.PERSON_IN_ROOM == fnc) { txt = "Motion Event"; }
                else if (TriggerFunction.AUTO_TURN_OFF_OFF == fnc) { txt = "Off - Timed off"; }
                else if (TriggerFunction.AUTO_TURN_OFF_TOGGLE == fnc) { txt = "Kip/Toggle - Timed off"; }
                else if (TriggerFunction.APPLICATION_EVENT_UNLOCK == fnc) { txt = "Off"; }
                else if (TriggerFunction.APPLICATION_EVENT_LOCK == fnc) { txt = "On"; }
                else if (TriggerFunction.POSITION1 == fnc) { txt = "Position 1"; }
                else if (TriggerFunction.POSITION2 == fnc) { txt = "Position 2"; }
                // {0} is the label and {1} is the name. For example, DIM_UP_START with name "Lamp"
                // gives "Dim up start -> Lamp".
                return string.Format("{0} -> {1}", txt, name);
            }
        }
        /// <summary>
        /// Neither text nor textreport reads these properties; they only carry data alongside the
        /// function setting.
        /// </summary>
        public string panelname { get; set; }
        public int Type { get; set; }
        public string EventType { get; set; }
        public int pin { get; set; }
        public IOModuleType IOMoudelType { get; set; }
        /// <summary>
        /// Returns the bare label. fnc TOGGLE gives "Toggle" whatever name holds, and an unmatched
        /// fnc gives "Program fault!".
        /// </summary>
        public string textreport
        {
            get
            {
                // The same labels as text, without the event name.
                String txt = "Program fault!";
                // Any label changed here must also be changed in text, or the two properties will
                // disagree for the same fnc.
                if (TriggerFunction.NONE == fnc) { txt = "Off"; }
                else if (TriggerFunction.ON == fnc) { txt = "On"; }
                else if (TriggerFunction.TOGGLE == fnc) { txt = "Toggle"; }
                else if (TriggerFunction.TOGGLE_1 == fnc) { txt = "Toggle NC"; }
                else if (TriggerFunction.ACTIVATE == fnc) { txt = "Activate"; }
                else if (TriggerFunction.BOOST == fnc) { txt = "Boost"; }
                else if (TriggerFunction.CONDITION == fnc) { txt = "On - Condition"; }
                else if (TriggerFunction.AUTO_TURN_OFF_ON == fnc) { txt = "On - Timed off"; }
                else if (TriggerFunction.DIM_DOWN_START == fnc) { txt = "Dim down start"; }
                else if (TriggerFunction.DIM_DOWN_STOP == fnc) { txt = "Dim down stop"; }
                else if (TriggerFunction.DIM_UP_START == fnc) { txt = "Dim up start"; }
                else if (TriggerFunction.DIM_UP_STOP == fnc) { txt = "Dim up stop"; }
                else if (TriggerFunction.DIM_TOGGLE_START == fnc) { txt = "Dim toggle/kip start"; }
                else if (TriggerFunction.DIM_TOGGLE_STOP == fnc) { txt = "Dim toggle/kip stop"; }
                else if (TriggerFunction.DIM_STEP_UP == fnc) { txt = "Dim step up"; }
                else if (TriggerFunction.DIM_STEP_DOWN == fnc) { txt = "Dim step down"; }
                else if (TriggerFunction.DIM_TOGGLE_STEP == fnc) { txt = "Dim step toggle"; }
                else if (TriggerFunction.SUSPEND == fnc) { txt = "Suspend"; }
                else if (TriggerFunction.OPENED == fnc) { txt = "Open Event"; }
                else if (TriggerFunction.CLOSED == fnc) { txt = "Close Event"; }
                else if (TriggerFunction.DELAYED_ACTION == fnc) { txt = "Delayed Action"; }
                else if (TriggerFunction.PERSON_IN_ROOM == fnc) { txt = "Motion Event"; }
                else if (TriggerFunction.AUTO_TURN_OFF_OFF == fnc) { txt = "Off - Timed off"; }
                else if (TriggerFunction.AUTO_TURN_OFF_TOGGLE == fnc) { txt = "Kip/Toggle - Timed off"; }
                else if (TriggerFunction.APPLICATION_EVENT_UNLOCK == fnc) { txt = "Off"; }
                else if (TriggerFunction.APPLICATION_EVENT_LOCK == fnc) { txt = "On"; }
                else if (TriggerFunction.POSITION1 == fnc) { txt = "Position 1"; }
                else if (TriggerFunction.POSITION2 == fnc) { txt = "Position 2"; }
                return txt;
            }
        }
    }
}

/*
 * Lists the wizard's pages, from the start page through the device setup pages to creating or
 * updating an installation and the user page.
 */
namespace TelriVex
{
    /// <summary>
    /// The pages of the installation wizard; saved with the wizard state.
    /// </summary>
    public enum WizardPage
    {
        /// <summary>
        /// HOME is the first member, so its value is 0 and it is the default of any WizardPage
        /// field that was never set.
        /// </summary>
        HOME,
        OPEN_INST,
        NEW_INST,
        EDIT_INST,
        MAC,
        INSTALLATION,
        TEMPLATE,
        HC5M,
        IM04,
        GH04,
        CARD_READER,
        ENOCEAN,
        ZIGBEEDEV,
        HEAT_ZONES,
        MIXER,
        HOT_WATER,
        HEAT_PUMP,
        VENTILATION,
        ON_OFF_CTRL,
        PRICE_AWARE_ENERGY_SWITCH,
        DOOR_LOCK,
        CURTAIN,
        SECURITY_ALARM,
        AUX_TEMP_SENS,
        AUX_MEAS_VAL,
        CAR_CHARGER,
        POWER_METER,
        VIRTUAL_POWER_PLANT,
        ENERGY_METER,
        WATER_METER,
        STAGE_COMPONENT,
        SURPLUS_CTRL,
        CREATE_INST,
        UPDATE_INST,
        USER
    }
}

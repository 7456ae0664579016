namespace TelriVex.Cloud
{
    /// <summary>
    /// The application an ApplicationVersion belongs to; no value is named in the wizard.
    /// </summary>
    public enum ApplicationName
    {
    }

    /// <summary>
    /// The release state of an ApplicationVersion; no value is named in the wizard.
    /// </summary>
    public enum State
    {
    }

    /// <summary>
    /// Which outputs ValmeRaSystem.GetDigOuts offers.
    /// </summary>
    public enum DigOutType
    {
        SurplusController
    }

    /// <summary>
    /// Car charger types, sent to the cloud as their number. UNKNOWN (-1) is the "not chosen"
    /// entry at the head of the type lists.
    /// </summary>
    public enum CarChargerType
    {
        UNKNOWN = -1,
        OCPP,
        GOEE,
        ABB
    }

    /// <summary>
    /// How a car charger is reached: on the RS485 bus, over IP, or through the cloud by OCPP.
    /// </summary>
    public enum CommunicationType
    {
        None,
        Modbus,
        IP,
        OCPP
    }
}

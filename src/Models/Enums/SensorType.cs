namespace TelriVex
{
    /// <summary>
    /// The kind of sensor FormSensorSelect offers.
    /// </summary>
    public enum SensorType
    {
        Temperature,
        Humidity,
        CO2
    }
}

namespace TelriVex.Models
{
    /// <summary>
    /// EnOcean device type codes as stored in EnOceanDevices.type. The temperature types are the
    /// codes TempSensHnd lists (1, 2, 3, 8, 9, 12, 17, 19; 20 is the CO2 sensor); code 4, a
    /// four-button switch, takes four consecutive indexes.
    /// </summary>
    public enum EnOceanType
    {
        ENOCEAN_TEMP_SENSOR = 1,
        ENOCEAN_TEMP_HYG_SENSOR = 2,
        ENOCEAN_WALL_THERMOSTAT = 3,
        ENOCEAN_GEN_RELAY = 5,
        ENOCEAN_WINDOW_RELAY = 6,
        ENOCEAN_HYG_SENSOR = 7,
        ENOCEAN_TEMP_BIG_DISPLAY = 8,
        ENOCEAN_KIESSLING_CONTACTOR_C1 = 9,
        ENOCEAN_LIGHT_SENSOR = 10,
        ENOCEAN_KIESSLING_CONTACTOR_C2 = 12,
        ENOCEAN_HYG_TEMP_LIGHT_SENSOR = 13,
        ENOCEAN_TEMP_HYG_LIGHT_SENSOR = 15,
        ENOCEAN_WALL_THERMOSTAT_2 = 17,
        ENOCEAN_BINARY_RLAY = 18,
        ENOCEAN_TEMP_HYG_SENSOR_2 = 19
    }
}

/*
 * Keeps a fixed table of ZigBee device types, each pairing an enum id with the display name the
 * wizard shows. The static list holds one entry per enum member in the same order, so an id cast
 * to int indexes its own entry.
 */
using System.Collections.Generic;

namespace TelriVex
{
    /// <summary>
    /// The ZigBee device types the wizard knows. zbDevTypes is in id order, so
    /// zbDevTypes[(int)t] is the type with id t; the cloud stores the type as that number.
    /// </summary>
    public class ZigBeeDevTypes
    {
        /// <summary>
        /// Members take their values from 0 in declaration order, so AQARA_WEATHER is 0 and
        /// GENERIC_ROUTER is 12. A new member belongs at the end of both this enum and the list;
        /// put anywhere else, it shifts every later index.
        /// </summary>
        public enum ZbType
        {
            AQARA_WEATHER,
            AQARA_WINDOW_SENSOR,
            DANFOSS_ALLY,
            DEVELCO_WINDOW_SENSOR,
            EASY_AIR_SNS210,
            DANALOCK,
            BUTTON_AQARA_MINI_SWITCH_1,
            BUTTON_AQARA_OPPLE_2,
            BUTTON_AQARA_OPPLE_4,
            BUTTON_AQARA_OPPLE_6,
            AQARA_MOTION_SENSOR,
            DEVELCO_MOTION_SENSOR,
            GENERIC_ROUTER
        }

        public class ZigBeeDevType
        {
            public ZbType id { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// The list is built once, when the class is first used, and its order must match ZbType:
        /// for example, zbDevTypes[12] is Generic Router. An entry added, removed or moved at run
        /// time changes what zbDevTypes[(int)t] returns for every caller.
        /// </summary>
        public static List<ZigBeeDevType> zbDevTypes = new List<ZigBeeDevType>
        {
            new ZigBeeDevType { id = ZbType.AQARA_WEATHER, name = "Aqara Weather" },
            new ZigBeeDevType { id = ZbType.AQARA_WINDOW_SENSOR, name = "Aqara Window Sensor" },
            new ZigBeeDevType { id = ZbType.DANFOSS_ALLY, name = "Danfoss Ally" },
            new ZigBeeDevType { id = ZbType.DEVELCO_WINDOW_SENSOR, name = "Develco Window Sensor" },
            new ZigBeeDevType { id = ZbType.EASY_AIR_SNS210, name = "EasyAir SNS210" },
            new ZigBeeDevType { id = ZbType.DANALOCK, name = "Danalock" },
            new ZigBeeDevType { id = ZbType.BUTTON_AQARA_MINI_SWITCH_1, name = "Aqara Mini Switch" },
            new ZigBeeDevType { id = ZbType.BUTTON_AQARA_OPPLE_2, name = "Aqara Opple 2 Buttons" },
            new ZigBeeDevType { id = ZbType.BUTTON_AQARA_OPPLE_4, name = "Aqara Opple 4 Buttons" },
            new ZigBeeDevType { id = ZbType.BUTTON_AQARA_OPPLE_6, name = "Aqara Opple 6 Buttons" },
            new ZigBeeDevType { id = ZbType.AQARA_MOTION_SENSOR, name = "Aqara Motion Sensor" },
            new ZigBeeDevType { id = ZbType.DEVELCO_MOTION_SENSOR, name = "Develco Motion Sensor" },
            new ZigBeeDevType { id = ZbType.GENERIC_ROUTER, name = "Generic Router" }
        };
    }
}

using System.Collections.Generic;
using System.Linq;
using TelriVex.Cloud;

namespace TelriVex.Models
{
    /// <summary>
    /// An auxiliary temperature sensor group of five inputs; Id is below 0 until the group is
    /// created in the cloud.
    /// </summary>
    public class TempSens5Ctrl
    {
        public int Id { get; set; }
        public List<TempSens5Item> ts5 { get; set; }

        public TempSens5Ctrl()
        {
            Id = -1;
            ts5 = new List<TempSens5Item>();
        }

        /// <summary>
        /// Takes the five inputs of a group read from the cloud; tempDpId keeps the id of each
        /// input's data point, which water leakages refer to.
        /// </summary>
        public TempSens5Ctrl(CloudTemperatureSensor5 cts) : this()
        {
            Id = cts.Id;
            CloudDataPoint[] dataPoints = { cts.Temperature1, cts.Temperature2, cts.Temperature3, cts.Temperature4, cts.Temperature5 };
            int[] inputs = { cts.Temperature1Input, cts.Temperature2Input, cts.Temperature3Input, cts.Temperature4Input, cts.Temperature5Input };
            for (int i = 0; i < 5; i++)
            {
                ts5.Add(new TempSens5Item
                {
                    name = dataPoints[i]?.NamePlacement,
                    active = cts.available(i),
                    tempInput = inputs[i],
                    tempDpId = dataPoints[i]?.Id ?? 0
                });
            }
        }

        /// <summary>
        /// Counts the active inputs, from 0 to 5; each one is charged feature points.
        /// </summary>
        public int ActiveCnt()
        {
            return ts5.Count(t => t.active);
        }
    }
}

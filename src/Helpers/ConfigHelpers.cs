using System.IO.Ports;

namespace TelriVex.Helpers
{
    /// <summary>
    /// Turns the RS485 settings into the indexes of the create and edit pages' combo boxes and
    /// back. -1 stands for a value or an index that has no match.
    /// </summary>
    public static class ConfigHelpers
    {
        /// <summary>
        /// The baud rates in the order of the baud rate combo boxes.
        /// </summary>
        private static readonly int[] BaudRates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };

        public static int GetIndexFromBaudRate(int baudRate)
        {
            return System.Array.IndexOf(BaudRates, baudRate);
        }

        public static int GetBaudRateFromIndex(int index)
        {
            return index >= 0 && index < BaudRates.Length ? BaudRates[index] : -1;
        }

        /// <summary>
        /// The stop bit combo boxes hold "1" and "2".
        /// </summary>
        public static int GetIndexFromStopBit(StopBits stopBits)
        {
            switch (stopBits)
            {
                case StopBits.One:
                    return 0;
                case StopBits.Two:
                    return 1;
                default:
                    return -1;
            }
        }

        public static StopBits GetStopBitFromIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return StopBits.One;
                case 1:
                    return StopBits.Two;
                default:
                    return (StopBits)(-1);
            }
        }
    }
}

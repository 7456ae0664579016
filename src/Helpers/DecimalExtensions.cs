namespace TelriVex.Helpers
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// The value kept within min..max, e.g. 1500 clamped to 0..1000 gives 1000.
        /// </summary>
        public static decimal Clamp(this decimal value, decimal min, decimal max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }
}

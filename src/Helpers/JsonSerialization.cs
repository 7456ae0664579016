using System.IO;
using Newtonsoft.Json;

namespace TelriVex.Helpers
{
    /// <summary>
    /// Writes an object to a JSON file and reads it back, as the wizard saves and opens .chs files.
    /// An object that two parts of the system share (a ZigBee device's gateway, a surplus
    /// controller's power meter) is written once and read back as one object.
    /// </summary>
    public static class JsonSerialization
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { PreserveReferencesHandling = PreserveReferencesHandling.Objects };

        /// <summary>
        /// Writes objectToWrite as JSON, replacing the file if it exists.
        /// </summary>
        public static void WriteToJsonFile<T>(string filePath, T objectToWrite)
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(objectToWrite, settings));
        }

        /// <summary>
        /// Reads an object of type T from a JSON file; an empty file gives null.
        /// </summary>
        public static T ReadFromJsonFile<T>(string filePath)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath), settings);
        }
    }
}

using System.IO;
using Newtonsoft.Json;

namespace TelriVex.Helpers
{
    /// <summary>
    /// Writes an object to a JSON file and reads it back, as the wizard saves and opens .chs files.
    /// </summary>
    public static class JsonSerialization
    {
        /// <summary>
        /// Writes objectToWrite as JSON, replacing the file if it exists.
        /// </summary>
        public static void WriteToJsonFile<T>(string filePath, T objectToWrite)
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(objectToWrite));
        }

        /// <summary>
        /// Reads an object of type T from a JSON file; an empty file gives null.
        /// </summary>
        public static T ReadFromJsonFile<T>(string filePath)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
        }
    }
}

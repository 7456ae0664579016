using System;
using Newtonsoft.Json;

namespace TelriVex.Extensions
{
    /// <summary>
    /// Writes an enum the way the cloud's Python side prints its enums, "TypeName.Member" (e.g.
    /// "SurplusLoadType.OnOff"), and reads that form, a bare member name or a number back.
    /// </summary>
    public class PythonEnumConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsEnum;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.GetType().Name + "." + value);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Integer)
            {
                return Enum.ToObject(objectType, Convert.ToInt32(reader.Value));
            }
            string text = (string)reader.Value;
            return Enum.Parse(objectType, text.Substring(text.LastIndexOf('.') + 1));
        }
    }
}

/*
 * Wraps a double that is written as a bare JSON number and printed in invariant culture, so saved
 * files and shown text do not depend on the machine's locale.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Assets.Scripts.Common
{
    [JsonConverter(typeof(Converter))]
    public struct Number
    {
        public double Value;

        public Number(double value)
        {
            Value = value;
        }

        public long Long
        {
            // Truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
            get { return (long) Value; }
        }

        public string String
        {
            get { return Value.ToString(CultureInfo.InvariantCulture); }
        }

        public static Number operator +(Number number, double value)
        {
            return new Number(number.Value + value);
        }

        public override string ToString()
        {
            return String;
        }

        public class Converter : JsonConverter<Number>
        {
            public override void WriteJson(JsonWriter writer, Number value, JsonSerializer serializer)
            {
                writer.WriteValue(value.Value);
            }

            public override Number ReadJson(JsonReader reader, Type objectType, Number existingValue, bool hasExistingValue, JsonSerializer serializer)
            {
                // Takes a number or a numeric string token; a null token gives 0, and non-numeric
                // text throws FormatException.
                return new Number(Convert.ToDouble(reader.Value, CultureInfo.InvariantCulture));
            }
        }
    }
}

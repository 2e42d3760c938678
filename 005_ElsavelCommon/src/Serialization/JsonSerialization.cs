/*
 * Converts objects to and from JSON with DataContractJsonSerializer. The string overloads wrap an
 * in-memory stream and hand off to the stream overloads, which do the actual work.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Elsavel.Common.Serialization
{
    public static class JsonSerialization
    {
        public static string Serialize<T>(object o)
        {
            // A null object gives an empty string here but throws in the stream overload.
            if (o == null) return string.Empty;

            using (var sr = new StreamReader(new MemoryStream()))
            {
                Serialize<T>(o, sr.BaseStream);
                // Rewinding is needed, or ReadToEnd starts at the end and returns nothing.
                sr.BaseStream.Position = 0;

                return sr.ReadToEnd();
            }
        }

        public static void Serialize<T>(object o, Stream stream)
        {
            if (o == null) throw new ArgumentNullException(nameof(o));

            if (stream == null) throw new ArgumentNullException(nameof(stream));

            // The contract comes from the object's runtime type, so T does not change the output.
            var ser = new DataContractJsonSerializer(o.GetType());

            ser.WriteObject(stream, o);
        }

        public static T Deserialize<T>(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                // Null or empty text yields null for reference types and zero values otherwise.
                return default(T);
            }

            using (var sw = new StreamWriter(new MemoryStream()))
            {
                sw.Write(s);
                sw.Flush();
                sw.BaseStream.Position = 0;

                return Deserialize<T>(sw.BaseStream);
            }
        }

        public static T Deserialize<T>(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));

            var ser = new DataContractJsonSerializer(typeof(T));
            return (T)ser.ReadObject(stream);
        }
    }
}

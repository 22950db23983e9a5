// Stand-in for the maker's DraririxKernel JSON extension, on the framework's DataContractJsonSerializer.
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace DraririxKernel.Extensions
{
    public static class JsonExtensions
    {
        public static string SerializeToJson(this object value)
        {
            if (value == null)
            {
                return "null";
            }

            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractJsonSerializer(value.GetType()).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}

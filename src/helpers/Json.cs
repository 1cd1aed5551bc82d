using System.Text.Json;

namespace musique.helpers
{
    public static class Json
    {
        /// <summary>
        /// Reads a whole JSON document into T, with the same rules as the home page's loading of
        /// the help file; malformed JSON throws.
        /// </summary>
        public static T createfromjsonstream<T>(Stream stream)
        {
            return JsonSerializer.Deserialize<T>(stream, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        }
    }
}

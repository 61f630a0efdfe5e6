// Stand-in for the MiniJSON plug-in: parsing is handed on to System.Text.Json. Objects come back
// as Dictionary<string, object>, arrays as List<object>, then strings, long or double, bool, null.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Alledor.MiniJSONlordavio
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            try
            {
                using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}

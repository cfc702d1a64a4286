// Stand-in for the rest of the Boomlagoon JSON library (JSONValueType stays in src/): JSONObject
// hands on to Newtonsoft.Json.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Boomlagoon.JSON
{
    public class JSONObject
    {
        readonly JObject values;

        JSONObject(JObject values)
        {
            this.values = values;
        }

        // Null when the text is not a JSON object.
        public static JSONObject Parse(string jsonString)
        {
            try
            {
                return new JSONObject(JObject.Parse(jsonString));
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }

        // False when the key is missing or its value is not a boolean.
        public bool GetBoolean(string key)
        {
            JToken value = values[key];
            return value != null && value.Type == JTokenType.Boolean && (bool)value;
        }
    }
}

/*
 * Models home screen tiles as subclasses of an abstract MenuItem and reads them from JSON through
 * MenuItemConverter, which picks the subclass from the object's kind field. Only reading is
 * supported.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxdeRix.Greetd.ApiClient.Models
{
    /// <summary>
    /// A home screen tile; its JSON names its kind, e.g. "kind": "TimeKeeper" makes a MenuItemTimeKeeper.
    /// </summary>
    [JsonConverter(typeof(MenuItemConverter))]
    public abstract class MenuItem
    {
    }

    public class MenuItemContact : MenuItem
    {
        public Contact Contact { get; set; }
    }

    public class MenuItemContactGroup : MenuItem
    {
        public string Text { get; set; }

        public string Color { get; set; }

        public string Icon { get; set; }
    }

    public class MenuItemTimeKeeper : MenuItem
    {
        public string Text { get; set; }

        public string Color { get; set; }

        public string Icon { get; set; }
    }

    public class MenuItemConverter : JsonConverter
    {
        /// <summary>
        /// With CanWrite false, Json.NET never calls WriteJson and writes tiles its default way.
        /// </summary>
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType) => objectType == typeof(MenuItem);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var json = JObject.Load(reader);
            // The class name is MenuItem's full name plus the kind, so "Contact" gives
            // IxdeRix.Greetd.ApiClient.Models.MenuItemContact. An unknown kind throws here, and a
            // missing kind names the abstract MenuItem, which cannot be created.
            var type = Type.GetType(typeof(MenuItem).FullName + json.Value<string>("kind"), true);
            var item = (MenuItem)Activator.CreateInstance(type);
            serializer.Populate(json.CreateReader(), item);
            return item;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
            throw new NotSupportedException();
    }
}

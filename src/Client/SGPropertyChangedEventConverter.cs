using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Untyped access to an SGPropertyChangedEvent's value, for its converter.
	/// </summary>
	internal interface ISGPropertyChangedValue
	{
		Type ValueType { get; }
		object Value { get; set; }
	}

	/// <summary>
	/// Reads an SGPropertyChangedEvent from its plain value (5, true, {...}) and writes it back as
	/// that value. An existing instance is reused, so setting Value raises its OnChanged.
	/// </summary>
	public class SGPropertyChangedEventConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return typeof(ISGPropertyChangedValue).IsAssignableFrom(objectType);
		}

		/// <summary>
		/// A JSON null resets an existing instance to the default value; with no instance it stays
		/// null.
		/// </summary>
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			ISGPropertyChangedValue property = existingValue as ISGPropertyChangedValue;
			if (reader.TokenType == JsonToken.Null && property == null)
			{
				return null;
			}
			if (property == null)
			{
				property = (ISGPropertyChangedValue)Activator.CreateInstance(objectType, true);
			}
			property.Value = serializer.Deserialize(reader, property.ValueType);
			return property;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			serializer.Serialize(writer, ((ISGPropertyChangedValue)value).Value);
		}
	}
}

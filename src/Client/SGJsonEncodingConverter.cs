/*
 * Reads an encoding from a JSON string through Encoding.GetEncoding, writes its web name, and
 * passes null through both ways.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Reads a System.Text.Encoding from its name ("utf-8", "us-ascii", "utf-16") and writes it
	/// back as its web name.
	/// </summary>
	public class SGJsonEncodingConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			// Subclasses such as UTF8Encoding match as well.
			return typeof(Encoding).IsAssignableFrom(objectType);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
			{
				return null;
			}
			if (reader.TokenType != JsonToken.String)
			{
				throw new JsonSerializationException("An encoding must be given by name, not " + reader.TokenType + ".");
			}
			// An unknown name makes GetEncoding throw an ArgumentException.
			return Encoding.GetEncoding((string)reader.Value);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			if (value == null)
			{
				writer.WriteNull();
			}
			else
			{
				// Encoding.UTF8 writes "utf-8", which GetEncoding reads back.
				writer.WriteValue(((Encoding)value).WebName);
			}
		}
	}
}

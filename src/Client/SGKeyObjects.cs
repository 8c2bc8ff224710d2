using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The response's "features" and "config" objects: each key is the [JsonObject] id of a record
	/// type ("tournament" is HSTournamentModel). A value whose type is a registered record fills
	/// that instance through SGRecordConverter; other known keys give new objects; unknown keys are
	/// skipped.
	/// </summary>
	[JsonConverter(typeof(SGKeyObjects.Converter))]
	public class SGKeyObjects
	{
		private static Dictionary<string, Type> s_keyTypes;
		private static readonly object s_lock = new object();

		private Dictionary<string, object> m_objects;

		public SGKeyObjects()
		{
			this.m_objects = new Dictionary<string, object>();
		}

		/// <summary>
		/// The values in the order the response listed them; a key sent as null gives null.
		/// </summary>
		public ICollection<object> Values
		{
			get
			{
				return this.m_objects.Values;
			}
		}

		/// <summary>
		/// The value read under T's key, or null when the response did not carry it.
		/// </summary>
		public T Get<T>() where T : class
		{
			object value;
			string key = GetKey(typeof(T));
			if (key != null && this.m_objects.TryGetValue(key, out value))
			{
				return value as T;
			}
			foreach (object item in this.m_objects.Values)
			{
				if (item is T)
				{
					return (T)item;
				}
			}
			return null;
		}

		/// <summary>
		/// The id of the type's own [JsonObject] attribute, or null.
		/// </summary>
		public static string GetKey(Type type)
		{
			JsonObjectAttribute attribute = type.GetCustomAttribute<JsonObjectAttribute>(false);
			return attribute != null ? attribute.Id : null;
		}

		/// <summary>
		/// Finds the record type for a key among the loaded assemblies. When two types share a
		/// key, the more derived one wins.
		/// </summary>
		private static Type FindKeyType(string key)
		{
			lock (s_lock)
			{
				if (s_keyTypes == null)
				{
					s_keyTypes = new Dictionary<string, Type>();
					foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] types;
						try
						{
							types = assembly.GetTypes();
						}
						catch (ReflectionTypeLoadException ex)
						{
							types = ex.Types;
						}
						foreach (Type type in types)
						{
							if (type == null || type.IsAbstract || type.IsGenericTypeDefinition || !typeof(ISGRecord).IsAssignableFrom(type))
							{
								continue;
							}
							string id = GetKey(type);
							Type known;
							if (id == null || (s_keyTypes.TryGetValue(id, out known) && !known.IsAssignableFrom(type)))
							{
								continue;
							}
							s_keyTypes[id] = type;
						}
					}
				}
				Type result;
				return s_keyTypes.TryGetValue(key, out result) ? result : null;
			}
		}

		/// <summary>
		/// Reads the keyed object with the serializer's own settings, so its SGRecordConverter
		/// fills the registered records.
		/// </summary>
		public class Converter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				return typeof(SGKeyObjects).IsAssignableFrom(objectType);
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.Null)
				{
					return null;
				}
				SGRecordConverter records = null;
				foreach (JsonConverter converter in serializer.Converters)
				{
					records = converter as SGRecordConverter;
					if (records != null)
					{
						break;
					}
				}
				SGKeyObjects result = new SGKeyObjects();
				JObject json = JObject.Load(reader);
				foreach (JProperty property in json.Properties())
				{
					Type type = (records != null) ? records.FindRegisteredType(property.Name) : null;
					if (type == null)
					{
						type = FindKeyType(property.Name);
					}
					if (type == null)
					{
						continue;
					}
					result.m_objects[property.Name] = (property.Value.Type == JTokenType.Null) ? null : property.Value.ToObject(type, serializer);
				}
				return result;
			}

			/// <summary>
			/// Writes each value under its key.
			/// </summary>
			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				writer.WriteStartObject();
				foreach (KeyValuePair<string, object> entry in ((SGKeyObjects)value).m_objects)
				{
					writer.WritePropertyName(entry.Key);
					serializer.Serialize(writer, entry.Value);
				}
				writer.WriteEndObject();
			}
		}
	}
}

using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Keeps the registered record instances, one per registered type. When a response is read,
	/// a value whose declared type is registered is populated into that instance instead of a new
	/// object, so every holder of the record sees the new values. The filled records raise
	/// OnUpdated when RaiseUpdated is called after the whole response has been read (the
	/// serialization service does this), so listeners never see a half-read response.
	/// </summary>
	public class SGRecordConverter : JsonConverter
	{
		private Dictionary<Type, ISGRecord> m_records;
		private List<ISGRecord> m_updated;

		public SGRecordConverter()
		{
			this.m_records = new Dictionary<Type, ISGRecord>();
			this.m_updated = new List<ISGRecord>();
		}

		/// <summary>
		/// Registers record under T; a new T is made when record is null. If T is already
		/// registered, the registered instance is returned and record is ignored. One instance may
		/// be registered under several types (HSPlayerModel is also the SGPlayer).
		/// </summary>
		public T Add<T>(T record = null) where T : class, ISGRecord
		{
			ISGRecord existing;
			if (this.m_records.TryGetValue(typeof(T), out existing))
			{
				return (T)existing;
			}
			if (record == null)
			{
				record = (T)Activator.CreateInstance(typeof(T), true);
			}
			this.m_records.Add(typeof(T), record);
			return record;
		}

		public bool Has<T>() where T : class, ISGRecord
		{
			return this.m_records.ContainsKey(typeof(T));
		}

		/// <summary>
		/// Null when T is not registered.
		/// </summary>
		public T Get<T>() where T : class, ISGRecord
		{
			ISGRecord record;
			return this.m_records.TryGetValue(typeof(T), out record) ? (T)record : null;
		}

		/// <summary>
		/// Returns the removed record, or null when T was not registered.
		/// </summary>
		public object Remove<T>() where T : class, ISGRecord
		{
			ISGRecord record;
			if (this.m_records.TryGetValue(typeof(T), out record))
			{
				this.m_records.Remove(typeof(T));
				return record;
			}
			return null;
		}

		/// <summary>
		/// The registered type whose [JsonObject] id is key, or null. Used by SGKeyObjects so a
		/// keyed value lands in the registered instance.
		/// </summary>
		public Type FindRegisteredType(string key)
		{
			foreach (Type type in this.m_records.Keys)
			{
				if (key == SGKeyObjects.GetKey(type))
				{
					return type;
				}
			}
			return null;
		}

		/// <summary>
		/// Raises OnUpdated once on each record filled since the last call, in the order they were
		/// filled.
		/// </summary>
		public void RaiseUpdated()
		{
			if (this.m_updated.Count == 0)
			{
				return;
			}
			ISGRecord[] updated = this.m_updated.ToArray();
			this.m_updated.Clear();
			foreach (ISGRecord record in updated)
			{
				record.OnUpdated.Invoke();
			}
		}

		public override bool CanConvert(Type objectType)
		{
			return this.m_records.ContainsKey(objectType);
		}

		public override bool CanWrite
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// A JSON null gives null and leaves the record as it is. Anything else is populated into
		/// the registered instance (members missing from the JSON keep their values; a collection
		/// the JSON carries replaces the record's, see RecordContractResolver).
		/// </summary>
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
			{
				return null;
			}
			ISGRecord record = this.m_records[objectType];
			serializer.Populate(reader, record);
			if (!this.m_updated.Contains(record))
			{
				this.m_updated.Add(record);
			}
			return record;
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException("SGRecordConverter only reads.");
		}

		/// <summary>
		/// The contract resolver of the serializer that carries the store: a collection an answer carries
		/// for a record is read into a new one that replaces the record's through its setter (Json.NET
		/// would add to the one the record holds, so an empty one would remove nothing, and no setter
		/// would run). A member's own ObjectCreationHandling stays, and one without a setter is filled in place.
		/// </summary>
		public class RecordContractResolver : DefaultContractResolver
		{
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);
				if (typeof(ISGRecord).IsAssignableFrom(type))
				{
					foreach (JsonProperty property in properties)
					{
						if (property.ObjectCreationHandling == null && property.Writable && property.PropertyType != typeof(string) && typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
						{
							property.ObjectCreationHandling = ObjectCreationHandling.Replace;
						}
					}
				}
				return properties;
			}
		}
	}
}

using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The client's JSON serializer (Json.NET). Its settings carry the SGRecordConverter that holds
	/// the registered records (SGServerService takes it from SerializationSettings), and every
	/// read raises OnUpdated on the records it filled once the whole text has been read. Errors
	/// are reported on serializationError and then thrown to the caller.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGJsonSerializationService : SGService, ISGSerializationService
	{
		private ErrorEvent m_serializationError;
		private JsonSerializerSettings m_settings;
		private SGRecordConverter m_records;

		public SGJsonSerializationService()
		{
			this.m_serializationError = new ErrorEvent();
			this.m_records = new SGRecordConverter();
			this.m_settings = new JsonSerializerSettings();
			// Strings stay strings: dates in responses and requests keep their text.
			this.m_settings.DateParseHandling = DateParseHandling.None;
			this.m_settings.Converters.Add(this.m_records);
			this.m_settings.ContractResolver = new SGRecordConverter.RecordContractResolver();
		}

		public ErrorEvent serializationError
		{
			get
			{
				return this.m_serializationError;
			}
		}

		public JsonSerializerSettings SerializationSettings
		{
			get
			{
				return this.m_settings;
			}
		}

		public string Serialize(object obj)
		{
			try
			{
				return JsonConvert.SerializeObject(obj, this.m_settings);
			}
			catch (Exception ex)
			{
				this.serializationError.Invoke(ex);
				throw;
			}
		}

		public T Deserialize<T>(string obj)
		{
			object result = this.Deserialize(obj, typeof(T));
			return (result == null) ? default(T) : (T)result;
		}

		public object Deserialize(string obj, Type type)
		{
			try
			{
				return JsonConvert.DeserializeObject(obj, type, this.m_settings);
			}
			catch (Exception ex)
			{
				this.serializationError.Invoke(ex);
				throw;
			}
			finally
			{
				this.m_records.RaiseUpdated();
			}
		}

		/// <summary>
		/// Fills instance from json in place.
		/// </summary>
		public void Popuplate(object instance, string json)
		{
			try
			{
				JsonConvert.PopulateObject(json, instance, this.m_settings);
			}
			catch (Exception ex)
			{
				this.serializationError.Invoke(ex);
				throw;
			}
			finally
			{
				this.m_records.RaiseUpdated();
			}
		}
	}
}

/*
 * Declares JSON serialization through Json.NET settings, with an error event and generic or
 * type-based deserialization.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	public interface ISGSerializationService : ISGService
	{
		ErrorEvent serializationError {get;}
		JsonSerializerSettings SerializationSettings {get;}
		
		string Serialize(object obj);
		T Deserialize<T>(string obj);
		/// <summary>
		/// Takes an existing instance and a JSON string, and returns nothing.
		/// </summary>
		void Popuplate(object instance, string json);
		object Deserialize(string obj, System.Type type);
	}
}

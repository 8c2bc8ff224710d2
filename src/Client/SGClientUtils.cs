using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Client helpers: the JSON settings for the client configuration and the branch build id.
	/// </summary>
	public class SGClientUtils : SGSingleton<SGClientUtils>
	{
		protected SGClientUtils()
		{
		}

		/// <summary>
		/// Settings with which the client populates itself from its configuration:
		/// "$type" (a full type name, no assembly) picks the class of an interface-typed member,
		/// "$id"/"$ref" share one object between "services" and the members that name it, and
		/// enums are read and written as names. Components are made on the "Services" GameObject
		/// and ScriptableObjects with CreateInstance. "$type" and "$id" must come first in an
		/// object, and a "$ref" must come after the "$id" it names.
		/// </summary>
		public JsonSerializerSettings CreateConfigruationJsonSettings()
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.TypeNameHandling = TypeNameHandling.Auto;
			settings.PreserveReferencesHandling = PreserveReferencesHandling.Objects;
			settings.ReferenceResolverProvider = () => new ReferenceResolver();
			settings.ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor;
			settings.SerializationBinder = new TypeBinder();
			settings.ContractResolver = new UnityContractResolver();
			settings.Converters.Add(new StringEnumConverter());
			return settings;
		}

		/// <summary>
		/// Empty without fork and branch, so release bundles sit directly under the platform
		/// folder. Otherwise platform, version code, fork and branch joined by '_', with
		/// characters other than letters, digits, '-' and '.' replaced by '_' so the id fits in a
		/// file name and a URL. Example: iOS, 120, "main", "feature/x" gives "iOS_120_main_feature_x".
		/// </summary>
		public string ComputeBranchBuildID(SGClientPlatform platform, int versionCode, string fork, string branch)
		{
			if (string.IsNullOrEmpty(fork) && string.IsNullOrEmpty(branch))
			{
				return string.Empty;
			}
			string id = platform + "_" + versionCode + "_" + fork + "_" + branch;
			StringBuilder builder = new StringBuilder(id.Length);
			foreach (char c in id)
			{
				builder.Append(char.IsLetterOrDigit(c) || c == '-' || c == '.' ? c : '_');
			}
			return builder.ToString();
		}

		/// <summary>
		/// "$type" names without an assembly are looked up in every loaded assembly.
		/// </summary>
		private class TypeBinder : DefaultSerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (string.IsNullOrEmpty(assemblyName))
				{
					Type type = SGUtils.Instance.FindType(typeName);
					if (type == null)
					{
						throw new JsonSerializationException("Type \"" + typeName + "\" was not found in the loaded assemblies.");
					}
					return type;
				}
				return base.BindToType(assemblyName, typeName);
			}

			public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
			{
				assemblyName = null;
				typeName = serializedType.FullName;
			}
		}

		/// <summary>
		/// Components are added to the "Services" GameObject (made once, kept with
		/// DontDestroyOnLoad) with SGGlobals.AllowAddMonoBehaviourService set, as
		/// SGClient.Register does; ScriptableObjects come from ScriptableObject.CreateInstance.
		/// Every ISGJsonReference read without a Guid "$id" gets a new Id.
		/// </summary>
		private class UnityContractResolver : DefaultContractResolver
		{
			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				JsonObjectContract contract = base.CreateObjectContract(objectType);
				if (typeof(MonoBehaviour).IsAssignableFrom(objectType) && !objectType.IsAbstract)
				{
					contract.DefaultCreator = () => AddService(objectType);
					contract.DefaultCreatorNonPublic = false;
				}
				else if (typeof(ScriptableObject).IsAssignableFrom(objectType) && !objectType.IsAbstract)
				{
					contract.DefaultCreator = () => ScriptableObject.CreateInstance(objectType);
					contract.DefaultCreatorNonPublic = false;
				}
				if (typeof(ISGJsonReference).IsAssignableFrom(objectType))
				{
					contract.OnDeserializedCallbacks.Add((o, context) =>
					{
						ISGJsonReference reference = (ISGJsonReference)o;
						if (reference.Id == Guid.Empty)
						{
							reference.Id = Guid.NewGuid();
						}
					});
				}
				return contract;
			}

			private static object AddService(Type type)
			{
				GameObject services = GameObject.Find("Services");
				if (services == null)
				{
					services = new GameObject("Services");
					UnityEngine.Object.DontDestroyOnLoad(services);
				}
				SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService = true;
				Component component = services.AddComponent(type);
				SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService = false;
				return component;
			}
		}

		/// <summary>
		/// "$id" values are Guids that become the ISGJsonReference's Id; other ids are kept as
		/// plain names. Writing uses the Id of an ISGJsonReference.
		/// </summary>
		private class ReferenceResolver : IReferenceResolver
		{
			private readonly Dictionary<string, object> m_objects = new Dictionary<string, object>();
			private readonly Dictionary<object, string> m_ids = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);

			public object ResolveReference(object context, string reference)
			{
				object value;
				m_objects.TryGetValue(reference, out value);
				return value;
			}

			public string GetReference(object context, object value)
			{
				string id;
				if (!m_ids.TryGetValue(value, out id))
				{
					ISGJsonReference reference = value as ISGJsonReference;
					if (reference != null && reference.Id == Guid.Empty)
					{
						reference.Id = Guid.NewGuid();
					}
					id = reference != null ? reference.Id.ToString() : (m_ids.Count + 1).ToString();
					AddReference(context, id, value);
				}
				return id;
			}

			public bool IsReferenced(object context, object value)
			{
				return m_ids.ContainsKey(value);
			}

			public void AddReference(object context, string reference, object value)
			{
				Guid id;
				ISGJsonReference jsonReference = value as ISGJsonReference;
				if (jsonReference != null && Guid.TryParse(reference, out id))
				{
					jsonReference.Id = id;
				}
				m_objects[reference] = value;
				m_ids[value] = reference;
			}
		}
	}
}

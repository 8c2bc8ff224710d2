// Stand-in for Unity's serialized data (scenes, prefabs, .asset files), written as JSON.
//
// Prefab description (a file "X.prefab.json" in Resources or in a bundle, or SerializedData.CreatePrefab):
//   { "name": "Root", "active": true, "tag": "Untagged", "layer": 0,
//     "components": [ { "type": "Full.Type.Name", "enabled": true, "fields": { ... } }, ... ],
//     "children": [ { same shape }, ... ] }
//   Every GameObject has a RectTransform; a "UnityEngine.RectTransform" (or Transform) entry fills it
//   ("localPosition": {"x":0,"y":0,"z":0}, "localScale", "anchoredPosition", "sizeDelta", "pivot").
//   The result is an asset: no Awake/Start, not found by Find*; Object.Instantiate makes live copies.
//   Loaded from a file or bundle, the root takes the asset's name.
// ScriptableObject description ("X.asset.json", or SerializedData.CreateAsset):
//   { "type": "Full.Type.Name", "name": "optional", "fields": { ... } }
//   Awake and OnEnable are sent after the fields are filled.
// Fields: each key names a field of the object or its base classes that Unity would serialize
//   (public or [SerializeField]; on engine types also any field or public settable property; a
//   property marked [SerializeField]). The value is read by Newtonsoft.Json into the field's type;
//   nested [Serializable] classes are read by the same rule (their serialized fields).
//   A string in a place of an engine object (GameObject, Transform, a component, arrays and Lists of
//   them) is a reference:
//     "#"            the prefab root        "#Child/Grandchild"  the object at that path under the root
//                    (a component type takes that component of the object)
//     "@path"        Resources.Load(path, field type)
//   A UnityEvent field takes the listeners the editor would bind ("m_PersistentCalls", see Events.cs).
//   An Animator takes its states' clips (see Animation.cs; the first with no "when" is the default):
//     "clips": [ { "state": "Close", "when": "trigger" or "Parameter=value", "from": "Open", "length": 1,
//       "events": [ { "time": 1, "functionName": "OnClose", "intParameter": 0 } ], "active": { "Child": true } } ]
// After filling, a serialized field of the project's classes that is still null gets what Unity's
// deserializer or missing art would give: "" for a string, an empty array / List, a new [Serializable]
// class or UnityEvent; and for an engine type a blank placeholder: a GameObject -> a new child
// GameObject named after the field; a Transform or component -> that component on such a child; another
// engine object (Sprite, Texture2D, Font, Material, AudioClip...) -> a new blank one (a TextAsset is
// data, not art: it stays null).
// Project component types and ScriptableObjects are not invented. Types are looked up by full name
// ("Namespace.Outer+Nested") over the loaded assemblies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine.Events;

namespace UnityEngine
{
	public static class SerializedData
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static readonly UnityContractResolver s_Resolver = new UnityContractResolver();

		/// <summary>A type by full name over all loaded assemblies (cached), or null.</summary>
		public static Type FindType(string fullName)
		{
			if (string.IsNullOrEmpty(fullName)) return null;
			Type found;
			lock (s_Types)
			{
				if (s_Types.TryGetValue(fullName, out found) && found is not null) return found;
				found = Type.GetType(fullName, false);
				if (found is null)
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					{
						found = a.GetType(fullName, false);
						if (found is not null) break;
					}
				s_Types[fullName] = found;
			}
			return found;
		}

		/// <summary>A prefab (an asset, not live) from its description.</summary>
		public static GameObject CreatePrefab(string json)
		{
			JObject root = JObject.Parse(json);
			List<KeyValuePair<object, JObject>> fills = new List<KeyValuePair<object, JObject>>();
			GameObject go = BuildNode(root, null, fills);
			foreach (KeyValuePair<object, JObject> f in fills) Fill(f.Key, f.Value, go);
			return go;
		}

		static GameObject BuildNode(JObject node, Transform parent, List<KeyValuePair<object, JObject>> fills)
		{
			GameObject go = new GameObject((string)node["name"] ?? "GameObject", true);
			if (parent is not null) go.m_Transform.AttachTo(parent);
			if (node["active"] is not null) go.m_ActiveSelf = (bool)node["active"];
			if (node["tag"] is not null) go.tag = (string)node["tag"];
			if (node["layer"] is not null) go.layer = (int)node["layer"];
			HashSet<Component> described = new HashSet<Component>(ReferenceEqualityComparer.Instance);
			JArray comps = node["components"] as JArray;
			if (comps is not null)
				foreach (JObject c in comps)
				{
					string typeName = (string)c["type"];
					Type type = FindType(typeName);
					if (type is null || !typeof(Component).IsAssignableFrom(type))
					{
						Console.Error.WriteLine("SerializedData: '" + typeName + "' is not a known component type (in '" + go.m_Name + "')");
						continue;
					}
					Component comp = null;
					// A component added for a [RequireComponent] stands for the entry of its type.
					foreach (Component e in go.m_Components)
						if (e.GetType() == type && !described.Contains(e)) { comp = e; break; }
					if (comp is null) comp = go.AddComponentInternal(type, true);
					if (comp is null) continue;
					described.Add(comp);
					Behaviour b = comp as Behaviour;
					if (b is not null && c["enabled"] is not null) b.m_EnabledFlag = (bool)c["enabled"];
					fills.Add(new KeyValuePair<object, JObject>(comp, c["fields"] as JObject));
				}
			JArray children = node["children"] as JArray;
			if (children is not null)
				foreach (JObject child in children) BuildNode(child, go.m_Transform, fills);
			return go;
		}

		/// <summary>A ScriptableObject from its description; Awake and OnEnable are sent.</summary>
		public static ScriptableObject CreateAsset(string json)
		{
			JObject o = JObject.Parse(json);
			string typeName = (string)o["type"];
			ScriptableObject so = ScriptableObject.CreateRaw(FindType(typeName));
			if (so is null) { Console.Error.WriteLine("SerializedData: '" + typeName + "' is not a known ScriptableObject type"); return null; }
			so.m_Name = (string)o["name"] ?? "";
			Fill(so, o["fields"] as JObject, null);
			ScriptableObject.Activate(so);
			return so;
		}

		/// <summary>Sets the target's serialized fields from the JSON object ("#path" references are taken
		/// from root), then gives placeholders / defaults to those still null (see the top of the file).</summary>
		public static void Fill(object target, JObject fields, GameObject root)
		{
			if (target is null) return;
			if (fields is not null)
			{
				JsonSerializer serializer = new JsonSerializer
				{
					ContractResolver = s_Resolver,
					ObjectCreationHandling = ObjectCreationHandling.Replace,
					ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
				};
				serializer.Converters.Add(new ReferenceConverter(root));
				foreach (JProperty p in fields.Properties())
				{
					MemberInfo m = FindMember(target.GetType(), p.Name);
					if (m is null)
					{
						Console.Error.WriteLine("SerializedData: " + target.GetType().FullName + " has no serialized field '" + p.Name + "'");
						continue;
					}
					FieldInfo f = m as FieldInfo;
					PropertyInfo prop = m as PropertyInfo;
					try
					{
						object value = p.Value.ToObject(f is not null ? f.FieldType : prop.PropertyType, serializer);
						if (f is not null) f.SetValue(target, value);
						else prop.SetValue(target, value);
					}
					catch (Exception e)
					{
						Console.Error.WriteLine("SerializedData: cannot set " + target.GetType().FullName + "." + p.Name + ": " + e.Message);
					}
				}
			}
			Component comp = target as Component;
			GameObject owner = comp is not null ? comp.m_GameObject : null;
			ApplyDefaults(target, owner, owner is null || owner.m_IsAsset, 0);
			ISerializationCallbackReceiver receiver = target as ISerializationCallbackReceiver;
			if (receiver is not null) receiver.OnAfterDeserialize();
		}

		static MemberInfo FindMember(Type type, string name)
		{
			for (Type t = type; t is not null && t != typeof(object); t = t.BaseType)
			{
				bool engine = Cloner.IsEngineType(t);
				FieldInfo f = t.GetField(name, Declared);
				if (f is not null && !f.IsLiteral && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true))) return f;
				f = t.GetField("<" + name + ">k__BackingField", Declared);
				if (f is not null && f.IsDefined(typeof(SerializeField), true)) return f;
			}
			for (Type t = type; t is not null && t != typeof(object); t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(name, Declared);
				if (p is null || p.SetMethod is null || p.GetIndexParameters().Length > 0) continue;
				if (p.IsDefined(typeof(SerializeField), true) || (Cloner.IsEngineType(t) && p.SetMethod.IsPublic)) return p;
			}
			return null;
		}

		// ---- defaults and placeholders ----

		static bool IsCoreLib(Type t) { return t.Assembly == typeof(object).Assembly || t.Assembly == typeof(List<>).Assembly; }

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		/// <summary>Whether Unity would serialize a field of this type.</summary>
		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (IsList(t)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsInterface || t.IsAbstract || IsCoreLib(t)) return false;
			return t.IsDefined(typeof(SerializableAttribute), false) || typeof(UnityEventBase).IsAssignableFrom(t) || (t.IsValueType && Cloner.IsEngineType(t));
		}

		static void ApplyDefaults(object target, GameObject owner, bool asset, int depth)
		{
			for (Type t = target.GetType(); t is not null && t != typeof(object); t = t.BaseType)
			{
				if (Cloner.IsEngineType(t)) continue;
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (!Cloner.IsSerializedField(f) || !IsSerializable(f.FieldType)) continue;
					object value = f.GetValue(target);
					if (value is null)
					{
						value = DefaultFor(f.FieldType, f.Name, owner, asset, depth);
						if (value is not null) f.SetValue(target, value);
					}
					else if (depth < 7 && !f.FieldType.IsValueType && !(value is string) && !(value is Object) && !(value is UnityEventBase))
					{
						IEnumerable items = value as IEnumerable;
						if (items is not null)
						{
							foreach (object item in items)
								if (item is not null && !(item is Object) && !(item is string) && !item.GetType().IsValueType && !Cloner.IsEngineType(item.GetType()))
									ApplyDefaults(item, owner, asset, depth + 1);
						}
						else if (!Cloner.IsEngineType(value.GetType())) ApplyDefaults(value, owner, asset, depth + 1);
					}
				}
			}
		}

		static object DefaultFor(Type type, string name, GameObject owner, bool asset, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (IsList(type)) return Activator.CreateInstance(type);
			if (typeof(Object).IsAssignableFrom(type)) return Placeholder(type, name, owner, asset);
			if (type.IsValueType || depth >= 7) return null;
			object o = Cloner.CreateInstance(type);
			if (!(o is UnityEventBase)) ApplyDefaults(o, owner, asset, depth + 1);
			return o;
		}

		/// <summary>A blank engine object for a field, or null for project types, ScriptableObjects and
		/// abstract or too general types.</summary>
		static Object Placeholder(Type type, string name, GameObject owner, bool asset)
		{
			if (!Cloner.IsEngineType(type) || type.IsAbstract || typeof(ScriptableObject).IsAssignableFrom(type)
				|| type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)
				|| type == typeof(AssetBundle) || type == typeof(TextAsset))
				return null;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject child = new GameObject(name, asset);
				if (owner is not null) child.m_Transform.AttachTo(owner.m_Transform);
				if (type == typeof(GameObject)) return child;
				if (typeof(Transform).IsAssignableFrom(type)) return child.m_Transform;
				return child.AddComponentInternal(type, true);
			}
			Object o = null;
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) is not null)
				o = (Object)Activator.CreateInstance(type, true);
			else
				foreach (ConstructorInfo c in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					ParameterInfo[] ps = c.GetParameters();
					if (ps.Length == 0 || Array.Exists(ps, p => p.ParameterType != typeof(int))) continue;
					object[] args = new object[ps.Length];
					for (int i = 0; i < args.Length; i++) args[i] = 2;
					o = (Object)c.Invoke(args);
					break;
				}
			if (o is not null) o.m_Name = name;
			return o;
		}

		// ---- Newtonsoft plumbing ----

		/// <summary>Project classes are read by Unity's rule (serialized fields, not properties); engine
		/// types (Vector3, Color, Rect...) and library types by Newtonsoft's default.</summary>
		sealed class UnityContractResolver : DefaultContractResolver
		{
			static bool UnityRule(Type t) { return typeof(UnityEventBase).IsAssignableFrom(t) || (!Cloner.IsEngineType(t) && !IsCoreLib(t) && t.Assembly != typeof(JToken).Assembly); }

			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				if (!UnityRule(objectType)) return base.GetSerializableMembers(objectType);
				List<MemberInfo> list = new List<MemberInfo>();
				HashSet<string> names = new HashSet<string>();
				for (Type t = objectType; t is not null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Declared))
						if (Cloner.IsSerializedField(f) && names.Add(f.Name)) list.Add(f);
				return list;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty p = base.CreateProperty(member, memberSerialization);
				if (member is FieldInfo && UnityRule(member.DeclaringType)) { p.Readable = true; p.Writable = true; }
				return p;
			}

			protected override JsonObjectContract CreateObjectContract(Type objectType)
			{
				JsonObjectContract c = base.CreateObjectContract(objectType);
				if (!objectType.IsValueType && !objectType.IsAbstract && !objectType.IsInterface
					&& objectType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) is null)
				{
					c.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
					c.DefaultCreatorNonPublic = false;
				}
				return c;
			}
		}

		/// <summary>Reads "#path" and "@path" strings into engine object references.</summary>
		sealed class ReferenceConverter : JsonConverter
		{
			readonly GameObject m_Root;

			public ReferenceConverter(GameObject root) { m_Root = root; }

			public override bool CanConvert(Type objectType) { return typeof(Object).IsAssignableFrom(objectType); }

			public override bool CanWrite { get { return false; } }

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				JToken token = JToken.Load(reader);
				if (token.Type == JTokenType.Null) return null;
				string s = token.Type == JTokenType.String ? (string)token : null;
				if (s is not null && s.StartsWith("@", StringComparison.Ordinal)) return Resources.Load(s.Substring(1), objectType);
				if (s is not null && s.StartsWith("#", StringComparison.Ordinal))
				{
					Transform t = m_Root is null ? null : s.Length == 1 ? m_Root.m_Transform : m_Root.m_Transform.Find(s.Substring(1));
					if (t is null) { Console.Error.WriteLine("SerializedData: no object at '" + s + "'"); return null; }
					if (objectType.IsAssignableFrom(typeof(GameObject))) return t.m_GameObject;
					if (typeof(Component).IsAssignableFrom(objectType) || objectType.IsInterface)
					{
						Component c = t.m_GameObject.GetComponent(objectType);
						if (c is null) Console.Error.WriteLine("SerializedData: no " + objectType.Name + " at '" + s + "'");
						return c;
					}
				}
				Console.Error.WriteLine("SerializedData: cannot read " + token.ToString(Formatting.None) + " as " + objectType.FullName + " (use \"#path\" or \"@resource\")");
				return null;
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	/// Extension methods on strings and GameObjects used by the client and the slot framework.
	/// </summary>
	public static class SGExtensions
	{
		/// <summary>
		/// MD5 of the string's UTF-8 bytes as 32 lower-case hex digits.
		/// </summary>
		public static string Md5Sum(this string value)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value));
				StringBuilder builder = new StringBuilder(hash.Length * 2);
				foreach (byte b in hash)
				{
					builder.Append(b.ToString("x2"));
				}
				return builder.ToString();
			}
		}

		/// <summary>
		/// Replaces every open+key+close placeholder with the key's value, e.g. "/player/{id}"
		/// with id=7 gives "/player/7". A key missing from keys throws SGKeyNotFoundException when
		/// throwOnMissing is set, and otherwise leaves its placeholder as it was.
		/// </summary>
		public static string ReplaceKeys(this string value, char open, char close, Dictionary<string, string> keys, bool throwOnMissing)
		{
			if (value == null)
			{
				return null;
			}
			StringBuilder builder = new StringBuilder();
			int index = 0;
			while (index < value.Length)
			{
				int start = value.IndexOf(open, index);
				int end = start < 0 ? -1 : value.IndexOf(close, start + 1);
				if (end < 0)
				{
					builder.Append(value, index, value.Length - index);
					break;
				}
				builder.Append(value, index, start - index);
				string key = value.Substring(start + 1, end - start - 1);
				string replacement;
				if (keys != null && keys.TryGetValue(key, out replacement))
				{
					builder.Append(replacement);
				}
				else if (throwOnMissing)
				{
					throw new SGKeyNotFoundException(key);
				}
				else
				{
					builder.Append(value, start, end - start + 1);
				}
				index = end + 1;
			}
			return builder.ToString();
		}

		/// <summary>
		/// Turns a path written with '/' into one with this system's directory separator.
		/// </summary>
		public static string ToSystemPath(this string path)
		{
			return path == null ? null : path.Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The first component on the GameObject that implements the interface T, or null.
		/// </summary>
		public static T GetIComponent<T>(this GameObject gameObject) where T : class
		{
			foreach (Component component in gameObject.GetComponents<Component>())
			{
				T result = component as T;
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
	}
}

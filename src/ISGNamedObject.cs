/*
 * Contract for any object exposing a read-only string name.
 */
using UnityEngine;
using RENNOTIA.Core;

namespace RENNOTIA
{
	public interface ISGNamedObject
	{
		string Name { get; }
	}
}

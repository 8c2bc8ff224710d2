/*
 * Contract for objects referenced by a Guid Id, marked for Json.NET opt-in member serialization.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using RENNOTIA;

namespace RENNOTIA
{
	[JsonObject(MemberSerialization.OptIn)]
	public interface ISGJsonReference
	{
		Guid Id { get; set; }
	}	

}

/*
 * Holds a help page's multiresolution flag and file list, which Newtonsoft.Json reads and writes
 * under the keys "multRez" and "files".
 */
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// OptIn means only the fields marked JsonProperty are serialized; the getter properties are not.
/// </summary>
[JsonObject(MemberSerialization.OptIn)]
public class OnDemandHelpPageDefinition
{
	[JsonProperty("multRez")] bool m_multiresolution;
	[JsonProperty("files")] string[] m_files;

	public OnDemandHelpPageDefinition( bool multiresolution, string[] files )
	{
		this.m_multiresolution = multiresolution;
		// The array reference is kept as is, so later changes made by the caller show through
		// files.
		this.m_files = files;
	}

	public bool multiresolution { get { return this.m_multiresolution; } }
	public string[] files { get { return this.m_files; } }
}

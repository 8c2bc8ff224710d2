/*
 * Declares an empty class with no members or behaviour.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Foundation;
namespace RENNOTIA.Client.HS
{
	public class HSPrefs
	{
    }
}

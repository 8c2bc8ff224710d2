/*
 * Declares an empty class with no members or behaviour.
 */
using UnityEngine;
using RENNOTIA;
using RENNOTIA.Client;
namespace RENNOTIA.Client.HS
{
	public class HSTestUtility
	{
    }
}

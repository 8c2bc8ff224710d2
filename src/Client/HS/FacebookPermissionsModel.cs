/*
 * Turns a permissions response into a dictionary from permission name to whether that permission's
 * status is granted. The response's data array holds string maps, each with permission and status
 * keys. Json.NET writes the array to the private dataParser setter, which builds a fresh
 * dictionary entry by entry and then swaps it into permissionData in one step. ToString lists the
 * result as comma-separated name: value pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class FacebookPermissionsModel
    {
        public FacebookPermissionsModel() {}

        [JsonProperty("data")]
        private Dictionary<string, string>[] dataParser
        {
            set {
                Dictionary<string, bool> parsedPermissions = new Dictionary<string, bool>();

                foreach(Dictionary<string, string> dictToParse in value)
                {
                    HandleParsingPermissions(dictToParse, parsedPermissions);                        
                }

                permissionData = parsedPermissions;       
            }
        }

        /// <summary>
        /// Reads one entry's pairs in their enumeration order. A permission key stores the name,
        /// and the next status key records it as true only for the exact value "granted"; any other
        /// value gives false. The name is cleared after each status, so a status seen before its
        /// permission key finds an empty name and is dropped.
        /// </summary>
        private void HandleParsingPermissions(Dictionary<string, string> dictToParse, Dictionary<string, bool> parsedPermissions)
        {
            string permissionName = string.Empty;

            foreach(KeyValuePair<string, string> keyValuePair in dictToParse)
            {
                if(keyValuePair.Key == "permission")
                {
                	permissionName = keyValuePair.Value;	
                }
                else if(keyValuePair.Key == "status")
                {
            		if(keyValuePair.Value == "granted")
            		{
            			AddParsedPermission(permissionName, true, parsedPermissions);
            		}
                	else
                	{
            			AddParsedPermission(permissionName, false, parsedPermissions);
                	}

                	//Reset permission name
                	permissionName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Skips null or empty names. A name that is already present makes Dictionary.Add throw an
        /// ArgumentException, so a duplicate permission in one response fails the whole parse.
        /// </summary>
        private void AddParsedPermission(string permissionName, bool statusGranted, Dictionary<string, bool> parsedPermissions)
        {
            if(permissionName != null && permissionName != string.Empty)
            {
                parsedPermissions.Add(permissionName, statusGranted);
            }
        }

        //Contains the list of permissions in the form of a Dictionary<string, bool> 
        //where the key is the permission name and the value is whether it is granted or not.
        public Dictionary<string, bool> permissionData
        {
            // Never returns null: before any data is parsed, it creates an empty dictionary and
            // keeps it.
            get
            {
                if(_permissionData == null)
                {
                    _permissionData = new Dictionary<string, bool>();
                }
                return _permissionData;
            }
            private set
            {
                _permissionData = value;
            }
        }
        private Dictionary<string, bool> _permissionData;

        public override string ToString()
        {
            string toReturn = string.Empty;
            foreach(KeyValuePair<string,bool> keyValuePair in permissionData)
            {
                toReturn += keyValuePair.Key + ": " + keyValuePair.Value + ", ";
            }

            // Strips the trailing ", " left by the loop. For a single granted email permission,
            // "email: True, " becomes "email: True", and an empty dictionary gives an empty
            // string.
            toReturn = toReturn.TrimEnd(new char[] { ',', ' ', '\n' });

            return toReturn;
        }

    }
}

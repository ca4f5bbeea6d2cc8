using System;
using System.Collections.Generic;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Services;
using Newtonsoft.Json;
using RestSharp;
using MqUtilsNET;
using MqCenCore;

namespace RecordImporter
{
    class GoogleUser
    {
        /// <summary>
        /// Returns a semicolon-separated list of groups from Google group membership and OU
        /// mappings; an empty string if OU or ID is empty or on error.
        /// </summary>
        public string GetVZGroups(string userOU, string userGoogleID, ImportRule rule, string googleDomain, DirectoryService directorySvc)
        {
            string vzGroups = "";
            try
            {
                if (!string.IsNullOrEmpty(userOU) && !string.IsNullOrEmpty(userGoogleID))
                {
                    //if there are any sub-OUS in the OU configuration OU Grouping mapping, then determine the VZ Group Keys by mapping OUs
                    //else, determine the VZ Group Keys by looking up their Google Groups
                    //and mapping those Google Group names to VZ group names
                    if (!rule.MappedGroups.AllExternalGroupsAreOUs())
                    {
                        //use google modules to get the google groups of the user                    
                        var googleGroupsOfUser = GetGoogleGroups(userGoogleID, googleDomain, directorySvc);
                        vzGroups = rule.MappedGroups.GetGroupsListFromExtGroups(googleGroupsOfUser);
                    }
                    // The separator is added only when Google groups gave a result, so an OU-only
                    // list has no leading semicolon.
                    if(vzGroups != "")
                    {
                        vzGroups += ";";
                    }
                    vzGroups += rule.MappedGroups.GetGroupsListFromOU(userOU);                    
                    MqEventLog.LogInformation("User " + userGoogleID + " should be mapped to the VZ groups [" + vzGroups + "] ");
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            return vzGroups;
        }

        /// <summary>
        /// Returns null, not an empty list, when the user has no groups or the call fails.
        /// </summary>
        public List<string> GetGoogleGroups(string userGoogleID, string googleDomain, DirectoryService directorySvc)
        {
            List<string> googleGroups = null;
            string debugStringOfGroups = "Groups of user: " + userGoogleID;

            try
            {
                var listFromGroup = directorySvc.Groups.List();
                listFromGroup.Domain = googleDomain;
                listFromGroup.UserKey = userGoogleID;
                // A single page is read; groups beyond the first page of results are not included.
                var groups = listFromGroup.Execute().GroupsValue;
                if (groups != null)
                {
                    googleGroups = new List<string>();
                    foreach (var group in groups)
                    {
                        googleGroups.Add(group.Name);
                        debugStringOfGroups += "\n" + group.Name;
                    }
                }

            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            MqEventLog.LogInformation(debugStringOfGroups);
            return googleGroups;
        }


    }
}

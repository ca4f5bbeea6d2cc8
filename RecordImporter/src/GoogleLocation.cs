/*
 * Maps a Google user location onto a LocationBase. The country comes from the organization
 * account; area, building, floor, floor section and desk code fill city, building, floor, room and
 * sub-location.
 */
using MqCenCore;
using MqUtilsNET;
using System;

namespace RecordImporter
{
    class GoogleLocation
    {
        public static LocationBase ConvertTo(Google.Apis.Admin.Directory.directory_v1.Data.UserLocation glocation, OrganizationAccount Organization)
        {
            LocationBase cloc = new LocationBase();
            cloc.Country = Organization.ResolveCountry();
            cloc.City = glocation.Area;
            // An area of "desk" in any letter case, such as "Desk", becomes an empty city; a null
            // area stays null.
            if(cloc.City != null && cloc.City.ToLower() == "desk")
            {
                cloc.City = "";
            }
            cloc.Building_School = glocation.BuildingId;
            cloc.Floor = glocation.FloorName;
            cloc.Room = glocation.FloorSection;
            cloc.RoomSubLocation = glocation.DeskCode;
            return cloc;
        }
    }
}

/*
 * Converts Chrome OS devices from a Google directory into census assets, one page at a time. The
 * caller's list request is passed in as pageSource. GetPageToImport hands out the device list of
 * the current page, and AfterPageImport reruns that request with the page's next token, replacing
 * page in place for the following call. ValidateAdd filters each device by the rule's org units
 * through GoogleDevice, and FillSpecificData copies the device's fields onto the asset. Errors
 * while reading a page, validating or filling are logged and become false rather than being
 * thrown.
 */
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using MqUtilsNET;
using System;
using System.Collections.Generic;

namespace RecordImporter
{
    /// <summary>
    /// Chrome OS devices of a Google tenant into assets: pages come from the list request given
    /// as pageSource, by its page token; devices are matched on their serial number.
    /// </summary>
    public class GoogleAssetConverter : AssetConverter<ChromeOsDevice, ChromeOsDevices>
    {
        /// <summary>The asset type of Chrome OS devices.</summary>
        public const int ASSET_TYPE_CHROMEBOOK = 1;
        /// <summary>
        /// Kept from the asset project's session so that ValidateAdd can give it to each
        /// GoogleDevice it builds.
        /// </summary>
        private MqCensusSessionCore _censusSession;

        public GoogleAssetConverter(VNProject assetProject, ImportRule importRule) : base(assetProject.Session, importRule)
        {
            _censusSession = assetProject.Session;
            PageSize = 100;
        }

        public override bool GetPageToImport(object pageSource, ref ChromeOsDevices page, ref IList<ChromeOsDevice> nextPageToImport)
        {
            bool res = false;
            try
            {
                nextPageToImport = null;
                // A null page leaves nextPageToImport null, so res stays false, the same result as
                // an empty page.
                if (page != null)
                {
                    nextPageToImport = page.Chromeosdevices;
                }
                // Google leaves the list out of an empty answer.
                if (nextPageToImport != null && nextPageToImport.Count > 0)
                {
                    res = true;
                }
            }
            catch (Exception e)
            {
                // Logged at Information level; an error here returns false, as an empty page does.
                MqEventLog.LogError(e, MqEventLog.EventLogLevel.Information);
            }
            return res;
        }

        /// <summary>
        /// Fetches the next page with the list request. A failing request is left to ImportProcess,
        /// which then keeps the resume point.
        /// </summary>
        public override bool AfterPageImport(object pageSource, ref ChromeOsDevices page)
        {
            bool hasNextPage = false;
            // The cast needs pageSource to be the list request; any other object throws
            // InvalidCastException, which this method does not catch.
            ChromeosdevicesResource.ListRequest request = (ChromeosdevicesResource.ListRequest)pageSource;
            // A null or empty token marks the last page: page is left unchanged and false is
            // returned.
            if (!string.IsNullOrEmpty(page.NextPageToken))
            {
                request.PageToken = page.NextPageToken;
                // With PageToken set, the same request fetches the following page, and page now
                // refers to it for the next GetPageToImport.
                page = request.Execute();
                hasNextPage = true;
            }
            return hasNextPage;
        }

        public override string GetCommonID(ChromeOsDevice sourceEntity)
        {
            // A device with no serial number gets "" instead of null.
            string commonID = String.Empty;
            if (sourceEntity.SerialNumber != null)
            {
                commonID = sourceEntity.SerialNumber;
            }
            return commonID;
        }

        public override bool ValidateAdd(ChromeOsDevice sourceObj, ImportProcess<ChromeOsDevice, AssetBase, ChromeOsDevices> importProcess)
        {
            bool valid = false;
            try
            {
                GoogleDevice device = new GoogleDevice(sourceObj, ImpRuleDefinition, _censusSession);
                // A device outside the rule's org units is not added; an exception also leaves
                // valid false, so a failing check skips the device too.
                valid = device.ShouldBeSynchronized();
                if (!valid)
                {
                    ImpRuleDefinition.Logger.LogInformation("Skipping device " + sourceObj.SerialNumber + ": its org unit " + sourceObj.OrgUnitPath + " is not one of the rule's.");
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            return valid;
        }

        public override bool FillSpecificData(ChromeOsDevice sourceObj, AssetBase targetObject)
        {
            bool filled = false;
            try
            {
                targetObject.ExternalID = sourceObj.DeviceId;
                targetObject.SerialNumber = sourceObj.SerialNumber;
                targetObject.AssetTag = sourceObj.AnnotatedAssetId;
                // A device without an annotated asset id is named by its serial number.
                if (string.IsNullOrEmpty(sourceObj.AnnotatedAssetId))
                {
                    targetObject.Name = sourceObj.SerialNumber;
                }
                else
                {
                    targetObject.Name = sourceObj.AnnotatedAssetId;
                }
                targetObject.AssetType = ASSET_TYPE_CHROMEBOOK;
                FieldValueCollection data = targetObject.AdditionalData;
                data.Add(Asset.DtsFields.Organizational_Unit, sourceObj.OrgUnitPath);
                data.Add(Asset.DtsFields.Status, sourceObj.Status);
                data.Add(Asset.DtsFields.Location, sourceObj.AnnotatedLocation);
                data.Add(Asset.DtsFields.Assigned_User, sourceObj.AnnotatedUser);
                data.Add(Asset.DtsFields.MAC_Address, sourceObj.MacAddress);
                // Set only after every field has been copied, so an exception part way through
                // returns false.
                filled = true;
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e, MqEventLog.EventLogLevel.Information);
            }
            return filled;
        }
    }
}

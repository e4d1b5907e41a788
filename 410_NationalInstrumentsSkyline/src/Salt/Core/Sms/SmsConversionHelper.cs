/*
 * Holds extension methods that translate between three layers: systems-management message objects,
 * the internal Sms models, and the HTTP response types. Most methods copy fields one by one. The
 * list conversions run ConvertAll over the message result and apply a single-item converter from
 * this class. A null system-info result stays null across conversions. Apart from ToNIFeed, every
 * method reads its receiver's members with no null check, so callers must pass a non-null value.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.Core.Sms.Model;
using NationalInstruments.Skyline.Shared.Helper;
using NationalInstruments.Skyline.Sysmgmt.Http;
using NationalInstruments.SystemsManagement.MessageObjects;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using HttpResponses = NationalInstruments.Skyline.Sysmgmt.Http;

namespace NationalInstruments.Skyline.Salt.Core.Sms
{
    internal static class SmsConversionHelper
    {
        /// <summary>
        /// Wraps a feed URI string without validating it; a null string gives a feed with a null
        /// Uri.
        /// </summary>
        public static NIFeed ToNIFeed(this string feed)
        {
            return new NIFeed
            {
                Uri = feed
            };
        }

        /// <summary>
        /// Copies all four credential fields, including the password, into message-layer
        /// registration data.
        /// </summary>
        public static RegisterMinionData ToRegisterMinionData(this SystemCredentialsModel systemCredentials)
        {
            return new RegisterMinionData
            {
                Hostname = systemCredentials.Hostname,
                IpAddress = systemCredentials.IpAddress,
                Password = systemCredentials.Password,
                Username = systemCredentials.Username
            };
        }

        /// <summary>
        /// One of two overloads that build the same credentials model; this one starts from
        /// SystemCredentials.
        /// </summary>
        public static SystemCredentialsModel ToSystemCredentialsModel(this SystemCredentials systemCredentials)
        {
            return new SystemCredentialsModel
            {
                Hostname = systemCredentials.Hostname,
                IpAddress = systemCredentials.IpAddress,
                Password = systemCredentials.Password,
                Username = systemCredentials.Username,
            };
        }

        /// <summary>
        /// Same mapping as above, starting from RegisterMinionData.
        /// </summary>
        public static SystemCredentialsModel ToSystemCredentialsModel(this RegisterMinionData registeMinionData)
        {
            return new SystemCredentialsModel
            {
                Hostname = registeMinionData.Hostname,
                IpAddress = registeMinionData.IpAddress,
                Password = registeMinionData.Password,
                Username = registeMinionData.Username,
            };
        }

        /// <summary>
        /// Message-layer SystemData to the internal SystemInfoModel; the discovered-systems
        /// conversion uses this overload.
        /// </summary>
        public static SystemInfoModel ToSystemInfo(this SystemData systemInfo)
        {
            return new SystemInfoModel
            {
                Comments = systemInfo.Comments,
                CpuArch = systemInfo.CpuArch,
                DeviceClass = systemInfo.DeviceClass,
                Hostname = systemInfo.Hostname,
                IpAddress = systemInfo.IpAddress,
                LastUpdatedTimestamp = systemInfo.LastUpdatedTimestamp,
                Master = systemInfo.Master,
                MinionId = systemInfo.MinionId,
                ModelName = systemInfo.ModelName,
                ModelNumber = systemInfo.ModelNumber,
                OsFamily = systemInfo.OsFamily,
                OsRelease = systemInfo.OsRelease,
                SerialNumber = systemInfo.SerialNumber,
                VendorName = systemInfo.VendorName,
                Version = systemInfo.Version
            };
        }

        /// <summary>
        /// Internal model to the HTTP SystemInfo, with the same fifteen fields.
        /// </summary>
        public static SystemInfo ToSystemInfo(this SystemInfoModel systemInfo)
        {
            return new SystemInfo
            {
                Comments = systemInfo.Comments,
                CpuArch = systemInfo.CpuArch,
                DeviceClass = systemInfo.DeviceClass,
                Hostname = systemInfo.Hostname,
                IpAddress = systemInfo.IpAddress,
                LastUpdatedTimestamp = systemInfo.LastUpdatedTimestamp,
                Master = systemInfo.Master,
                MinionId = systemInfo.MinionId,
                ModelName = systemInfo.ModelName,
                ModelNumber = systemInfo.ModelNumber,
                OsFamily = systemInfo.OsFamily,
                OsRelease = systemInfo.OsRelease,
                SerialNumber = systemInfo.SerialNumber,
                VendorName = systemInfo.VendorName,
                Version = systemInfo.Version
            };
        }

        /// <summary>
        /// The echoed request keeps only hostname and IP address, dropping username and password. A
        /// null result stays null, and the int status code becomes a string, so 200 becomes "200".
        /// SystemCredentialsModelRequest must be non-null.
        /// </summary>
        public static GetInfoResponse ToInfoResponse(this SystemsInfoResultModel infoResponseModel)
        {
            return new GetInfoResponse
            {
                Request = new GetInfoResponseRequest
                {
                    Hostname = infoResponseModel.SystemCredentialsModelRequest.Hostname,
                    IpAddress = infoResponseModel.SystemCredentialsModelRequest.IpAddress,
                },
                Result = infoResponseModel.SystemInfoModelResult == null ? null : infoResponseModel.SystemInfoModelResult.ToSystemInfo(),
                StatusCode = infoResponseModel.StatusCode.ToString()
            };
        }

        /// <summary>
        /// Builds the internal per-system result from message data; Request must be non-null, while
        /// a null Result is kept as null.
        /// </summary>
        public static SystemsInfoResultModel ToSystemInfoResponseModel(this SystemInfoResponseData systemInfoResponse)
        {
            return new SystemsInfoResultModel
            {
                SystemCredentialsModelRequest = systemInfoResponse.Request.ToSystemCredentialsModel(),
                SystemInfoModelResult = systemInfoResponse.Result == null ? null : systemInfoResponse.Result.ToSystemInfo(),
                StatusCode = systemInfoResponse.StatusCode
            };
        }
        /// <summary>
        /// Renames the Minions* maps to Systems*; the same dictionary instances are assigned, not
        /// copies.
        /// </summary>
        public static SystemsKeys ToSystemKeys(this SystemsKeysResultModel systemKeysResult)
        {
            return new SystemsKeys
            {
                SystemsApproved = systemKeysResult.MinionsApproved,
                SystemsDenied = systemKeysResult.MinionsDenied,
                SystemsPending = systemKeysResult.MinionsPending,
                SystemsRejected = systemKeysResult.MinionsRejected
            };
        }

        /// <summary>
        /// ConvertAll builds the whole list at once, one result model per item in Result.
        /// </summary>
        public static IEnumerable<MinionKeyActionResultModel> ToMinionKeyActionResponseModel(this SystemsManagementMinionKeyActionResponse systemKeyActionResult)
        {
            return systemKeyActionResult.Result.ConvertAll(
                item => {
                    return new MinionKeyActionResultModel
                    {
                        Action = item.Action,
                        Id = item.Id,
                        Key = item.Key,
                        StatusCode = item.StatusCode
                    };
                });
        }

        /// <summary>
        /// Maps the request model's action, id and key onto message-layer request data.
        /// </summary>
        public static MinionKeyActionRequestData ToMinionKeyActionResponseModel(this MinionKeyActionRequestModel systemKeyActionRequest)
        {
            return new MinionKeyActionRequestData
            {
                Action = systemKeyActionRequest.Action,
                Id = systemKeyActionRequest.Id,
                Key = systemKeyActionRequest.Key
            };
        }

        /// <summary>
        /// Turns the Action enum into its string form through GetEnumMemberAttributeValue before
        /// storing it in the model.
        /// </summary>
        public static MinionKeyActionRequestModel ToMinionKeyActionResponseModel(this KeyRequest systemKeyActionRequest)
        {
            return new MinionKeyActionRequestModel
            {
                Action = systemKeyActionRequest.Action.GetEnumMemberAttributeValue(),
                Id = systemKeyActionRequest.Id,
                Key = systemKeyActionRequest.Key
            };
        }

        /// <summary>
        /// Reads RequestId from Result, so Result must be present.
        /// </summary>
        public static RegisterMinionResponseModel ToRegisterMinionResponseModel(this SystemsManagementRegisterMinionResponse registerResponse)
        {
            return new RegisterMinionResponseModel
            {
                RequestId = registerResponse.Result.RequestId,
                StatusCode = registerResponse.StatusCode
            };
        }

        /// <summary>
        /// The ToSystemInfo method group resolves to the SystemData overload, which matches the
        /// SystemInfoModel element type of Result.
        /// </summary>
        public static DiscoveredSystemsResponseModel ToRegisterMinionResultModel(
            this SystemsManagementGetDiscoveredSystemsResponse discoveredSystemsResponse)
        {
            return new DiscoveredSystemsResponseModel
            {
                Result = discoveredSystemsResponse.Result.ConvertAll(ToSystemInfo),
                StatusCode = discoveredSystemsResponse.StatusCode
            };
        }

        /// <summary>
        /// Result is first copied into a List so ConvertAll can run; each item goes through the
        /// SystemInfoResponseData overload of ToSystemInfoResponseModel.
        /// </summary>
        public static SystemInfoResponseModel ToSystemInfoResponseModel(this SystemsManagementGetSystemInfoResponse systemInfoResponse)
        {
            return new SystemInfoResponseModel
            {
                StatusCode = systemInfoResponse.StatusCode,
                SystemInfoResponseModels = systemInfoResponse.Result.ToList().ConvertAll(ToSystemInfoResponseModel)
            };
        }
    }
}

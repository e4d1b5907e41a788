/*
 * Holds plain models for minion key actions and for system credentials and system information.
 * SmsConversionHelper copies them field by field to and from the message-layer and HTTP types.
 */
using NationalInstruments.SystemsManagement.MessageObjects;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Sms.Model
{
    /// <summary>
    /// Action is a string here; the KeyRequest conversion fills it from the enum's EnumMember
    /// value.
    /// </summary>
    public class MinionKeyActionRequestModel
    {
        public string Id { get; set; }
        public string Action { get; set; }
        public string Key { get; set; }
    }

    /// <summary>
    /// Status code plus two id lists, one for accept successes and one for activate-accept
    /// successes.
    /// </summary>
    public class MinionKeyActionResponseModel
    {
        public int StatusCode { get; set; }
        public IEnumerable<string> AcceptSucceededIds { get; set; }
        public IEnumerable<string> ActivateAcceptSucceededIds { get; set; }
    }

    /// <summary>
    /// Result for one minion key action, echoing the id, action and key with its own status code.
    /// </summary>
    public class MinionKeyActionResultModel
    {
        public string Id { get; set; }
        public string Action { get; set; }
        public string Key { get; set; }
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// Credentials used to reach a system, with the password held as a plain string.
    /// </summary>
    public class SystemCredentialsModel
    {
        public string Hostname { get; set; }
        public string IpAddress { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// Flat system description whose fifteen fields are copied one to one by both ToSystemInfo
    /// overloads.
    /// </summary>
    public class SystemInfoModel
    {
        public string Comments { get; set; }
        public string CpuArch { get; set; }
        public string DeviceClass { get; set; }
        public string Hostname { get; set; }
        public string IpAddress { get; set; }
        public DateTime LastUpdatedTimestamp { get; set; }
        public string Master { get; set; }
        public string MinionId { get; set; }
        public string ModelName { get; set; }
        public string ModelNumber { get; set; }
        public string OsFamily { get; set; }
        public string OsRelease { get; set; }
        public string SerialNumber { get; set; }
        public string VendorName { get; set; }
        public string Version { get; set; }
    }

    public class SystemInfoResponseModel
    {
        public int StatusCode { get; set; }
        public IEnumerable<SystemsInfoResultModel> SystemInfoResponseModels { get; set; }
    }
}

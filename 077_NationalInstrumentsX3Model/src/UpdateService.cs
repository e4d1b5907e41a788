/*
 * Asks a remote update service whether a newer patch of the running product exists and reports the
 * answer through a callback. PerformAutoUpdateCheckIfAllowed either runs CheckForUpdates or calls
 * back at once with two nulls. CheckForUpdates builds a path-style request URL from the version,
 * product GUID, platform, locale and return format. It downloads the reply asynchronously, reads
 * PatchLevel and Url from the XML, and yields an UpdateInfo only when that patch is newer than the
 * reported version.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using NationalInstruments.X3.Base;
namespace NationalInstruments.X3.Model
{
    public class UpdateInfo 
    {
        public string Url { get; private set; }
        public Version PatchLevel { get; private set; }
        public UpdateInfo(string url, Version patchLevel)
        {
            Url = url;
            PatchLevel = patchLevel;
        }
    }
    [Export]
    [PartMetadata("ForRootCatalog", null)]
    public class UpdateService
    {
        [Import]
        public ConfigUrls ConfigUrls { get; set; }
        [Import]
        public ConfigTokens ConfigTokens { get; set; }
        [Import]
        public ApplicationSettings ApplicationSettings { get; set; }
        [Import]
        public VersionProvider VersionProvider { get; set; }
        [Import]
        public NationalInstruments.X3.PluginInterfaces.IX3Editor X3Editor { get; set; }
        public void PerformAutoUpdateCheckIfAllowed(Action<UpdateInfo, Exception> callback)
        {
            if (ApplicationSettings.AutoUpdateEnabled)
            {
                CheckForUpdates(callback);
            }
            else
            {
                // Two nulls mean no update and no error, the same outcome as a check that finds
                // nothing newer.
                callback(null, null);
            }
        }
        public void CheckForUpdates(Action<UpdateInfo, Exception> callback)
        {
            // Education and retail builds are identified to the service by different product
            // GUIDs.
            Guid productGuid = ConfigTokens.EducationVersion ? VersionProvider.EducationGuid : VersionProvider.RetailGuid;
            var client = new WebClient();
            // When the override is set, it is both sent to the service and used for the comparison
            // in the handler, so the two always agree.
            Version versionToSendToService = ConfigTokens.VersionToReportToUpdateServiceHack != null ? ConfigTokens.VersionToReportToUpdateServiceHack : VersionProvider.Version;
            client.DownloadStringCompleted += (sender, e) =>
            {
                // The client is disposed inside the handler because the download finishes after
                // CheckForUpdates has returned.
                client.Dispose();
                if (e.Error == null)
                {
                    UpdateInfo result = null;
                    Exception resultError = null;
                    try
                    {
                        string resultXml = e.Result;
                        XDocument doc = XDocument.Parse(resultXml);
                        XNamespace ns = doc.Root.GetDefaultNamespace();
                        // Single throws if PatchLevel is missing or repeated; the catch below
                        // passes that exception to the callback.
                        string patchLevelStr = (string)doc.Root.Descendants(ns + "PatchLevel").Single();
                        Version patchVersion = new Version(patchLevelStr);
                        // For example, a sent version of 2.1.0 against a PatchLevel of 2.1.1
                        // yields an update, while an equal PatchLevel leaves result null.
                        if (patchVersion > versionToSendToService)
                        {
                            result = new UpdateInfo((string)doc.Root.Descendants(ns + "Url").Single(), patchVersion);
                        }
                    }
                    catch (Exception ex)
                    {
                        resultError = ex;
                    }
                    callback(result, resultError);
                }
                else
                {
                    X3.Shared.X3Log.DebugLog.WriteLine("Error checking for updates:" + Environment.NewLine + e.Error.ToString());
                    callback(null, e.Error);
                }
            };

            string url = !string.IsNullOrEmpty(ConfigTokens.SoftwareUpdateUrlOverride) ? ConfigTokens.SoftwareUpdateUrlOverride : ConfigUrls.SoftwareUpdateURL;
            // Only one trailing slash is removed, so the appended segments do not produce a double
            // slash.
            if (url.EndsWith("/")) 
            {
                url = url.Substring(0, url.Length - 1);
            }

            var parameters = new List<Tuple<string, string>>();
            // ToString(3) sends major.minor.build and throws if the version has no build
            // component.
            parameters.Add(new Tuple<string, string>("version", versionToSendToService.ToString(3)));
            parameters.Add(new Tuple<string, string>("programid", productGuid.ToString("D")));
            parameters.Add(new Tuple<string, string>("platformid", Shared.Helpers.IsMac ? "OSX" : "Win32"));
            parameters.Add(new Tuple<string, string>("displaylanguage", ConfigUrls.MappedLocale));
            parameters.Add(new Tuple<string, string>("returnformat", "xml"));
            foreach (var parameter in parameters) 
            {
                // Each pair becomes two path segments, giving base/version/2.1.0/programid/guid
                // and so on.
                url += "/" + parameter.Item1 + "/" + parameter.Item2;
            }

            // The callback runs later, when the download completes, not before this call returns.
            client.DownloadStringAsync(new Uri(url));
        }
    }
}

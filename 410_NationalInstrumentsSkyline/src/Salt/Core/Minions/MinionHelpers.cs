/*
 * Decides whether a minion resource is a system from the minion's sysapi data. A null or "system"
 * resource URI counts as a system at once. Otherwise IsSystem finds the sysapi entry with a
 * matching resource_uri, reads its number-of-services property, and scans that many service-type
 * properties for the system type value. Any exception on the way, such as a missing entry or
 * property, gives false.
 */
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    internal class MinionHelpers
    {
        /// <summary>
        /// Tag of the first service-type property; service i uses this tag plus i, so i = 2 looks
        /// for 0x0103A002.
        /// </summary>
        public const int SysApiServiceType0Tag = 0x0103A000;
        public const int SysApiNumberOfServicesTag = 0x01039000;
        public const int SysApiServiceTypeSystem = 4;

        internal static bool IsSystem(string id, string resourceUri, IMinionsFacade minionsFacade)
        {
            try
            {
                if (resourceUri == null || resourceUri == "system")
                {
                    return true;
                }
                // If no entry matches, FirstOrDefault yields null and the indexing on the next
                // line throws, which the catch turns into false.
                var resourceUriValue = minionsFacade.GetMinion(id).SysApi.Data.FirstOrDefault(entry => (entry as Dictionary<string, object>).TryGetValue("resource_uri", out var value) && resourceUri == (string)value) as Dictionary<string, object>;
                var properties = resourceUriValue["properties"] as List<object>;
                // A missing services-count property also throws here and ends in false.
                var serviceCount = (int)(properties.FirstOrDefault(prop => (int)(prop as Dictionary<string, object>)["tag"] == MinionHelpers.SysApiNumberOfServicesTag) as Dictionary<string, object>)["value"];
                for (int i = 0; i < serviceCount; i++)
                {
                    // The null-conditional skips a missing service-type property instead of
                    // throwing, so the loop goes on to the next index.
                    var serviceTypeValue = (properties.FirstOrDefault(prop =>
                        (int)(prop as Dictionary<string, object>)["tag"] == MinionHelpers.SysApiServiceType0Tag + i) as Dictionary<string, object>)?["value"];
                    if (serviceTypeValue != null
                        && (int)serviceTypeValue == MinionHelpers.SysApiServiceTypeSystem)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}

/*
 * Shared JSON and request-mode helpers for the IP types. Serialize and Deserialize wrap
 * JavaScriptSerializer and turn its failures into SystemsManagementException with
 * ErrorCode.ResponseNull. GetSpecificType runs a conversion and turns exactly that error code into
 * FormatException, which is the parse failure the public IP calls report. The request-mode helpers
 * convert between RequestModes flags and the strings in the JSON, using one shared map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace NationalInstruments.SystemsManagement.Ip
{
    internal static class Utilities
    {
        /// <summary>
        /// Each flag bit maps to its JSON string; None and combined values have no entry.
        /// </summary>
        private readonly static Dictionary<RequestModes, string> RequestModeMap = new Dictionary<RequestModes, string>()
        {
            {RequestModes.Static, "static"},
            {RequestModes.DhcpLinkLocal, "dhcp_linklocal"},
            {RequestModes.LinkLocalOnly, "linklocal_only"},
            {RequestModes.DhcpOnly, "dhcp_only"}
        };

        public static T Deserialize<T>(string jsonString) where T : class
        {
            if (string.IsNullOrEmpty(jsonString)) return default(T);

            try
            {
                var serializer = new JavaScriptSerializer();
                // The limit is raised to the input's length, so large responses are never rejected
                // for size alone.
                if (jsonString.Length > serializer.MaxJsonLength)
                {
                    serializer.MaxJsonLength = jsonString.Length;
                }
                return serializer.Deserialize<T>(jsonString);
            }
            catch (ArgumentException)
            {
                // Each serializer failure below is reported the same way, with the raw JSON in the
                // message.
                throw new SystemsManagementException(ErrorCode.ResponseNull, string.Format("Could not deserialize\n{0}", jsonString));
            }
            catch (System.InvalidOperationException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseNull, string.Format("Could not deserialize\n{0}", jsonString));
            }
            catch (MissingMethodException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseNull, string.Format("Could not deserialize\n{0}", jsonString));
            }
            catch (InvalidCastException)
            {
                // Mono's serializer reports a value of the wrong type this way.
                throw new SystemsManagementException(ErrorCode.ResponseNull, string.Format("Could not deserialize\n{0}", jsonString));
            }
        }

        internal static string Serialize(object jsonObject)
        {
            try
            {
                // The limit is set to the largest int, so outgoing data is not capped.
                var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
                return serializer.Serialize(jsonObject);
            }
            catch (ArgumentException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseNull);
            }
            catch (System.InvalidOperationException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseNull);
            }
        }

        internal static T2 GetSpecificType<T1, T2>(T1 genericObject, Func<T1, T2> convertFunc)
        {
            try
            {
                return convertFunc(genericObject);
            }
            catch (SystemsManagementException e)
            {
                // Only ResponseNull is turned into FormatException; other codes are rethrown
                // unchanged, and exceptions of any other type are not caught.
                if (e.ErrorCode == ErrorCode.ResponseNull)
                {
                    throw new System.FormatException(e.Message, e);
                }
                throw;                
            }
        }                

        internal static void CheckResponseNonNullAndThrow(object obj)
        {
            if (obj == null)
            {
                throw new SystemsManagementException(ErrorCode.ResponseNull);
            }
        }

        internal static RequestModes GetRequestModeForString(string requestModeString)
        {
            // Reverse lookup by string; an unknown or null string matches nothing, so
            // FirstOrDefault gives RequestModes.None.
            return RequestModeMap.Where(x => x.Value == requestModeString)
                .Select(x => x.Key).FirstOrDefault();
        }

        internal static string GetStringForSingleRequestMode(RequestModes requestMode)
        {
            string value;
            // Only single flags are keys, so None or a combination like Static | DhcpOnly gives an
            // empty string.
            if (RequestModeMap.TryGetValue(requestMode, out value))
            {
                return value;
            }
            return string.Empty;
        }

        internal static string[] GetStringArrayForRequestModes(RequestModes requestModes)
        {
            // Lists the string of every flag set in the value: Static | DhcpOnly gives "static"
            // and "dhcp_only", and None gives an empty array.
            return RequestModeMap.Where(x => requestModes.HasFlag(x.Key))
                .Select(x => x.Value).ToArray();
        }
    }
}

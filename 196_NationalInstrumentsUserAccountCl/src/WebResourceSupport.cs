/*
 * Fetches the signed-in user's certification level and support status and copies them into
 * AppCredentials. For each service, the routing-service key resolves an endpoint, and a fixed path
 * under it is requested through OAuth2Support with the access token. Namespace declarations are
 * then stripped and the XML is reduced to a Hashtable of field names to text. The two services are
 * handled independently: a missing endpoint, a server error code or an absent field leaves the
 * matching credential property as it was. XmlException during parsing is swallowed, so a bad
 * response yields an empty or partly filled table.
 */
using NationalInstruments.ContextualHelp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal static class WebResourceSupport
    {
        // Main function to call
        public static bool LoadCertificationAndSupportStatus(string routingServiceClientKey, string accessToken, AppCredentials appCredentials)
        {
            // A missing key or token returns false before any request; otherwise the result is
            // true even when both lookups fail, so true does not mean credentials were updated.
            if (string.IsNullOrEmpty(routingServiceClientKey) || string.IsNullOrEmpty(accessToken))
            {
                return false;
            }

            //Certification Level
            var certificationURL = PelnoNixProductServices.GetServiceEntryPoint(routingServiceClientKey, WebResourceFields.CertificationServiceIdValue, false);
            // An empty endpoint skips the certification lookup and leaves CertificationLevel as it
            // was; support status is fetched independently below.
            if (!string.IsNullOrEmpty(certificationURL))
            {
                var certificationInfo = GetCertificationInfoFromAccessToken(certificationURL, accessToken, routingServiceClientKey, out int? certServerErrorCode);
                // A server error code, or a table without the level key (unparsed XML or
                // mismatched list counts), leaves the credential unchanged.
                if (!certServerErrorCode.HasValue && certificationInfo.ContainsKey(WebResourceFields.CertificationLevel))
                {
                    appCredentials.CertificationLevel = (string)certificationInfo[WebResourceFields.CertificationLevel];
                }
            }

            //Support link
            var supportStatusURL = PelnoNixProductServices.GetServiceEntryPoint(routingServiceClientKey, WebResourceFields.SupportStatusServiceIdValue, false);
            if (!string.IsNullOrEmpty(supportStatusURL))
            {
                var supportStatusInfo = GetSupportStatusFromAccessToken(supportStatusURL, accessToken, routingServiceClientKey, out int? supportServerErrorCode);
                if (!supportServerErrorCode.HasValue)
                {
                    if (supportStatusInfo.ContainsKey(WebResourceFields.HasSupport))
                    {
                        // bool.TryParse accepts only true or false, ignoring case and surrounding
                        // whitespace; any other text, or a null value, sets HasServiceSupport to
                        // false, so "True" gives true and "yes" gives false.
                        var b = bool.TryParse((string)supportStatusInfo[WebResourceFields.HasSupport], out var result);
                        appCredentials.HasServiceSupport = (b && result);
                    }

                    if (supportStatusInfo.ContainsKey(WebResourceFields.SupportMain))
                    {
                        // These keys come from the rel text of Link elements, not element names,
                        // so the link is stored only when a Link has rel exactly support_main.
                        appCredentials.SupportMainLink = (string)supportStatusInfo[WebResourceFields.SupportMain];
                    }

                    if (supportStatusInfo.ContainsKey(WebResourceFields.MyNiProfile))
                    {
                        appCredentials.MyNIProfileLink = (string)supportStatusInfo[WebResourceFields.MyNiProfile];
                    }
                }
            }

            return true;
        }

        //Get Certification information from certification service
        internal static Hashtable GetCertificationInfoFromAccessToken(string certEndpoint, string accessToken, string clientKey, out int? errCode)
        {
            // The fixed path is appended to the endpoint, the error code from OAuth2Support is
            // passed straight back, and the returned body goes to the parser, where null gives an
            // empty table.
            return CertificationLevelInfo(OAuth2Support.GetWebResourceFromAccessToken(new Uri($"{certEndpoint}/en/certification_level/me.xml"), accessToken, clientKey, out errCode));
        }

        //Get Support status information from support service
        internal static Hashtable GetSupportStatusFromAccessToken(string suppEndpoint, string accessToken, string clientKey, out int? errCode)
        {
            return SupportStatusInfo(OAuth2Support.GetWebResourceFromAccessToken(new Uri($"{suppEndpoint}/en/support_status/me.xml"), accessToken, clientKey, out errCode));
        }

        //Get Certification Level from XML
        private static Hashtable CertificationLevelInfo(string xmlResult)
        {
            Hashtable ht = new Hashtable();

            if (xmlResult == null)
            {
                return ht;
            }
            //remove namespaces in string xmlResult, including parentheses. for example: xmlns="..." or xmlns:ns1="bla bla bla"
            //so that we can use xml.SelectNodes("//member") instead of xml.SelectNodes("//ns1:member", nsmgr)
            XmlDocument xml = new XmlDocument();
            try
            {
                // Removes every double-quoted xmlns or xmlns:prefix attribute, so <root
                // xmlns="urn:x"> becomes <root > and plain //name paths match.
                xml.LoadXml(Regex.Replace(xmlResult, @"(xmlns:?[^=]*=[""][^""]*[""])", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline));

                List<string> certLevelList = GetFieldsFromXml(xml, WebResourceFields.CertificationLevel);
                List<string> expirationDateList = GetFieldsFromXml(xml, WebResourceFields.ExpirationDate);
                // Levels and dates are paired by index, so both lists must have the same length;
                // with three levels and two dates no level key is added at all.
                if (certLevelList != null && expirationDateList != null && certLevelList.Count == expirationDateList.Count)
                {
                    string certLevel = string.Empty;
                    for (int i = 0; i < expirationDateList.Count; i++)
                    {
                        // Dates are parsed with the current culture and taken as UTC, and an
                        // unparseable date drops its level; levels A, B, C with dates next year,
                        // last year, next year give "A C".
                        if (DateTime.TryParse(expirationDateList[i], CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var expirationDate))
                        {
                            // We only show the level whose ExpirationDate is after now.
                            if (DateTime.UtcNow.CompareTo(expirationDate) <= 0)
                            {
                                if (string.IsNullOrEmpty(certLevel))
                                {
                                    certLevel = certLevelList[i];
                                }
                                else
                                {
                                    certLevel = certLevel + " " + certLevelList[i];
                                }
                            }
                        }
                    }

                    // Added even when empty, so a user whose certifications have all expired gets
                    // an empty CertificationLevel rather than keeping the old one.
                    ht.Add(WebResourceFields.CertificationLevel, certLevel);
                }

                // The first href element in the document is also stored under the key href.
                GetFieldFromXml(xml, WebResourceFields.Href, ref ht);
            }
            catch (XmlException)
            {
            }

            return ht;
        }

        //Get Support Status from XML
        private static Hashtable SupportStatusInfo(string xmlResult)
        {
            Hashtable ht = new Hashtable();

            if (xmlResult == null)
            {
                return ht;
            }

            //remove namespaces in string xmlResult, including parentheses. for example: xmlns="..." or xmlns:ns1="bla bla bla"
            //so that we can use xml.SelectNodes("//member") instead of xml.SelectNodes("//ns1:member", nsmgr)

            XmlDocument xml = new XmlDocument();
            try
            {
                xml.LoadXml(Regex.Replace(xmlResult, @"(xmlns:?[^=]*=[""][^""]*[""])", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline));
                GetFieldFromXml(xml, WebResourceFields.HasSupport, ref ht);
                // Each Link element anywhere in the document needs non-empty rel and href
                // children; for example <Link><rel>support_main</rel><href>h</href></Link> stores
                // h under support_main.
                var linknodes = xml.SelectNodes($"//{WebResourceFields.Link}");
                if (linknodes != null)
                {
                    for (int i = 0; i < linknodes.Count; i++)
                    {
                        var xmlNode = linknodes.Item(i);
                        if (xmlNode != null)
                        {
                            var rel = GetSubNodeValueFromXmlNode(xmlNode, WebResourceFields.Rel);
                            var href = GetSubNodeValueFromXmlNode(xmlNode, WebResourceFields.Href);
                            if (!string.IsNullOrEmpty(rel) && !string.IsNullOrEmpty(href))
                            {
                                ht.Add(rel, href);
                            }
                        }
                    }
                }

                return ht;
            }
            catch (XmlException)
            {
            }

            return ht;
        }

        private static void GetFieldFromXml(XmlDocument xml, string field, ref Hashtable table)
        {
            // Only the first match in document order is used.
            var node = xml.SelectSingleNode("//" + field);
            if (node != null && node.FirstChild != null)
            {
                // The element must hold text directly: an empty element is skipped, and one whose
                // first child is an element stores null.
                table.Add(field, node.FirstChild.Value);
            }
        }

        private static List<string> GetFieldsFromXml(XmlDocument xml, string field)
        {
            var nodeList = xml.SelectNodes("//" + field);
            // First-child rule of GetFieldFromXml, applied to every match in document order; an
            // empty element gives an empty string.
            return nodeList?.Cast<XmlNode>().Select(node => node.FirstChild?.Value ?? string.Empty).ToList();
        }

        private static string GetSubNodeValueFromXmlNode(XmlNode parentNode, string subNode)
        {
            // The sub-node path is relative to the Link element, and InnerText joins all
            // descendant text; an absent child gives null.
            var node = parentNode.SelectSingleNode(subNode);
            if (node != null)
            {
                return node.InnerText;
            }

            return null;
        }
    }
}

/*
 * Fetches a user's certification level and support status with an access token and copies the
 * results onto an AppCredentials object. LoadCertificationAndSupportStatus resolves each service's
 * entry point from the routing client key and calls the Get...FromAccessToken helpers. Each helper
 * downloads an XML document and passes it to a parser that returns a Hashtable of field values.
 * XML parse failures are caught, so only the affected fields stay unset.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Text.RegularExpressions;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    internal class WebResourceSupport
    {
        public static bool LoadCertificationAndSupportStatus(string routingServiceClientKey, string accessToken,
            AppCredentials appCredentials)
        {
            //fields null should already be handled by GetCertificationInfoFromAccessToken and GetGetSupportStatusFromAccessToken but added for function robustness
            if (string.IsNullOrEmpty(routingServiceClientKey) || string.IsNullOrEmpty(accessToken)) return false;   
            
            
            //Get CertificationLevel
            var certificationPelnoNixService = ContextualHelp.PelnoNixProductServices.GetServiceEntryPoint(routingServiceClientKey,
                WebResourceFields.CertificationServiceIdValue, false);

            if (!String.IsNullOrEmpty(certificationPelnoNixService))
            {
                int? errCode;
                var certificationInfo = GetCertificationInfoFromAccessToken(certificationPelnoNixService, accessToken,
                    routingServiceClientKey, out errCode);
                
                // A non-null errCode or a missing key leaves the level already on the credentials
                // untouched.
                if (errCode == null && certificationInfo.ContainsKey(WebResourceFields.CertificationLevel))
                    appCredentials.CertificationLevel = (string)certificationInfo[WebResourceFields.CertificationLevel];
            }

            
            //Get Service Support Status
            var supportPelnoNixService = ContextualHelp.PelnoNixProductServices.GetServiceEntryPoint(routingServiceClientKey,
                WebResourceFields.SupportStatusServiceIdValue, false);

            if (!String.IsNullOrEmpty(supportPelnoNixService))
            {
                int? errCode;
                var supportStatusFields = GetSupportStatusFromAccessToken(supportPelnoNixService, accessToken,
                    routingServiceClientKey, out errCode);
                
                if (errCode == null)
                {
                    bool hasSupport;
                    if(supportStatusFields.ContainsKey(WebResourceFields.HasSupport))
                        appCredentials.HasServiceSupport = bool.TryParse((string)supportStatusFields[WebResourceFields.HasSupport], out hasSupport) && hasSupport;

                    // The support and profile links are keyed by the rel text of Link elements, as
                    // added by SupportStatusInfo.
                    if(supportStatusFields.ContainsKey(WebResourceFields.SupportMain))
                        appCredentials.SupportMainLink = (string)supportStatusFields[WebResourceFields.SupportMain];

                    if(supportStatusFields.ContainsKey(WebResourceFields.MyNiProfile))
                        appCredentials.MyNIProfileLink = (string)supportStatusFields[WebResourceFields.MyNiProfile];
                }
            }
            return true;
        }
        
        internal static Hashtable GetCertificationInfoFromAccessToken(string certEndpoint, string accessToken,
            string clientKey, out int? errCode)
        {
            // The resource path is appended to the endpoint string as is, and errCode is passed
            // through from the web request for the caller to check.
            var xmlResult = OAuth2Support.GetWebResourceFromAccessToken(new Uri(certEndpoint + "/en/certification_level/me.xml"),
                accessToken, clientKey, out errCode); 
            return CertificationLevelInfo(xmlResult);
        }

        internal static Hashtable GetSupportStatusFromAccessToken(string suppEndpoint, string accessToken,
            string clientKey, out int? errCode)
        {
            var xmlResult = OAuth2Support.GetWebResourceFromAccessToken(new Uri(suppEndpoint + "/en/support_status/me.xml"),
                accessToken, clientKey, out errCode);
            return SupportStatusInfo(xmlResult);
        }

        private static Hashtable CertificationLevelInfo(string xmlResult)
        {
            var info = new Hashtable();
            if (xmlResult == null)
                return info;
            // A malformed response stops parsing at the failure, and whatever was already added to
            // the table is returned.
            try
            {
                var xml = new XmlDocument();
                // Stripping every xmlns attribute removes the namespaces, so unprefixed XPath
                // queries such as //certification_level match without a namespace manager.
                xml.LoadXml(Regex.Replace(xmlResult, "(xmlns:?[^=]*=[\"][^\"]*[\"])", String.Empty,
                    RegexOptions.IgnoreCase | RegexOptions.Multiline));

                var certLevels = GetFieldsFromXml(xml, WebResourceFields.CertificationLevel);
                var expirationDates = GetFieldsFromXml(xml, WebResourceFields.ExpirationDate);

                // Levels and dates are paired by position, so when the counts differ no
                // CertificationLevel key is added and the caller leaves the level unchanged.
                if (certLevels != null && expirationDates != null && certLevels.Count == expirationDates.Count)
                {
                    string validCLs = string.Empty;
                    
                    for (var i = 0; i < expirationDates.Count; i++)
                    {
                        DateTime dateTime;
                        // Dates are parsed with the current culture and treated as UTC; an entry
                        // whose date cannot be parsed is skipped.
                        if (!DateTime.TryParse(expirationDates[i], CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out dateTime)) continue;
                        
                        // A level counts while now is at or before its expiry. For example, levels
                        // A, B and C with expiries next year, last year and next month give "A C".
                        if (DateTime.UtcNow.CompareTo(dateTime) <= 0)
                        {
                            if(String.IsNullOrEmpty(validCLs))
                            {
                                validCLs = certLevels[i];
                            }
                            //The current behavior is having all the associated valid certification levels displayed in the UI with as `A B`,
                            //where 'A' and 'B' stand for the 2 valid certification levels."
                            else validCLs = validCLs + " " + certLevels[i];
                        }
                    }

                    // Added even when empty, so a response with no unexpired level sets the
                    // certification to an empty string.
                    info.Add(WebResourceFields.CertificationLevel, validCLs);
                }

                GetFieldFromXml(xml, WebResourceFields.Href, ref info);
                
            }
            catch (XmlException)
            {
                // ignored, but result will be string.Empty
            }

            return info;
        }

        private static Hashtable SupportStatusInfo(string xmlResult)
        {
            var info = new Hashtable();
            if (xmlResult == null)
                return info;
            try
            {
                var xml = new XmlDocument();
                xml.LoadXml(Regex.Replace(xmlResult, "(xmlns:?[^=]*=[\"][^\"]*[\"])", String.Empty,
                    RegexOptions.IgnoreCase | RegexOptions.Multiline));

                GetFieldFromXml(xml, WebResourceFields.HasSupport, ref info);
                // Each Link element contributes its rel text as key and its href text as value;
                // for example, rel support_main with an href becomes the SupportMain entry. Links
                // missing either value are skipped.
                var xmlNodeList = xml.SelectNodes("//" + WebResourceFields.Link);
                if (xmlNodeList != null)
                {
                    for (var i = 0; i < xmlNodeList.Count; ++i)
                    {
                        var xmlNode = xmlNodeList.Item(i);
                        if (xmlNode == null) continue;

                        var linkValue = GetSubNodeValueFromXmlNode(xmlNode, WebResourceFields.Rel);
                        var urlValue = GetSubNodeValueFromXmlNode(xmlNode, WebResourceFields.Href);
                        if (!string.IsNullOrEmpty(linkValue) && !string.IsNullOrEmpty(urlValue))
                            info.Add(linkValue, urlValue);
                    }
                }

                return info;
            }
            catch (XmlException)
            {
                // ignored, but result will be string.Empty
            }

            return info;
        }

        private static void GetFieldFromXml(XmlDocument xml, string field, ref Hashtable table)
        {
            // Only the first matching element anywhere in the document is read, and only the value
            // of its first child, which is the text for a simple text element.
            var xmlNode = xml.SelectSingleNode("//" + field);
            if (xmlNode != null && xmlNode.FirstChild != null)
                table.Add(field, xmlNode.FirstChild.Value);
        }

        private static List<string> GetFieldsFromXml(XmlDocument xml, string field)
        {
            var nodeList = xml.SelectNodes($"//{field}");
            // Returns null if SelectNodes does; an element without children contributes an empty
            // string, so positions stay aligned with the other list.
            return nodeList?.Cast<XmlNode>().Select(node => node.FirstChild?.Value ?? string.Empty).ToList();
        }

        private static string GetSubNodeValueFromXmlNode(XmlNode parentNode, string subNode)
        {
            // The relative XPath finds a direct child of the given node by element name.
            var xmlSubNode = parentNode.SelectSingleNode(subNode);
            // InnerText concatenates all descendant text, so nested markup inside rel or href is
            // flattened into one string.
            return xmlSubNode != null ? xmlSubNode.InnerText : null;
        }
    }


}

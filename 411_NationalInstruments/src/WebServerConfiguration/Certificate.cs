using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// View model for an SSL certificate resource.
    /// </summary>
    public class Certificate
    {
        /// <summary>
        /// Get the list of installed certificates from the web server.
        /// </summary>
        public static async Task GetInstalledCertificatesAsync(WebServers webServers)
        {
            // Setting Path replaces any path in BaseAddress; only scheme, host and port are kept.
            Uri requestUri = new UriBuilder(webServers.HttpClient.BaseAddress)
            {
                Path = "LVWSSslAdmin/server_certs"
            }.Uri;

            String result = String.Empty;
            bool success = false;

            try
            {
                using (HttpResponseMessage response = await webServers.HttpClient.GetAsync(requestUri))
                {
                    // A non-success status throws HttpRequestException, which is caught below and
                    // leaves success false.
                    response.EnsureSuccessStatusCode();
                    using (Stream stream = await response.Content.ReadAsStreamAsync())
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        result = reader.ReadToEnd();
                        success = true;
                    }
                }
            }
            catch (HttpRequestException)
            {
            }
            // Runs even on failure so listeners are still notified; they receive null instead of
            // the list.
            await InitializeCertificatesAsync(result, webServers, success);
            // SSL service is reported enabled for both servers only when the certificate list was
            // read.
            webServers.SystemWebServerSettings.SSLServiceEnabled = webServers.ApplicationWebServerSettings.SSLServiceEnabled = success;
        }

        private static async Task InitializeCertificatesAsync(String result, WebServers webServersVM, bool success)
        {
            if (success)
            {
                int numCerts = 0;
                // The first segment is the header holding the count after "="; each following
                // segment describes one certificate, so indices run from 1 to the count.
                String[] certificates = result.Split(new String[] { "CertificateInstance" }, StringSplitOptions.RemoveEmptyEntries);
                if (certificates.Length != 0)
                {
                    String[] numCertsLine = certificates[0].Trim().Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    try
                    {
                        // A header without a number is taken as no certificates; a count larger than
                        // the segments raises IndexOutOfRangeException, which is not caught.
                        numCerts = numCertsLine.Length > 1 ? int.Parse(numCertsLine[1], CultureInfo.InvariantCulture) : 0;
                        for (int i = 1; i <= numCerts; i++)
                        {
                            var cert = await Certificate.FromInfoAsync(certificates[i], webServersVM.HttpClient);
                            // Certificates are appended, not replaced, so the list keeps any
                            // entries it already held.
                            webServersVM.CertificateList.Add(cert);
                        }
                    }
                    catch (FormatException)
                    {
                        // No certificates available
                    }
                }
            }
            
            if (CertificatesRetrieved != null)
            {
                CertificatesRetrieved(success ? webServersVM.CertificateList : null);
            }

            if (SSLStateRetrieved != null)
            {
                SSLStateRetrieved();
            }
        }

        /// <summary>
        /// Find the C# object that represents the cert in the list. Certs must be matched by path since thats the only info the
        /// front panel has to work with.
        /// </summary>
        /// <param name="certList">list to search</param>
        /// <param name="certPath">path to match</param>
        /// <returns>Certificate object if found, otherwise null.</returns>
        public static Certificate FindCertificate(ObservableCollection<Certificate> certList, String certPath)
        {
            Certificate cert = null;
            // Matches by exact, case-sensitive path and returns the first hit, or null if none.
            foreach (Certificate c in certList)
            {
                if (c.CertificatePath == certPath)
                {
                    cert = c;
                    break;
                }
            }
            return cert;
        }

        /// <summary>
        /// Delegate for "certificates retrieved" events.
        /// </summary>
        /// <param name="certificateList">The list of certificates, or null if retrieval failed.</param>
        public delegate void CertificatesRetrievedCallback(ObservableCollection<Certificate> certificateList);

        /// <summary>
        /// Event that fires when reading the certificate list from the web server has completed.
        /// </summary>
        public static event CertificatesRetrievedCallback? CertificatesRetrieved;

        /// <summary>
        /// Delegate for "ssl state retrieved" events.
        /// </summary>
        public delegate void SSLStateRetrivedCallback();

        /// <summary>
        /// Event that fires when reading the SSL state from the web server has completed.
        /// </summary>
        public static event SSLStateRetrivedCallback? SSLStateRetrieved;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Certificate()
        {
            CertificatePath = String.Empty;
            KeyPath = String.Empty;
            CertificateIndex = 0;
            CertificateText = String.Empty;
            KeyUsage = String.Empty;
            SerialNumber = 0;
            HandleNumber = 0;
            
            CommonName = "NewCertificate";
            // Country defaults to the current machine region, e.g. "US".
            CountryName = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            StateName = String.Empty;
            LocalityName = String.Empty;
            OrganizationName = String.Empty;
            OrganizationalUnitName = String.Empty;
            SubjectAltName = String.Empty;

            NotBefore = DateTime.UtcNow;
            // New certificates default to 120 days of validity, which SerializeCertificateForPOST
            // sends as ValidForDays.
            NotAfter = NotBefore + new TimeSpan(120, 0, 0, 0);
        }

        /// <summary>
        /// Construct from the "ListPath.txt" cert info.
        /// </summary>
        /// <param name="certInfo">"ListPath.txt" cert info.</param>
        private Certificate(String certInfo)
        {
            var properties = certInfo.Split(new String[] { "\r\n", "\n\r"}, StringSplitOptions.RemoveEmptyEntries);
            foreach (String property in properties)
            {
                int equalsIndex = property.IndexOf('=');
                if (equalsIndex >= 0)
                {
                    String key = property.Substring(0, equalsIndex).Trim();
                    String value = property.Substring(equalsIndex + 1).Trim();

                    if (key.Length == 0)
                    {
                        // A line with an empty key carries the 1-based index; for example "=3"
                        // gives CertificateIndex 2.
                        CertificateIndex = int.Parse(value, CultureInfo.InvariantCulture) - 1; // -1 because WS is 1-based
                    }
                    else if (key == "HandleString")
                    {
                        // Only the digits after the last dash are kept; for example "abc-12" gives
                        // 12. A value with no dash is parsed whole.
                        HandleNumber = int.Parse(value.Substring(value.LastIndexOf('-') + 1)); // Parse after last dash
                    }
                    else if (key == "CommonName")
                    {
                        CommonName = value;
                    }
                    else if (key == "CertificatePath")
                    {
                        CertificatePath = value;
                    }
                    else if (key == "KeyfilePath")
                    {
                        KeyPath = value;
                    }
                }
            }
        }

        /// <summary>
        /// Construct from the handle number.
        /// </summary>
        /// <param name="handleNumber">Handle number within web server.</param>
        private Certificate(int handleNumber)
        {
            HandleNumber = handleNumber;
        }

        /// <summary>
        /// Build a complete cert info from the "ListPath.txt" cert info.
        /// </summary>
        /// <param name="certInfo">"ListPath.txt" cert info.</param>
        /// <returns>Certificate view model.</returns>
        public static async Task<Certificate> FromInfoAsync(String certInfo, HttpClient httpClient)
        {
            var cert = new Certificate(certInfo);
            await cert.RetrieveFullCertificateInfoAsync(httpClient);
            return cert;
        }

        /// <summary>
        /// Build a complete cert info from the handle number cert info.
        /// </summary>
        /// <param name="handleNumber">Handle number within web server.</param>
        /// <returns>Certificate view model.</returns>
        public static async Task<Certificate> FromHandleNumberAsync(int handleNumber, HttpClient httpClient)
        {
            var cert = new Certificate(handleNumber);
            await cert.RetrieveFullCertificateInfoAsync(httpClient);
            return cert;
        }

        private async Task RetrieveFullCertificateInfoAsync(HttpClient httpClient)
        {
            Uri requestUri = new UriBuilder(httpClient.BaseAddress)
            {
                Path = "LVWSSslAdmin/server_certs/" + HandleNumber.ToString()
            }.Uri;

            try
            {
                // Unlike the list request, the status code is not checked here, so an error body
                // is passed to ParseFullInfo.
                using (HttpResponseMessage response = await httpClient.GetAsync(requestUri))
                using (Stream stream = await response.Content.ReadAsStreamAsync())
                using (StreamReader reader = new StreamReader(stream))
                {
                    String result = reader.ReadToEnd();
                    ParseFullInfo(result);
                }
            }
            catch (HttpRequestException)
            {
            }
        }

        private void ParseFullInfo(String result)
        {
            int certStart = result.IndexOf("-----BEGIN CERTIFICATE-----");
            // Keeps the PEM text up to and including the last END marker; IndexOf returns -1 when
            // the marker is missing, and the body is then ignored.
            if (certStart < 0)
            {
                return;
            }
            String certText = result.Substring(certStart);
            certText = certText.Substring(0, certText.LastIndexOf("-----END CERTIFICATE-----") + "-----END CERTIFICATE-----".Length);
            CertificateText = certText.Trim(); // Copy raw text

            // Skip any part of the file that does not contain "=" and
            // trim leading space to the "=" and trailing space (eol)
            String[] lines = result.Substring(0, certStart - 1).Trim().Split(new String[] { "\r\n", "\n\r" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String line in lines)
            {
                int equalsIndex = line.IndexOf('=');
                if (equalsIndex >= 0)
                {
                    // Keys and values are not trimmed here, unlike the list parser, so only exact
                    // keys match.
                    String key = line.Substring(0, equalsIndex);
                    String value = line.Substring(equalsIndex + 1);
                    if (key == "HandleString")
                    {
                        HandleNumber = int.Parse(value.Substring(value.LastIndexOf('-') + 1)); // Parse after last dash
                    }
                    else if (key == "CommonName")
                    {
                        CommonName = value;
                    }
                    else if (key == "Filename")
                    {
                        CertificatePath = value;
                        if (String.IsNullOrEmpty(KeyPath))
                        {
                            // When no key path is known, it is derived from the certificate path,
                            // e.g. "server.crt" becomes "server.key".
                            KeyPath = Path.ChangeExtension(CertificatePath, ".key");
                        }
                    }
                    else if (key == "KeyfilePath")
                    {
                        KeyPath = value;
                    }
                    else if (key == "CountryName")
                    {
                        CountryName = value;
                    }
                    else if (key == "StateOrProvinceName")
                    {
                        StateName = value;
                    }
                    else if (key == "LocalityName")
                    {
                        LocalityName = value;
                    }
                    else if (key == "OrganizationName")
                    {
                        OrganizationName = value;
                    }
                    else if (key == "OrganizationalUnitName")
                    {
                        OrganizationalUnitName = value;
                    }
                    else if (key == "SubjectAltName")
                    {
                        SubjectAltName = value;
                    }
                    else if (key == "KeyUsage")
                    {
                        KeyUsage = value;
                    }
                    else if (key == "SerialNumber")
                    {
                        SerialNumber = int.Parse(value, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture);
                    }
                    else if (key == "NotBefore")
                    {
                        // Text before "GMT" is parsed as UTC; the double-space pattern covers
                        // single-digit days padded with a space, e.g. "Jan  5 10:00:00 2024". A
                        // failed parse keeps the previous value.
                        if (DateTime.TryParseExact(value.Split(new String[] { "GMT" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim(),
                            new String[] { "MMM d H:mm:ss yyyy", "MMM  d H:mm:ss yyyy" }, CultureInfo.InvariantCulture.DateTimeFormat,
                            DateTimeStyles.AssumeUniversal, out DateTime certDateTime))
                        {
                            NotBefore = certDateTime;
                        }
                    }
                    else if (key == "NotAfter")
                    {
                        if (DateTime.TryParseExact(value.Split(new String[] { "GMT" }, StringSplitOptions.RemoveEmptyEntries)[0].Trim(),
                            new String[] { "MMM d H:mm:ss yyyy", "MMM  d H:mm:ss yyyy" }, CultureInfo.InvariantCulture.DateTimeFormat,
                            DateTimeStyles.AssumeUniversal, out DateTime certDateTime))
                        {
                            NotAfter = certDateTime;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create a list of key-value pairs for use in http POST.
        /// </summary>
        public IEnumerable<KeyValuePair<String, String>> SerializeCertificateForPOST()
        {
            return new Dictionary<String, String>()
            {
                { "CommonName", CommonName },
                { "CountryName", CountryName },
                { "StateOrProvinceName", StateName },
                { "LocalityName", LocalityName },
                { "OrganizationName", OrganizationName },
                { "OrganizationalUnitName", OrganizationalUnitName },
                { "SubjectAltName", SubjectAltName },
                { "ValidForDays", (NotAfter - NotBefore).Days.ToString() }
            };
        }

        /// <summary>
        /// Cert 0-based index within web server.
        /// </summary>
        public Int32 CertificateIndex { get; set; }

        private string _certificatePath;

        /// <summary>
        /// Cert file path.
        /// </summary>
        public String CertificatePath
        {
            get => _certificatePath;

            set
            {
                if (value != _certificatePath)
                {
                    // Any character outside ASCII 0-127 is rejected; an unchanged value skips the
                    // check.
                    if (Regex.Match(value, "[^\\u0000-\\u007F]").Success)
                    {
                        throw new InvalidCharactersException();
                    }
                    _certificatePath = value;
                }
            }
        }

        private string _keyPath;

        /// <summary>
        /// Key file path.
        /// </summary>
        public String KeyPath
        {
            get => _keyPath;

            set
            {
                if (value != _keyPath)
                {

                    if (Regex.Match(value, "[^\\u0000-\\u007F]").Success)
                    {
                        throw new InvalidCharactersException();
                    }
                    _keyPath = value;
                }
            }
        }

        /// <summary>
        /// Handle number within web server.
        /// </summary>
        public Int32 HandleNumber { get; set; }

        private string _commonName;

        /// <summary>
        /// Common Name (CN).
        /// </summary>
        public String CommonName
        {
            get => _commonName;
            set
            {
                if (value != _commonName)
                {
                    if (Regex.Match(value, "[^\\u0000-\\u007F]").Success)
                    {
                        throw new InvalidCharactersException();
                    }
                    _commonName = value;
                }
            }
        }

        /// <summary>
        /// Country (C).
        /// </summary>
        public String CountryName { get; set; }

        /// <summary>
        /// State (ST).
        /// </summary>
        public String StateName { get; set; }

        /// <summary>
        /// City (L).
        /// </summary>
        public String LocalityName { get; set; }

        /// <summary>
        /// Organization (O).
        /// </summary>
        public String OrganizationName { get; set; }

        /// <summary>
        /// Organizational Unit (OU).
        /// </summary>
        public String OrganizationalUnitName { get; set; }

        private string _subjectAltName;

        /// <summary>
        /// Subject Alternative Names (SAN).
        /// </summary>
        public String SubjectAltName
        {
            get =>_subjectAltName;

            set
            {
                if (value != _subjectAltName)
                {
                    if (Regex.Match(value, "[^\\u0000-\\u007F]").Success)
                    {
                        throw new InvalidCharactersException();
                    }
                    _subjectAltName = value;
                }
            }
        }

        /// <summary>
        /// Key usage.
        /// </summary>
        public String KeyUsage { get; set; }

        /// <summary>
        /// Serial number.
        /// </summary>
        public Int32 SerialNumber { get; set; }

        /// <summary>
        /// Beginning of the validity period (not-before).
        /// </summary>
        public DateTime NotBefore { get; set; }

        /// <summary>
        /// End of the validity period (not-after).
        /// </summary>
        public DateTime NotAfter { get; set; }

        /// <summary>
        /// Certificate data in PEM format.
        /// </summary>
        public String CertificateText { get; set; }
    }
}

/*
 * Loads the web server's open certificate signing requests over HTTP and models each one as a set
 * of subject fields. GetOpenCsrsAsync fetches a summary listing, and InitializeOpenCsrsAsync
 * splits it into one block per request. FromInfoAsync turns each block into an OpenCsr by parsing
 * its summary lines, then fetching and parsing that request's detail page by handle number.
 * Results are appended to the OpenCsrList of the WebServers object passed in. HttpRequestException
 * is swallowed at each fetch, so a failed fetch leaves the list, or the object's fields, as they
 * were.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// View model for certificate signing request resource.
    /// </summary>
    public class OpenCsr
    {
        /// <summary>
        /// Get the list of open certificate signing requests from the web server.
        /// </summary>
        public static async Task GetOpenCsrsAsync(WebServers webServers)
        {
            // UriBuilder keeps the scheme, host and port of BaseAddress but replaces its path with
            // this fixed one.
            Uri requestUri = new UriBuilder(webServers.HttpClient.BaseAddress)
            {
                Path = "LVWSSslAdmin/open_csrs"
            }.Uri;

            try
            {
                // Only HttpRequestException is caught, and the status code is not checked, so the
                // body of a non-success response is still read and parsed.
                using (HttpResponseMessage response = await webServers.HttpClient.GetAsync(requestUri))
                using (Stream stream = await response.Content.ReadAsStreamAsync())
                using (StreamReader reader = new StreamReader(stream))
                {
                    String result = reader.ReadToEnd();
                    reader.Close();
                    await InitializeOpenCsrsAsync(result,webServers);
                }
            }
            catch (HttpRequestException)
            {
            }
        }

        /// <summary>
        /// Expects a header segment followed by one segment per request; the value after the first
        /// '=' in the header says how many segments to read. For example, 'x=2 RequestInstance A
        /// RequestInstance B' splits into the header, A and B, which gives two requests. Requests
        /// are appended to any already in the list.
        /// </summary>
        private static async Task InitializeOpenCsrsAsync(String result, WebServers webServersVM)
        {
            int numCsrs = 0;
            String[] openCsrs = result.Split(new String[] { "RequestInstance" }, StringSplitOptions.RemoveEmptyEntries);
            if (openCsrs.Length != 0)
            {
                String[] numCsrsLine = openCsrs[0].Trim().Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    // A header with nothing after '=' counts as zero requests, and a non-numeric
                    // count throws FormatException, which ends parsing quietly. The count must not
                    // exceed the number of segments after the header, because segment i is indexed
                    // directly.
                    numCsrs = numCsrsLine.Length > 1 ? int.Parse(numCsrsLine[1], CultureInfo.InvariantCulture) : 0;
                    for (int i = 1; i <= numCsrs; i++)
                    {
                        var openCsr = await OpenCsr.FromInfoAsync(openCsrs[i], webServersVM.HttpClient);
                        // A FormatException from any block, including the index or handle values
                        // parsed inside FromInfoAsync, stops the loop; requests added before it
                        // stay in the list.
                        webServersVM.OpenCsrList.Add(openCsr);
                    }
                }
                catch (FormatException)
                {
                    // No signing requests available
                }
            }
        }

        /// <summary>
        /// Build a complete signing request info from the "ListPath.txt" info.
        /// </summary>
        /// <param name="certInfo">"ListPath.txt" signing request info.</param>
        /// <returns>Signing request view model.</returns>
        public static async Task<OpenCsr> FromInfoAsync(String certInfo, HttpClient httpClient)
        {
            // The summary block supplies the handle number that the detail fetch puts in its URL;
            // without a handle line, HandleNumber stays 0.
            var signRequest = new OpenCsr(certInfo);
            await signRequest.RetrieveFullCsrInfoAsync(httpClient);
            return signRequest;
        }

        /// <summary>
        /// Build a complete signing request info from the handle number.
        /// </summary>
        /// <param name="handleNumber">Handle number within web server.</param>
        /// <returns>Signing request view model.</returns>
        public static async Task<OpenCsr> FromHandleNumberAsync(int handleNumber, HttpClient httpClient)
        {
            // Only the handle is known here, so every other field stays null unless the detail
            // page supplies it.
            var signRequest = new OpenCsr(handleNumber);
            await signRequest.RetrieveFullCsrInfoAsync(httpClient);
            return signRequest;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public OpenCsr()
        {
            Filename = String.Empty;
            CsrIndex = 0;
            CsrText = String.Empty;
            HandleNumber = 0;

            CommonName = "NewSigningRequest";
            // The country defaults to the two-letter code of the machine's current region.
            CountryName = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            StateName = String.Empty;
            LocalityName = String.Empty;
            OrganizationName = String.Empty;
            OrganizationalUnitName = String.Empty;
            SubjectAltName = String.Empty;
        }

        private OpenCsr(int handleNumber)
        {
            HandleNumber = handleNumber;
        }

        /// <summary>
        /// Construct from the "ListPath.txt" signing request info.
        /// </summary>
        /// <param name="certInfo">"ListPath.txt" signing request info.</param>
        private OpenCsr(String certInfo)
        {
            // Only CRLF and LFCR split lines. A body that uses bare LF stays one line, and only
            // its first '=' is seen.
            var properties = certInfo.Split(new String[] { "\r\n", "\n\r" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String property in properties)
            {
                int equalsIndex = property.IndexOf('=');
                if (equalsIndex >= 0)
                {
                    String key = property.Substring(0, equalsIndex).Trim();
                    String value = property.Substring(equalsIndex + 1).Trim();

                    // A line that starts with '=' carries the request's position; for example,
                    // '=3' gives CsrIndex 2.
                    if (key.Length == 0)
                    {
                        CsrIndex = int.Parse(value, CultureInfo.InvariantCulture) - 1; // -1 because WS is 1-based
                    }
                    else if (key == "HandleString")
                    {
                        // Takes the digits after the last dash, so 'x-12' gives 12. With no dash,
                        // LastIndexOf returns -1 and the whole value is parsed.
                        HandleNumber = int.Parse(value.Substring(value.LastIndexOf('-') + 1)); // Parse after last dash
                    }
                    else if (key == "CommonName")
                    {
                        CommonName = value;
                    }
                    else if (key == "RequestPath")
                    {
                        // Assigning through Filename applies its ASCII check, so a non-ASCII path
                        // throws InvalidCharactersException out of FromInfoAsync, which the
                        // listing loop does not catch.
                        Filename = value;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the detail page for the current HandleNumber and passes the whole body to
        /// ParseFullInfo. Fields set from the summary are overwritten only where the detail page
        /// has matching keys.
        /// </summary>
        private async Task RetrieveFullCsrInfoAsync(HttpClient httpClient)
        {
            Uri requestUri = new UriBuilder(httpClient.BaseAddress)
            {
                Path = "LVWSSslAdmin/open_csrs/" + HandleNumber.ToString()
            }.Uri;

            try
            {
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
            // Without the BEGIN marker, the method returns before touching any field, so the
            // summary values and CsrText keep their prior values.
            int csrStart = result.IndexOf("-----BEGIN CERTIFICATE REQUEST-----");
            if (csrStart < 0)
            {
                return;
            }
            String csrText = result.Substring(csrStart);
            // Keeps the text from the BEGIN marker through the end of the last END marker and
            // drops anything after it.
            csrText = csrText.Substring(0, csrText.LastIndexOf("-----END CERTIFICATE REQUEST-----") + "-----END CERTIFICATE REQUEST-----".Length);
            CsrText = csrText.Trim(); // Copy raw text

            // Skip any part of the file that does not contain "=" and
            // trim leading space to the "=" and trailing space (eol)
            String[] lines = result.Substring(0, csrStart - 1).Trim().Split(new String[] { "\r\n", "\n\r" }, StringSplitOptions.RemoveEmptyEntries);
            // Only the text before the PEM block is scanned for key=value lines. The minus one
            // also drops the character just before the marker.
            foreach (String line in lines)
            {
                int equalsIndex = line.IndexOf('=');
                if (equalsIndex >= 0)
                {
                    // Unlike the summary constructor, this does not trim keys or values, so
                    // 'CommonName = x' is not recognised and values keep any surrounding spaces.
                    String key = line.Substring(0, equalsIndex);
                    String value = line.Substring(equalsIndex + 1);
                    // The detail page's handle key is HandleNumber, while the summary uses
                    // HandleString; both take the digits after the last dash.
                    if (key == "HandleNumber")
                    {
                        HandleNumber = int.Parse(value.Substring(value.LastIndexOf('-') + 1)); // Parse after last dash
                    }
                    else if (key == "CommonName")
                    {
                        CommonName = value;
                    }
                    else if (key == "Filename")
                    {
                        Filename = value;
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
                }
            }
        }

        /// <summary>
        /// Create a list of key-value pairs for use in http POST.
        /// </summary>
        public IEnumerable<KeyValuePair<String, String>> SerializeCsrForPOST()
        {
            // Sends only the seven subject fields. Filename, CsrText and HandleNumber are left
            // out, and a null field goes through as a null value.
            return new Dictionary<String, String>()
            {
                { "CommonName", CommonName },
                { "CountryName", CountryName },
                { "StateOrProvinceName", StateName },
                { "LocalityName", LocalityName },
                { "OrganizationName", OrganizationName },
                { "OrganizationalUnitName", OrganizationalUnitName },
                { "SubjectAltName", SubjectAltName }
            };
        }
        
        /// <summary>
        /// Signing request 0-based index within web server.
        /// </summary>
        public Int32 CsrIndex { get; set; }

        private string _filename;

        /// <summary>
        /// Signing request file path.
        /// </summary>
        public String Filename
        {
            get => _filename;

            set
            {
                if (value != _filename)
                {
                    // The pattern matches any character outside 0 to 127, so a single non-ASCII
                    // character rejects the whole value. Assigning the current value again skips
                    // the check.
                    if (Regex.Match(value, "[^\\u0000-\\u007F]").Success)
                    {
                        throw new InvalidCharactersException();
                    }
                    _filename = value;
                }
            }
        }

        /// <summary>
        /// Raw PEM text of the request. It is filled by ParseFullInfo and set empty by the
        /// parameterless constructor.
        /// </summary>
        public string CsrText { get; set; }

        public Int32 HandleNumber { get; set; }

        private string _commonName;
        /// <summary>
        /// Follows the same ASCII-only rule as Filename.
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
        /// Unlike CommonName, Filename and SubjectAltName, these subject fields accept any
        /// characters.
        /// </summary>
        public String CountryName { get; set; }

        public String StateName { get; set; }

        public String LocalityName { get; set; }

        public String OrganizationName { get; set; }

        public String OrganizationalUnitName { get; set; }

        private string _subjectAltName;
        /// <summary>
        /// Follows the same ASCII-only rule; the empty default set by the parameterless constructor
        /// passes it.
        /// </summary>
        public String SubjectAltName 
        { 
            get => _subjectAltName;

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
    }
}

/*
 * Parses a slash-separated URI into scheme, host, optional port, a comma-separated plugin list
 * and, if allowed, a comma-separated item list. The parts are found by their positions after
 * splitting, and any bad shape throws UriFormatException. Parsed values are set once in the
 * constructor and exposed read-only. ChangeHost is a separate static text substitution that does
 * not use the parser.
 */
using System;
namespace NationalInstruments.SystemApi {
	internal class SysUri {
        private string _scheme;
        private string _host;
        private int _port;
        private string[] _plugins;
        private string[] _items;

        public SysUri(string uri, bool allowItemsInURI = false) {
            string[] sections = uri.Split('/');
            if (sections.Length > 5) {
                throw new UriFormatException("Uri contains too many sections");
            }
            if (sections.Length > 4) {
                if (allowItemsInURI) {
                    _items = sections[4].Split(',');
                }
                else {
                    throw new UriFormatException("Uri should not contain items");
                }
            }
            if (sections.Length > 3) {
                _plugins = sections[3].Split(',');
            }
            if (sections.Length > 2) {
                // An empty first section, as in "//host/p", is accepted and gives an empty scheme.
                if (string.IsNullOrEmpty(sections[0])) {
                    _scheme = "";
                }
                else if (sections[0] == "http:") {
                    _scheme = "http";
                }
                else if (sections[0] == "https:") {
                    _scheme = "https";
                }
                else {
                    throw new UriFormatException("Uri does not contain a valid scheme");
                }
                if (!string.IsNullOrEmpty(sections[1])) {
                    throw new UriFormatException("Uri has an invalid format");
                }
                string[] hostAndPort = sections[2].Split(':');
                // More than one colon, or nothing before the colon, counts as a missing host.
                if (hostAndPort.Length > 2 || string.IsNullOrEmpty(hostAndPort[0])) {
                    throw new UriFormatException("Uri does not contain a host name");
                }
                _host = hostAndPort[0];
                // -1 records that the URI gave no port.
                _port = -1;
                if (hostAndPort.Length == 2) {
                    try {
                        // ToUInt16 limits the port to 0–65535: "70000" overflows and "8a" fails to
                        // parse, and both become UriFormatException.
                        _port = Convert.ToUInt16(hostAndPort[1]);
                    }
                    catch (FormatException) {
                        throw new UriFormatException("Uri does not contain a valid port");
                    }
                    catch (OverflowException) {
                        throw new UriFormatException("Uri does not contain a valid port");
                    }
                }
            }
            else {
                // Fewer than three sections, e.g. "localhost/x", leaves no host section.
                throw new UriFormatException("Uri does not contain a host name");
            }
        }

        public string Scheme { get { return _scheme; } }
        public string Host { get { return _host; } }
        public int Port { get { return _port; } }
        public string[] Plugins { get { return _plugins; } }
        public string[] Items { get { return _items; } }

        // ---------------------------------------------------------------------
		// public function do replace "localhost" with hostmane and actual uri.
		// ---------------------------------------------------------------------
		public static string ChangeHost(string uri, string host) {
			if (String.IsNullOrEmpty(host)) {
				return uri;
			}
			else if (host.Contains("//")) {
				return uri.Replace("//localhost/", host + "/");
			}
			else {
				return uri.Replace("//localhost/", "//" + host + "/");
			}
		}
	}
}

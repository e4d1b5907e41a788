/*
 * Holds the path segments WebServers joins with slashes onto the HttpClient base address: a
 * service name, then a method, then for per-server calls a server id and a terminal, for example
 * LVWSSysAdmin/WebServers/Application64/Config. The three server names are also compared against
 * the lines of the installed-servers reply.
 */
using System.Xml.Serialization;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Constants associated with the WebServer configuration web service.
    /// </summary>
    public static class WebServiceConstants
    {
        public const string SysAdminSvcName = "LVWSSysAdmin";
        public const string SSLAdminSvcName = "LVWSSslAdmin";
        public const string WebServersMethodName = "WebServers";
        public const string CertificatesMethodName = "server_certs";
        public const string OpenCsrsMethodName = "open_csrs";
        public const string ConfigTerminalName = "Config";
        public const string EnabledTerminalName = "IsEnabled";
        public const string RestartMethodName = "Restart";
        public const string ToggleAppServersMethodName = "ToggleAppServers";
        public const string SSLInstalledMethodName = "SSLInstalled";

        public const string SysAdminServiceName = "rtexecsvc";
        public const string RebootExMethodName = "RebootEx";

        public const string SysDetailsServiceName = "nisysdetails";
        public const string PingMethodName = "ping";

        /// <summary>
        /// POSTServerEnabledAsync and RestartApplicationWebServerAsync return early when given this
        /// id.
        /// </summary>
        public const string SystemWebServerName = "System";
        public const string ApplicationWebServer32BitName = "Application";
        public const string ApplicationWebServer64BitName = "Application64";
    }
}

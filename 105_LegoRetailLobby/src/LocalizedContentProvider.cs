// Written new: no file held the lobby's localized texts, which its loader (DynamicLoader) reads from lobby.xml and its
// views look up by key.
using System.Collections.Generic;

namespace Lego.Retail.Lobby
{
    /// <summary>
    /// The lobby's localized texts (LocalizedContent in lobby.xml) and its download addresses (UrlForDownloadXml),
    /// by key. The last load wins; an unknown key gives null.
    /// </summary>
    public static class LocalizedContentProvider
    {
        static Dictionary<string, string> localizedContent = new Dictionary<string, string>();
        static Dictionary<string, string> urlForXml = new Dictionary<string, string>();

        public static void Load(Dictionary<string, string> content)
        {
            localizedContent = content;
        }

        public static string GetLocalizedValue(string key)
        {
            string value;
            return localizedContent.TryGetValue(key, out value) ? value : null;
        }

        public static void LoadUrlForXml(Dictionary<string, string> urls)
        {
            urlForXml = urls;
        }

        public static string GetUrlToDownloadXml(string key)
        {
            string value;
            return urlForXml.TryGetValue(key, out value) ? value : null;
        }
    }
}

/*
 * Splits a raw cookie header string into name/value pairs once, at construction, so that GetCookie
 * is a plain dictionary lookup that returns an empty string for an unknown name.
 */
using System.Collections.Generic;

namespace NationalInstruments.Web.RalmeMex.Base
{
    public class CookieHelper
    {
        private string _allCookies;
        private Dictionary<string, string> _cookies;

        public CookieHelper(string allCookies)
        {
            _cookies = new Dictionary<string, string>();
            _allCookies = allCookies;

            string[] cookies;
            if (!string.IsNullOrEmpty(_allCookies))
            {
                cookies = _allCookies.Split(';');
            }
            else
            {
                cookies = new string[] { };
            }

            foreach (string unmodifiedCookie in cookies)
            {
                string cookie = unmodifiedCookie.Trim();
                int index = cookie.IndexOf('=');
                // Requires '=' after the first character and before the last, so "=x" and "a=" are
                // dropped. Splitting at the first '=' keeps "b=x=y" as name "b" with value "x=y",
                // and a repeated name keeps its last value.
                if (index > 0 && index < cookie.Length - 1)
                {
                    _cookies[cookie.Substring(0, index)] = cookie.Substring(index + 1);
                }
            }
        }

        public string GetCookie(string key)
        {
            if (!_cookies.ContainsKey(key))
            {
                return string.Empty;
            }
            return _cookies[key];
        }
    }
}

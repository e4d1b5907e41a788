/*
 * Parses a raw cookie header string into a name-to-value dictionary once, in the constructor, and
 * then answers lookups by name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Microsoft.CSharp;

namespace NationalInstruments.Web.RalmeMex.Base
{
    public class CookieHelper
    {
        string _allCookies;
        Dictionary<string, string> _cookies;

        public CookieHelper(string allCookies)
        {
            this._cookies = new Dictionary<string, string>();
            this._allCookies = allCookies;

            string[] allCookiesArray;
            if (!String.IsNullOrEmpty(this._allCookies))
            {
                allCookiesArray = this._allCookies.Split(';');
            }
            else
            {
                allCookiesArray = new string[0];
            }

            // Example: "a=1; t=x=y; c=; =z; d" yields a="1" and t="x=y". The entries c=, =z and d
            // are dropped because the first '=' must have text on both sides. A repeated name
            // keeps the last value.
            foreach (string cookie in allCookiesArray)
            {
                var trimmedCookie = cookie.Trim();

                int firstEqual = trimmedCookie.IndexOf('=');
                if (firstEqual > 0 && firstEqual < trimmedCookie.Length - 1)
                {
                    this._cookies[trimmedCookie.Substring(0, firstEqual)] = trimmedCookie.Substring(firstEqual + 1);
                }
            }
        }

        /// <summary>
        /// Returns String.Empty for an unknown name; names match case-sensitively.
        /// </summary>
        public string GetCookie(string key)
        {
            if (!this._cookies.ContainsKey(key))
            {
                return String.Empty;
            }

            return this._cookies[key];
        }
    }
}

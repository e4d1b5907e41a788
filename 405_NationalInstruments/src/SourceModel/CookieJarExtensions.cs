namespace NationalInstruments.SourceModel
{
    // Written new: an object put in the cookie jar as a cookie of no category (309's literals keep a copied value so).

    /// <summary>
    /// Puts objects in a cookie jar.
    /// </summary>
    public static class CookieJarExtensions
    {
        /// <summary>Puts an object in the jar as a cookie of no category.</summary>
        /// <param name="jar">The jar.</param>
        /// <param name="thing">The object.</param>
        /// <returns>The cookie.</returns>
        public static Cookie PutObject(this ICookieJar jar, object thing)
        {
            var cookie = new Cookie(thing);
            jar.PutCookieInCategory(cookie, string.Empty);
            return cookie;
        }
    }
}

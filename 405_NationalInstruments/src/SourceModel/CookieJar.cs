using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

// Written new (declared in no part; 206's MEF cache exports ICookieJar from this assembly): the jar that keeps the
// objects a copied merge script refers to (its cookies) alive while the clipboard holds the script, grouped by the
// category of the copy, as 205's test panel and 381's data pane copies use it, and 309's literals read them back.
namespace NationalInstruments.SourceModel
{
    /// <summary>An object a merge script refers to by identifier.</summary>
    public class Cookie
    {
        /// <summary>Initializes a new instance of the <see cref="Cookie"/> class.</summary>
        /// <param name="thing">The object.</param>
        public Cookie(object thing)
        {
            Thing = thing;
            Identifier = Guid.NewGuid().ToString();
        }

        /// <summary>Gets the identifier the script refers to the object by.</summary>
        public string Identifier { get; }

        /// <summary>Gets the object.</summary>
        public object Thing { get; }
    }

    /// <summary>Keeps the cookies of copies, by category.</summary>
    public interface ICookieJar
    {
        /// <summary>Keeps a cookie in a category.</summary>
        /// <param name="cookie">The cookie.</param>
        /// <param name="category">The category.</param>
        void PutCookieInCategory(Cookie cookie, string category);

        /// <summary>Lets go of the cookies of a category.</summary>
        /// <param name="category">The category.</param>
        /// <returns>Whether the category held any.</returns>
        bool TryClearCookiesInCategory(string category);

        /// <summary>Gets a kept cookie by its identifier.</summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>The cookie, or null when no category keeps it.</returns>
        Cookie GetCookie(string identifier);
    }

    /// <summary>The application's cookie jar.</summary>
    [Export(typeof(ICookieJar))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CookieJar : ICookieJar
    {
        private readonly Dictionary<string, List<Cookie>> _categories = new Dictionary<string, List<Cookie>>();

        /// <inheritdoc />
        public void PutCookieInCategory(Cookie cookie, string category)
        {
            List<Cookie> cookies;
            if (!_categories.TryGetValue(category, out cookies))
            {
                _categories[category] = cookies = new List<Cookie>();
            }
            if (!cookies.Contains(cookie))
            {
                cookies.Add(cookie);
            }
        }

        /// <inheritdoc />
        public bool TryClearCookiesInCategory(string category)
        {
            return _categories.Remove(category);
        }

        /// <inheritdoc />
        public Cookie GetCookie(string identifier)
        {
            foreach (var cookies in _categories.Values)
            {
                var cookie = cookies.Find(candidate => candidate.Identifier == identifier);
                if (cookie != null)
                {
                    return cookie;
                }
            }
            return null;
        }
    }
}

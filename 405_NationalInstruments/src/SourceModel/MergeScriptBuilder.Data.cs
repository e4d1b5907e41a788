using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the data a merge script carries beside its elements (written as its root's attributes, read back
    // as MergeScript.MergeData), the cookies it refers to, and the identifiers its contents had when copied (read back
    // as MergeScriptResolver.OldToNewIds); 309's literals put a copied value's cookie there, 341 and 362 their data.
    public partial class MergeScriptBuilder
    {
        /// <summary>The merge data key of the identifiers the script's top-level contents had.</summary>
        internal const string MergeIdsKey = "MergeIds";

        /// <summary>The merge data key of which top-level elements were added as primary ("1") rather than brought along
        /// by another element ("0"), in the script's order.</summary>
        internal const string PrimaryItemsKey = "PrimaryItems";

        private readonly HashSet<MergeElementInfo> _broughtAlongElements = new HashSet<MergeElementInfo>();

        private readonly Dictionary<string, string> _mergeData = new Dictionary<string, string>();
        private readonly List<Cookie> _cookies = new List<Cookie>();

        /// <summary>Gets the elements added to the script.</summary>
        public IEnumerable<Element> Elements => _elements.Select(info => info.Element);

        /// <summary>Gets the cookies the script refers to.</summary>
        public IEnumerable<Cookie> CookieReferences => _cookies.Concat(_weakCookies.Select(reference => reference.TryGetTarget(out var cookie) ? cookie : null).Where(cookie => cookie != null));

        private readonly List<System.WeakReference<Cookie>> _weakCookies = new List<System.WeakReference<Cookie>>();

        /// <summary>Adds a datum the script carries (a later one of the key replaces it).</summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void AddData(string key, string value)
        {
            _mergeData[key] = value;
        }

        /// <summary>Adds a cookie the script refers to, so it is kept while the script is.</summary>
        /// <param name="cookie">The cookie.</param>
        public void AddCookieReference(Cookie cookie)
        {
            if (UseWeakCookies)
            {
                _weakCookies.Add(new System.WeakReference<Cookie>(cookie));
                return;
            }
            _cookies.Add(cookie);
        }
    }
}

/*
 * Holds one text in several cultures, keyed by CultureInfo, and resolves a request for any culture
 * by walking up its parent cultures before falling back to a fixed default culture. Both
 * constructors ensure there is an entry for that default culture, and nothing removes entries, so
 * the final fallback in Lookup finds a value. The indexer reads through Lookup but writes straight
 * into the dictionary.
 */
namespace Licensing {
    internal class LocalizedText {
        private readonly System.Collections.Generic.Dictionary<System.Globalization.CultureInfo, string> texts = new System.Collections.Generic.Dictionary<System.Globalization.CultureInfo, string>();
        public LocalizedText(System.Collections.Generic.IEnumerable<LocalizedText.LocalizedEntry> entries) {
            // Entries are grouped by culture so that duplicates are passed to the assertion; only
            // the first entry of each group is stored, so Add never meets a repeated key.
            foreach (System.Linq.IGrouping<System.Globalization.CultureInfo, LocalizedText.LocalizedEntry> group in System.Linq.Enumerable.GroupBy<LocalizedText.LocalizedEntry, System.Globalization.CultureInfo>(entries, entry => entry.Culture)) {
                NationalInstruments.LicenseManagement.Engine.Logger.AssertTrue(System.Linq.Enumerable.Count<LocalizedText.LocalizedEntry>(group) == 1, ResourceStrings.dn(), new object[]{group});
                texts.Add(group.Key, System.Linq.Enumerable.First<LocalizedText.LocalizedEntry>(group).Text);
            }
            // Without a default-culture text the fallback in Lookup would have nothing to return,
            // so such input is rejected.
            if (!texts.ContainsKey(DefaultCulture)) {
                throw new System.IO.InvalidDataException(ResourceStrings.dO());
            }
        }
        public LocalizedText(string text) {
            texts.Add(DefaultCulture, text);
        }
        public string this[System.Globalization.CultureInfo culture] {
            get {
                return this.Lookup(culture);
            }
            set {
                // Adds or replaces the text for exactly this culture, with no parent fallback.
                texts[culture] = value;
            }
        }
        public string Lookup(System.Globalization.CultureInfo culture) {
            // For example, fr-CA tries fr-CA, then fr, stops at the invariant culture, and if
            // neither was stored returns the default text.
            for (; (object)culture != (object)System.Globalization.CultureInfo.InvariantCulture; culture = culture.Parent) {
                string text;
                if (texts.TryGetValue(culture, out text)) {
                    return text;
                }
            }
            return texts[DefaultCulture];
        }
        public override string ToString() {
            // Shows only the default-culture text, whatever other cultures are stored.
            return NationalInstruments.LicenseManagement.Engine.StringUtils.FormatInternal(ResourceStrings.@do(), new object[]{texts[DefaultCulture]});
        }
        private static readonly System.Globalization.CultureInfo DefaultCulture = System.Globalization.CultureInfo.GetCultureInfo(ResourceStrings.BK());
        internal class LocalizedEntry {
            public LocalizedEntry(System.Globalization.CultureInfo culture, string text) {
                this.Culture = culture;
                this.Text = text;
            }
            public System.Globalization.CultureInfo Culture { get; private set; }
            public string Text { get; private set; }
            public override string ToString() {
                return NationalInstruments.LicenseManagement.Engine.StringUtils.FormatInternal(ResourceStrings.EG(), new object[]{this.Text, this.Culture});
            }
        }
    }
}

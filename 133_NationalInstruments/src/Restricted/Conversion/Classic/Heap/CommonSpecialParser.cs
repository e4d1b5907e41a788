/*
 * Base class for tag-stream parsers. It provides the imported composition host and system tags,
 * plus a shared loop that walks tags until the matching end tag. Subclasses implement Parse and
 * usually call ParseAllTagsUntilEndRecursive with a callback that reads each tag's value.
 */
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal abstract class CommonSpecialParser : ISpecialParser
    {
        /// <summary>
        /// Used whenever a caller passes no tag filter, so that every tag counts as valid.
        /// </summary>
        protected static IValidTags _defaultValidTags = new AllTagsValid();

        internal delegate void FoundTag(ITagParser tagParser, ref object value);

        internal delegate void FoundTagSimple();

        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        [Import(typeof(SystemTags))]
        public IValidTags SystemTags
        {
            get;
            set;
        }

        public IMessageLog ErrorLog
        {
            get;
            set;
        }

        public System.Text.Encoding StringEncoding
        {
            get;
            set;
        }

        [ClassicSource("//labview/branches/Orion/dev/source/panel/loaddata.cpp#72", Symbol = "ReadItemOfTypeCore")]
        public abstract object Parse(object data, ITagParser tagParser);

        /// <summary>
        /// Convenience form with no tag filter, no value callback and hierarchy counting turned on.
        /// </summary>
        internal static void ParseAllTagsUntilEndRecursive(ITagParser tagParser, FoundTagSimple foundTagSimple)
        {
            object o = null;
            ParseAllTagsUntilEndRecursive(tagParser, null, foundTagSimple, null, ignoreHierarchyCount: false, ref o);
        }

        internal static void ParseAllTagsUntilEndRecursive(ITagParser tagParser, FoundTag foundTag, FoundTagSimple foundTagSimple, IValidTags validTags, bool ignoreHierarchyCount, ref object result)
        {
            if (validTags == null)
            {
                validTags = _defaultValidTags;
            }

            // Starts at 1 because the caller is already inside the opening tag. For example, the
            // tags Begin, End, End raise the level to 2, drop it to 1, then drop it to 0 and stop,
            // firing the callbacks twice.
            int level = 1;
            while (true)
            {
                // A tag that the filter rejects aborts the whole read with InvalidDataException.
                if (!tagParser.Parse(validTags))
                {
                    throw new InvalidDataException("Unknown tag encountered");
                }

                if (tagParser.Scope == TagScope.End)
                {
                    level--;
                    // With ignoreHierarchyCount set, the first end tag stops the loop regardless
                    // of nesting.
                    if (level == 0 || ignoreHierarchyCount)
                    {
                        break;
                    }
                }
                else if (tagParser.Scope == TagScope.Begin)
                {
                    level++;
                }

                // Callbacks run for begin tags and for nested end tags, but never for the end tag
                // that stops the loop.
                foundTag?.Invoke(tagParser, ref result);
                foundTagSimple?.Invoke();
            }
        }
    }
}

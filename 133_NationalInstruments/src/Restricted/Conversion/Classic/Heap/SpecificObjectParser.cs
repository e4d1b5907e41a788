using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Abstract special parser that allows for specification of tags that are valid for a class handled 
    /// by a specific special parser.
    /// </summary>
    internal abstract class SpecificObjectParser<T> : CommonSpecialParser, IValidTags where T : new()
    {
        #region Abstract members

        /// <summary>
        /// Gets the tags handled by a particular class in a special parser.
        /// </summary>
        protected abstract IEnumerable<int> HandledTags { get; }

        /// <summary>
        /// Converts the handled tag data into its assignable form to the class in the special parser.
        /// </summary>
        /// <param name="parser">The tag parser.</param>
        /// <param name="value">The converted value of the class in the special parser.</param>
        protected abstract void HandleTagCore(ITagParser parser, T value);

        #endregion

        /// <inheritdoc/>
        public override object Parse(object data, ITagParser heapParser)
        {
            // A fresh instance is created for each parse, so values never carry over between
            // objects.
            var toSet = new T();
            object value = toSet;
            // The value is boxed once so the tag callback can pass it by reference; because T may
            // be a struct, the parse returns toSet itself.
            ParseAllTagsUntilEndRecursive(heapParser, HandleTag, null, this, true, ref value);
            return toSet;
        }

        private void HandleTag(ITagParser parser, ref object value)
        {
            // The cast relies on the value handed back being the same object created in Parse.
            HandleTagCore(parser, (T)value);
        }

        #region IValidTags Members

        /// <summary>
        /// Lets the recursive tag walk ask whether a tag belongs to this object, using HandledTags.
        /// </summary>
        bool IValidTags.HasTag(int tagID)
        {
            return HandledTags.Contains(tagID);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// "Special" parser that specifically parses 'LMSelector' tags into 'CommentSelectorInfo' C#' object.
    /// </summary>
    [Export(typeof(CommentSelectorInfoParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class CommentSelectorInfoParser : SpecificObjectParser<CommentSelectorInfo>
    {
        /// <summary>
        /// Listed in HandledTags but has no case in the switch, so this tag is accepted and its
        /// content left unused.
        /// </summary>
        private const int SelectorInfoTag = 0;
        private const int SelectorInfoExpressionInfo = 1;

        /// <summary>
        /// Sets appropriate values to the 'CommentSelectorInfo' object based
        /// on the values passed in parameter 'tag'. 
        /// </summary>
        /// <param name="parser">Object containing tag information to parse.</param>
        /// <param name="value">Object context to store the parsed values.</param>
        protected override void HandleTagCore(ITagParser parser, CommentSelectorInfo value)
        {
            switch ((int)parser.Name)
            {
                case SelectorInfoExpressionInfo:
                    {
                        // Parses the nested expression info with the shared parser; the data
                        // argument is unused here, so null is passed.
                        ExpressionInfo info = (ExpressionInfo)Host.GetSharedExportedValue<ExpressionInfoParser>().Parse(null, parser);
                        // Only the built tree is kept; the intermediate ExpressionInfo is not
                        // stored on the selector.
                        value.ExpressionRoot = info.CreateExpressionTree();
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets the list of tags handled by this parser.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return SelectorInfoTag;
                yield return SelectorInfoExpressionInfo;
                // EndTag must be listed so that the end of the object counts as handled.
                yield return (int)TagName.End;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// "Special" parser that specifically parses 'EI' tags into 'ExpressionInfo C#' object
    /// </summary>
    [Export(typeof(ExpressionInfoParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class ExpressionInfoParser : SpecificObjectParser<ExpressionInfo>
    {
        private const int ExpressionInfoTreeObjects = 0;
        private const int ExpressionInfoExpInfo = 1;

        /// <summary>
        /// Sets appropriate values to the 'ExpressionInfo' object based
        /// on the values passed in parameter 'tag'. 
        /// </summary>
        /// <param name="parser">Object containing tag information to parse.</param>
        /// <param name="value">Object context to store the parsed values.</param>
        protected override void HandleTagCore(ITagParser parser, ExpressionInfo value)
        {
            switch ((int)parser.Name)
            {
                case ExpressionInfoTreeObjects:
                    // Tree tokens are a plain string array, read straight from the tag without a
                    // dedicated parser.
                    value.TreeTokens = HeapParser.ParseArray<string>(parser.GetString, parser, SystemTags);
                    break;
                case ExpressionInfoExpInfo:
                    // Unlike the tokens, tree objects need their own parser for each array
                    // element.
                    ExpressionInfoTreeObject[] ei = HeapParser.ParseArray<ExpressionInfoTreeObject>(Host.GetSharedExportedValue<ExpressionInfoTreeObjectParser>(),
                        parser, SystemTags);
                    value.TreeObjects = ei;
                    break;
            }
        }

        /// <summary>
        /// Gets the list of tags handled by this parser.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return ExpressionInfoTreeObjects;
                yield return ExpressionInfoExpInfo;
                // EndTag is included so the object's end marker counts as handled, as in the other
                // specific parsers.
                yield return (int)TagName.End;
            }
        }
    }
}

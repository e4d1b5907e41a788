/*
 * Reads the four integer fields of one ExpressionInfoTreeObject from tagged data, where each tag
 * name picks which index field the next Int32 fills. The values are indexes into the TreeObjects
 * and TreeTokens arrays. ExpressionInfo.CreateExpressionTree later links them into nodes, treating
 * a negative parent or child index as no link and a TokenIndex from -5 to -2 as an operator.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Expression Info Parser
    /// </summary>
    [Export(typeof(ExpressionInfoTreeObjectParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ExpressionInfoTreeObjectParser : SpecificObjectParser<ExpressionInfoTreeObject>
    {
        // Tags.
        private const int TreeElementParent = 0;
        /// <summary>
        /// These numbers are compared against parser.Name, so changing one changes which tag fills
        /// which field.
        /// </summary>
        private const int TreeElementLeft = 1;
        private const int TreeElementRight = 2;
        private const int TreeElementTokenIndex = 3;
        
        /// <summary>
        /// Handle Tag Core
        /// </summary>
        /// <param name="parser"><see cref="ITagParser"/>.</param>
        /// <param name="value"><see cref="ExpressionInfoTreeObject"/>.</param>
        protected override void HandleTagCore(ITagParser parser, ExpressionInfoTreeObject value)
        {
            // A tag with no case here, such as End, passes through without touching value.
            switch (parser.Name)
            {
                case TreeElementParent:
                    value.ParentIndex = parser.GetInt32();
                    break;
                case TreeElementLeft:
                    value.LeftChildIndex = parser.GetInt32();
                    break;
                case TreeElementRight:
                    value.RightChildIndex = parser.GetInt32();
                    break;
                case TreeElementTokenIndex:
                    value.TokenIndex = parser.GetInt32();
                    break;
            }
        }

        /// <summary>
        /// Handled Tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return TreeElementParent;
                yield return TreeElementLeft;
                yield return TreeElementRight;
                yield return TreeElementTokenIndex;
                yield return (int)TagName.End;
            }
        }
    }
}

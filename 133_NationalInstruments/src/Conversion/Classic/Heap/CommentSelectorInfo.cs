/*
 * Holds a selector condition read from heap tags: the raw condition text and an ExpressionInfo
 * object. ExpressionRoot is a tree built from that ExpressionInfo by CreateExpressionTree. It is
 * rebuilt each time the info is assigned and once more when binary parsing finishes, and the
 * debugger display shows it.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Diagnostics;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// [ClassicSource("//labview/branches/2012/dev/source/diagenv/NodeAppearance.cpp", Symbol="CommentSelectorInfo")]
    /// </summary>
    [DebuggerDisplay("Expression: {" + nameof(ExpressionRoot) + "}")]
    public class CommentSelectorInfo : BasicObject
    {
        /// <summary>
        /// Heap class number handed to PropertyContextHeapClass so the ActiveDiagram tag is read as
        /// an ExpressionInfo.
        /// </summary>
        private const int ExpressionInfoHeapClass = 914;
        private ExpressionInfo _expressionInfo;

        internal ExpressionNode ExpressionRoot { get; set; }

        /// <summary>
        /// Self-description: "Raw Condition".
        /// </summary>
        [HeapTagName(HeapTagName.RawCondition)]
        [TagDataType(TagDataType.String)]
        public string SelectorInfoTag { get; set; }

        /// <summary>
        /// Gets or sets instance of Expression Info.
        /// </summary>
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.ScopedObject)]
        [PropertyContextHeapClass(ExpressionInfoHeapClass, typeof(ExpressionInfo))]
        public ExpressionInfo SelectorInfoExpressionInfo
        {
            get
            {
                return _expressionInfo;
            }

            set
            {
                _expressionInfo = value;
                ExpressionRoot = _expressionInfo.CreateExpressionTree();
            }
        }

        internal override void OnBinaryParsingFinished()
        {
            // Rebuilding here makes ExpressionRoot match the ExpressionInfo as it stands after
            // parsing ends.
            this.ExpressionRoot = this.SelectorInfoExpressionInfo.CreateExpressionTree();
        }
    }
}

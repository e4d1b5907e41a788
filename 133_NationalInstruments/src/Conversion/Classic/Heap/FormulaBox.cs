#region Using Directives

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;
using System.Drawing;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Representation of an In-Diagram Script Node in LabVIEW
    /// </summary>
    [ClassID(ClassID.FormulaBox)]
    public class FormulaBox : Node
    {
        /// <summary>
        /// Gets or sets the line numbers text the script node.
        /// </summary>
        [HeapTagName(HeapTagName.LineNumbers)]
        [TagDataType(TagDataType.Text)]
        [PropertyContextHeapClass((int)BasicObjectPropertyType.Value, typeof(Text))]
        public Text? LineNumbersText
        {
            // Null when the heap has no line-numbers text.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the text formula the script node.
        /// </summary>
        [HeapTagName(HeapTagName.Formula)]
        [TagDataType(TagDataType.Text)]
        [PropertyContextHeapClass((int)BasicObjectPropertyType.Value, typeof(Text))]
        public Text? Formula
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the container bounds of the script node.
        /// </summary>
        [HeapTagName(HeapTagName.ContainerBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle ContRect
        {
            // Bounds of the text area inside the node, kept apart from the node's own Bounds.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the error offset of the script node.
        /// </summary>
        [HeapTagName(HeapTagName.ErrOfst)]
        [TagDataType(TagDataType.Int16)]
        public short ErrOfst
        {
            // Reported together with ErrCode.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the error code of the script node.
        /// </summary>
        [HeapTagName(HeapTagName.ErrCode)]
        [TagDataType(TagDataType.Int16)]
        public short ErrCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the foreground color of the script node text.
        /// </summary>
        [HeapTagName(HeapTagName.ForeColor)]
        [TagDataType(TagDataType.DColor)]
        public Color ForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the background color of the script node text.
        /// </summary>
        [HeapTagName(HeapTagName.BackColor)]
        [TagDataType(TagDataType.DColor)]
        public Color BgColor
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a value indicating whether this node should be converted to a Matlab Script Node.
        /// </summary>
        public virtual bool ConvertToMScriptNode
        {
            // A formula box never becomes a MATLAB script node; a subclass has to override this to
            // ask for that.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the list of FormulaBoxLines.
        /// </summary>
        [HeapTagName(HeapTagName.FBoxLineList)]
        [TagDataType(TagDataType.List)]
        public List<FormulaBoxLine> LineNums { get; } = new List<FormulaBoxLine>();
    }
}

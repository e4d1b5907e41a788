#region Using directives

using NationalInstruments.UI.Internal;

using System.Drawing;
using System.Diagnostics;

#endregion
namespace NationalInstruments.UI
{
    /// <summary>
    /// Specifies the alignment arguments for an item.
    /// </summary>
    [DebuggerDisplay("\\{ContextBounds={ContextBounds}}")]
    public class AlignmentArgs
    {
        private Rectangle m_contextBounds;
        private PointF m_referencePoint;
        private SizeF m_itemSize;
        private float m_xOffset;
        private float m_yOffset;

        /// <summary>
        /// Initializes a new instance of AlignmentArgs class.
        /// </summary>
        /// <param name="contextBounds">The bounds of the context of the item.</param>
        /// <param name="referencePoint">The reference point for the item.</param>
        /// <param name="itemSize">The size of the item.</param>
        /// <param name="xOffset">The X offset applied to improve the visual alignment.</param>
        /// <param name="yOffset">The Y offset applied to improve the visual alignment.</param>
        public AlignmentArgs(Rectangle contextBounds, PointF referencePoint, SizeF itemSize, float xOffset, float yOffset)
        {
            // Zero width or height is allowed and only negative sizes are rejected, so an empty
            // context such as 0 by 0 is valid.
            if (contextBounds.Width < 0 || contextBounds.Height < 0)
            {
                throw ExceptionBuilder.RectangleOutOfRange("contextBounds");
            }

            // Same rule for the item: a 0 by 0 size passes, a width of -1 throws.
            if (itemSize.Width < 0 || itemSize.Height < 0)
            {
                throw ExceptionBuilder.SizeOutOfRange("itemSize");
            }

            // The reference point and offsets are not range-checked; negative offsets are allowed.
            m_contextBounds = contextBounds;
            m_referencePoint = referencePoint;
            m_itemSize = itemSize;
            m_xOffset = xOffset;
            m_yOffset = yOffset;
        }

        /// <summary>
        /// Gets the context bounds of the item.
        /// </summary>
        public Rectangle ContextBounds
        {
            get { return m_contextBounds; }
        }

        /// <summary>
        /// Gets the reference point of the item.
        /// </summary>
        public PointF ReferencePoint
        {
            get { return m_referencePoint; }
        }

        /// <summary>
        /// Gets the size of the item.
        /// </summary>
        public SizeF ItemSize
        {
            get { return m_itemSize; }
        }

        /// <summary>
        /// Gets the x offset in pixels that was applied to improve visual alignment.
        /// </summary>
        public float XOffset
        {
            get { return m_xOffset; }
        }

        /// <summary>
        /// Gets the y offset in pixels that was applied to improve visual alignment.
        /// </summary>
        public float YOffset
        {
            get { return m_yOffset; }
        }
    }
}

using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Places a control's parts (its label, its caption) relative to the control.
    /// </summary>
    public static class PartHelpers
    {
        /// <summary>
        /// Gets where a part of the given size stands, relative to its owner's top left corner, for an alignment: beside
        /// the side the alignment names first, at the position along that side it names second; inside, at the owner's
        /// top left corner.
        /// </summary>
        /// <param name="ownerBounds">The owner's bounds.</param>
        /// <param name="partSize">The part's size.</param>
        /// <param name="alignment">Where the part stands.</param>
        /// <returns>The part's top left corner, relative to the owner's.</returns>
        public static SMPoint DeterminePartOffset(this SMRect ownerBounds, SMSize partSize, PartAlignment alignment)
        {
            float width = ownerBounds.Width, height = ownerBounds.Height;
            switch (alignment)
            {
                case PartAlignment.TopLeft:
                    return new SMPoint(0f, -partSize.Height);
                case PartAlignment.TopCenter:
                    return new SMPoint((width - partSize.Width) / 2, -partSize.Height);
                case PartAlignment.TopRight:
                    return new SMPoint(width - partSize.Width, -partSize.Height);
                case PartAlignment.BottomLeft:
                    return new SMPoint(0f, height);
                case PartAlignment.BottomCenter:
                    return new SMPoint((width - partSize.Width) / 2, height);
                case PartAlignment.BottomRight:
                    return new SMPoint(width - partSize.Width, height);
                case PartAlignment.LeftTop:
                    return new SMPoint(-partSize.Width, 0f);
                case PartAlignment.LeftCenter:
                    return new SMPoint(-partSize.Width, (height - partSize.Height) / 2);
                case PartAlignment.LeftBottom:
                    return new SMPoint(-partSize.Width, height - partSize.Height);
                case PartAlignment.RightTop:
                    return new SMPoint(width, 0f);
                case PartAlignment.RightCenter:
                    return new SMPoint(width, (height - partSize.Height) / 2);
                case PartAlignment.RightBottom:
                    return new SMPoint(width, height - partSize.Height);
                default:
                    return new SMPoint(0f, 0f);
            }
        }
    }
}

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// The alignment marker type is inserted in the heap blocks to pad the blocks so they
    /// are aligned properly.
    /// </summary>
    public class AlignmentMarkerType : BaseType
    {
        /// <summary>
        /// Padding alignment for heap blocks; stored without checking range or sign.
        /// </summary>
        private int alignment;

        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        /// <value>
        /// The alignment.
        /// </value>
        public int Alignment
        {
            get
            {
                return this.alignment;
            }

            set
            {
                this.alignment = value;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Visitors see the marker as its own type so padding can be emitted separately from
            // real data.
            visitor.VisitAlignmentMarkerType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitAlignmentMarkerType(this);
        }
    }
}
#pragma warning restore 618

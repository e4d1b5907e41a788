using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// The element type of DigitalWaveformType: a cluster of a timings array and a two-dimensional state array.
    /// </summary>
    public class DigitalTableType : MeasureDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalTableType"/> class.
        /// </summary>
        public DigitalTableType()
        {
            // The element is a cluster of two arrays whose order is fixed: timings first, states
            // second.
            var elementType = new ClusterType();

            // The timings array has one dimension entry and holds UInt32 elements.
            var timingsArray = new ArrayType()
            {
                ElementType = new UInt32Type(),
                Dimensions = { -1 },
            };
            elementType.Elements.Add(timingsArray);

            // The state array has two dimension entries and holds UInt8 elements.
            var stateArray = new ArrayType()
            {
                ElementType = new UInt8Type(),
                Dimensions = { -1, -1 },
            };
            elementType.Elements.Add(stateArray);

            // ElementType is assigned only after both arrays are added, so it is never seen
            // half-built.
            this.ElementType = elementType;
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see the digital table rather than the
            // MeasureDataType base.
            visitor.VisitDigitalTableType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitDigitalTableType(this);
        }
    }
}

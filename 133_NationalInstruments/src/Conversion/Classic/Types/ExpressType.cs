using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of a MeasElmType
    /// This is used to store measurement tasks in the UDC subdiag of the LabVIEW event window
    /// </summary>
    public class ExpressType : MeasureDataType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressType"/> class.
        /// </summary>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/TDMeasureData.cpp#4", Symbol = "TDExpressDynamicImp::MakeContainedType")]
        public ExpressType()
        {
            // The element is an array with one dimension entry whose items are double-precision
            // analog waveforms.
            var elementType = new ArrayType
            {
                ElementType = new AnalogWaveformType<DoubleType>(),
                Dimensions = { -1 },
            };

            // ElementType is set once here, and subclasses can only replace it through the
            // protected setter.
            this.ElementType = elementType;
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see ExpressType rather than the MeasureDataType
            // base.
            visitor.VisitExpressType(this);
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitExpressType(this);
        }
    }
}

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Class DigitalWaveformType
    /// </summary>
    public class DigitalWaveformType : WaveformType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalWaveformType"/> class.
        /// </summary>
        public DigitalWaveformType() : base(new DigitalTableType())
        {
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see the digital form. Otherwise it would see the
            // WaveformType base, which is built around a DigitalTableType element.
            visitor.VisitDigitalWaveformType(this);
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
            return visitor.VisitDigitalWaveformType(this);
        }
    }
}

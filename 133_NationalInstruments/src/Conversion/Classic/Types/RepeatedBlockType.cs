using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Repeated Block
    /// </summary>
    public class RepeatedBlockType : BlockContainerType
    {
        private uint blockCount;

        /// <summary>
        /// initialize a new instance of class RepeatedBlockType.
        /// </summary>
        public RepeatedBlockType()
        {
        }

        /// <summary>
        /// How many times to repeat this block.
        /// </summary>
        public uint BlockCount
        {
            // A count of zero is stored as given; nothing here rejects it.
            get { return blockCount; }
            set { blockCount = value; }
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Repeated blocks dispatch to their own callback, not to the block container callback.
            visitor.VisitRepeatedBlockType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's repeated-block result.
            return visitor.VisitRepeatedBlockType(this);
        }
    }
}

using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Defines the modes the compound arithmetic node can be in, i.e. what math operation it should perform.
    /// </summary>
    public enum CompoundArithmeticNodeMode
    {
        /// <summary>
        /// The compound arithmetic node will perform addition.
        /// </summary>
        Add,

        /// <summary>
        /// The compound arithmetic node will perform multiplication.
        /// </summary>
        Multiply,
        
        /// <summary>
        /// The compound arithmetic node will perform logical and.
        /// </summary>
        And,
        
        /// <summary>
        /// The compound arithmetic node will perform logical or.
        /// </summary>
        Or,
        
        /// <summary>
        /// The compound arithmetic node will perform logical xor.
        /// </summary>
        Xor
    }
}

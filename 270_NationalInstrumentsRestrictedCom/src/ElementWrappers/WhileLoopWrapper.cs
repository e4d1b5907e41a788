using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    #region WhileLoopWrapper

    /// <summary>
    /// Represents a element wrapper of while loop.
    /// </summary>
    public class WhileLoopWrapper : LoopWrapper
    {
        #region Properties

        /// <summary>
        /// The specific while loop element represented by this element wrapper.
        /// </summary>
        public WhileLoop SpecificWhileLoop
        {
            // Content is always a WhileLoop because the constructor only accepts one. The
            // condition and iteration are registered by the LoopWrapper constructor.
            get { return (WhileLoop)Content; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="whileLoop">The element to be wrapped by this element wrapper.</param>
        /// <param name="ownerWrapper">The owner of this element wrapper.</param>
        public WhileLoopWrapper(WhileLoop whileLoop, ContentWrapper ownerWrapper)
            : base(whileLoop, ownerWrapper)
        {
        }

        #endregion
    }

    #endregion
}

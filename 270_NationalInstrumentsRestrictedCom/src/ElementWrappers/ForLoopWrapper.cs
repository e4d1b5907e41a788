using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    #region ForLoopWrapper

    /// <summary>
    /// Represents a element wrapper of for loop.
    /// </summary>
    public class ForLoopWrapper : LoopWrapper
    {
        #region Properties

        /// <summary>
        /// The specific for loop element represented by this element wrapper.
        /// </summary>
        public ForLoop SpecificForLoop
        {
            // Content is always a ForLoop because the constructor only accepts one.
            get { return (ForLoop)Content; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="forLoop">The element to be wrapped by this element wrapper.</param>
        /// <param name="ownerWrapper">The owner of this element wrapper.</param>
        public ForLoopWrapper(ForLoop forLoop, ContentWrapper ownerWrapper)
            : base(forLoop, ownerWrapper)
        {
            // The count is registered after the base constructor has already registered the
            // condition, if any, and the iteration.
            BuiltInElementsContents.Add(SpecificForLoop.LoopMax);
        }

        #endregion
    }

    #endregion
}

using NationalInstruments.Conversion.Classic.Converters;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents Build Conditional Disable DCO structure attached to the wire in the block diagram.
    /// </summary>
    [ClassID(ClassID.ConditionalFeedbackDCO)]
    public class ConditionalFeedbackDCO : BlockDiagramController
    {
        /// <summary>
        /// Nothing to do after traversal for this controller, so the base post-traversal step is
        /// replaced by a completed task.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return Task.CompletedTask;
        }
    }
}

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Container for the <see cref="TransactionLogger"/>.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Foundation.Preserve(AllMembers = true)]
    public class TransactionLoggerContainer
    {
        /// <summary>
        /// Gets or sets the importable logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        [Import(AllowRecomposition = true)]
        public TransactionLogger Logger { get; set; }
    }
}

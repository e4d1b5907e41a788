using NationalInstruments.DataComms;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.DataComms.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// The TcpWriteViewModel.
    /// </summary>
    public sealed class TcpWriteViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TcpWriteViewModel"/> class.
        /// </summary>
        ///
        /// <param name="element">
        /// The model element producing this view model.
        /// </param>
        public TcpWriteViewModel(TcpWrite element) : base(element)
        {
        }

        /// <summary>
        /// Gets the URI of the foreground for this reference.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(DataCommsResource), "Resources/Diagram/NetworkingNodes/TcpWrite");
    }
}

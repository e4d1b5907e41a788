/*
 * Supplies the foreground icon for a TCP binary write node and leaves the rest of its diagram look
 * to NodeViewModel.
 */
using NationalInstruments.DataComms;
using NationalInstruments.SourceModel;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Core;
using System.Windows.Controls;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    internal sealed class TcpWriteBinaryViewModel : NodeViewModel
    {
        public TcpWriteBinaryViewModel(TcpWriteBinary element) : base(element)
        { }

        /// <summary>
        /// Each read creates a fresh ResourceUri instead of keeping one in a field.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(DataCommsResource), "Resources/Diagram/NetworkingNodes/TcpWriteBinary");
            }
        }
    }
}

/*
 * Gives the TCP Create Listener diagram node a view model whose only addition to NodeViewModel is
 * the icon resource drawn in the node's foreground.
 */
using System;
using System.ComponentModel.Composition;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.DataComms;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// Create view model class for TCP Create Listener
    /// </summary>
    internal sealed class TcpCreateListenerViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TcpCreateListenerViewModel(TcpCreateListener element)
            : base(element)
        {
        }

        /// <summary>
        /// Foreground Uri property
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The type argument anchors the path; this icon sits under
                // Resources/Diagram/NetworkingNodes with the UDP icons, not under
                // VI/Design/Resources like the shared-variable views.
                return new ResourceUri(typeof(DataCommsResource), @"Resources/Diagram/NetworkingNodes/TcpCreateListener");
            }
        }
    }
}

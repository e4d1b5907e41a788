using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using ViDesign = NationalInstruments.VI.Design;

namespace NationalInstruments.VI.Design
{
    ///<summary>
    /// ViewModel for the DisableTunnel.
    ///</summary>
    public class DisableTunnelViewModel : StackedStructureTunnelViewModel
    {
        /// <summary>
        /// Creates an instance of DisableTunnelViewModel for the given DisableTunnel
        /// </summary>
        /// <param name="element">Model of element for which this view model is being created</param>
        public DisableTunnelViewModel(DisableTunnel element) : base(element)
        {
            // Registers for change notifications from every primary inner terminal, so edits on
            // the inside of the tunnel reach this view model.
            foreach (BorderNodeTerminal borderNodeTerminal in Tunnel.PrimaryInnerTerminals)
                NotificationManager.AddObserver(borderNodeTerminal, this);
            // The outer terminal is observed as well, so changes on either side of the tunnel are
            // reported.
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);

        }

        /// <summary>
        /// Gets the model for this view model
        /// </summary>
        public DisableTunnel DisableTunnel
        {
            // The cast holds because the only constructor takes a DisableTunnel.
            get { return (DisableTunnel)Element; }
        }
    }
}

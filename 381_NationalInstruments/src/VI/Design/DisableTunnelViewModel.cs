using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls;
using NationalInstruments.Composition;
using MethodCallViewModel = NationalInstruments.Design.MethodCallViewModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel class for Disable Structures' Element border nodes.
    /// </summary>
    public class DisableTunnelViewModel : StackedStructureTunnelViewModel
    {
        /// <summary>
        /// Constructs a <see cref="DisableTunnelViewModel"/> from a <see cref="DisableTunnel"/>
        /// </summary>
        /// <param name="element"><see cref="DisableTunnel"/> to back the <see cref="DisableTunnelViewModel"/>.</param>
        public DisableTunnelViewModel(DisableTunnel element) : base(element)
        {
            // The view-model observes every primary inner terminal and the outer terminal, so it
            // receives their change notifications.
            foreach (BorderNodeTerminal primary in Tunnel.PrimaryInnerTerminals)
                NotificationManager.AddObserver(primary, this);
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
        }

        /// <summary>
        /// Gets the DisableTunnel model
        /// </summary>
        public DisableTunnel DisableTunnel => (DisableTunnel)Element;
    }
}

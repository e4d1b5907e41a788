/*
 * View model for a tunnel on an event structure. At construction it subscribes to the tunnel's
 * terminals. On each render it layers the base background under a tunnel image, which is chosen by
 * whether the inputs are satisfied and whether an unwired tunnel takes a default.
 */
using System.Collections.Generic;
using System.Windows;

using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Knots;
using NationalInstruments.VI.SourceModel.IORegistry;
using NationalInstruments.SourceModel.IORegistry;

namespace NationalInstruments.VI.Design
{
    public class EventTunnelViewModel : StackedStructureTunnelViewModel
    {
        #region Construction

        /// <summary>
        /// Registers this view model as an observer of every primary inner terminal and of the
        /// outer terminal, so changes on any of them reach it through the notification manager.
        /// </summary>
        public EventTunnelViewModel(EventTunnel element) : base(element)
        {
            foreach (BorderNodeTerminal terminal in this.Tunnel.PrimaryInnerTerminals)
            {
                this.NotificationManager.AddObserver(terminal, this);
            }

            this.NotificationManager.AddObserver(this.Tunnel.PrimaryOuterTerminal, this);
        }
        #endregion
        public EventTunnel EventTunnel
        {
            // The cast holds for the element handed to the constructor, which accepts only an
            // EventTunnel.
            get { return (EventTunnel)this.Element; }
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The background is yielded first, so the tunnel image is drawn over it.
                yield return this.BackgroundImageData;

                ResourceUri uri;
                // The order of the checks matters. The filled image needs both flags, so it is
                // tested before the plain InputsNotSatisfied case, which would otherwise match
                // first and give the empty image.
                if (this.InputsNotSatisfied && this.DefaultIfUnwired)
                {
                    uri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/StructureTerminals/FilledBlockTunnel");
                }
                else if (this.InputsNotSatisfied)
                {
                    uri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/StructureTerminals/EmptyBlockTunnel");
                }
                else
                {
                    uri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/Tunnel");
                }

                // The chosen image is stretched to the tunnel's bounds, with slicing of 4 on every
                // side and the view model's mask brush.
                ViewModelImageData tunnel = new ViewModelImageData(this)
                {
                    ImageUri = uri,
                    Slicing = (Thickness)new SMThickness(4),
                    MaskBrush = this.MaskBrush,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };

                yield return tunnel;
            }
        }
    }
}

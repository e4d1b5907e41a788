using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This icon service gets the appropriate icon for an AE based on its content.
    /// </summary>
    public class ConnectorDirectionIconService : SystemDiagramIconService
    {
        /// <inheritdoc/>
        public override bool HasCustomIcon(ISystemModelContent content)
        {
            // Content with no direction value, or the Unknown direction, keeps the default icon.
            return content.CheckValue<ConnectorDirection>(Symbols.ConnectorDirection, dir => dir != ConnectorDirection.Unknown);
        }

        /// <inheritdoc/>
        public override PlatformImage GetPartsViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
        {
            return GetCustomIcon(content, preferredMaskBrush);
        }

        /// <inheritdoc/>
        public override PlatformImage GetTableViewIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
        {
            return GetCustomIcon(content, preferredMaskBrush);
        }

        /// <summary>
        /// Gets the custom icon associated with the given AE.
        /// </summary>
        private static PlatformImage GetCustomIcon(ISystemModelContent content, PlatformBrush preferredMaskBrush)
        {
            // If the value is absent, direction keeps the enum default, and the check below relies
            // on that being Unknown.
            content.TryGetValue<ConnectorDirection>(Symbols.ConnectorDirection, out var direction);

            if (direction == ConnectorDirection.Unknown)
                return null;

            // Only Downstream gets the downstream icon, so any new direction value would show as
            // upstream.
            if (direction != ConnectorDirection.Downstream)
            {
                // Any direction other than downstream gets the upstream icon
                return SystemDiagramConnectorImages.GetMaskedUpstreamConnectorSmall(preferredMaskBrush).Value;
            }
            
            return SystemDiagramConnectorImages.GetMaskedDownstreamConnectorSmall(preferredMaskBrush).Value;
        }
    }
}

using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This class is used to get and set the ExecuteVi ConnectorPane height and width.
    /// </summary>
    public static class ConnectorPaneInfoAttributeHelper
    {
        /// <summary>
        /// The height and width attributes are keyed by the FunctionBuilderExtensions names, so
        /// they are shared with any code using those names.
        /// </summary>
        private static readonly AttributeDescriptor _connectorPaneHeightAttribute =
            new AttributeDescriptor(FunctionBuilderExtensions.ConnectorPaneHeightAttributeName, true);

        private static readonly AttributeDescriptor _connectorPaneWidthAttribute =
            new AttributeDescriptor(FunctionBuilderExtensions.ConnectorPaneWidthAttributeName, true);

        /// <summary>
        /// Returns the height of the ConnectorPane if set. Otherwise returns a default height of 40.
        /// </summary>
        /// <param name="root">The root to read the attribute from.</param>
        /// <returns>Connector pane height.</returns>
        public static int GetConnectorPaneHeight(this DfirRoot root)
        {
            if (root.HasNamedBaseAttributeToken(_connectorPaneHeightAttribute))
            {
                // A value is read only when the token exists; otherwise 40 is used and nothing is
                // created on the root.
                return root.GetNamedAttributeToken<int>(_connectorPaneHeightAttribute).GetAttribute(root);
            }
            return 40;
        }

        /// <summary>
        /// Returns the width of the ConnectorPane if set. Otherwise returns a default width of 40.
        /// </summary>
        /// <param name="root">The root to read the attribute from.</param>
        /// <returns>Connector pane width.</returns>
        public static int GetConnectorPaneWidth(this DfirRoot root)
        {
            if (root.HasNamedBaseAttributeToken(_connectorPaneWidthAttribute))
            {
                return root.GetNamedAttributeToken<int>(_connectorPaneWidthAttribute).GetAttribute(root);
            }
            return 40;
        }

        /// <summary>
        /// Sets the connector pane's height and width.
        /// </summary>
        /// <param name="root">The root to set the attribute on.</param>
        /// <param name="height">The height of the ConnectorPane.</param>
        /// <param name="width">The width of the ConnectorPane.</param>
        public static void SetConnectorPaneInfo(this DfirRoot root, int height, int width)
        {
            // Both tokens are created on first set, so afterwards both getters return stored
            // values instead of 40.
            var heightAttribute = root.GetOrCreateNamedAttributeToken<int>(_connectorPaneHeightAttribute);
            var widthAttribute = root.GetOrCreateNamedAttributeToken<int>(_connectorPaneWidthAttribute);
            root.SetAttribute(heightAttribute, height);
            root.SetAttribute(widthAttribute, width);
        }
    }
}

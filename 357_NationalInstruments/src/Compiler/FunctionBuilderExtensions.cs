namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The connector pane size a function type carries (the height and width of the pane its terminals are laid out on
    /// where the function is called by reference), as attributes of the function type.
    /// </summary>
    public static class FunctionBuilderExtensions
    {
        /// <summary>The attribute holding the connector pane's height.</summary>
        public const string ConnectorPaneHeightAttributeName = "ConnectorPaneHeight";

        /// <summary>The attribute holding the connector pane's width.</summary>
        public const string ConnectorPaneWidthAttributeName = "ConnectorPaneWidth";

        /// <summary>The size of a connector pane no function type gives.</summary>
        public const int DefaultConnectorPaneSize = 40;

        /// <summary>Gives the function built the connector pane size <paramref name="height"/> by <paramref name="width"/>.</summary>
        /// <param name="functionBuilder">The function builder.</param>
        /// <param name="height">The connector pane's height.</param>
        /// <param name="width">The connector pane's width.</param>
        public static void SetConnectorPaneHeightAndWidth(this NIFunctionBuilder functionBuilder, int height, int width)
        {
            functionBuilder.AddAttribute(ConnectorPaneHeightAttributeName, height, true);
            functionBuilder.AddAttribute(ConnectorPaneWidthAttributeName, width, true);
        }

        /// <summary>Gets the connector pane height of a function type (<see cref="DefaultConnectorPaneSize"/> when it gives none).</summary>
        /// <param name="functionType">The function type.</param>
        /// <returns>The height.</returns>
        public static int GetConnectorPaneHeight(this ValriTor functionType)
        {
            return GetSize(functionType, ConnectorPaneHeightAttributeName);
        }

        /// <summary>Gets the connector pane width of a function type (<see cref="DefaultConnectorPaneSize"/> when it gives none).</summary>
        /// <param name="functionType">The function type.</param>
        /// <returns>The width.</returns>
        public static int GetConnectorPaneWidth(this ValriTor functionType)
        {
            return GetSize(functionType, ConnectorPaneWidthAttributeName);
        }

        private static int GetSize(ValriTor functionType, string attributeName)
        {
            return !functionType.IsUnset() && functionType.TryGetAttributeValue(attributeName)?.Value is int size
                ? size
                : DefaultConnectorPaneSize;
        }
    }
}

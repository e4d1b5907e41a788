namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Data used to layout the targets.
    /// </summary>
    internal sealed class LayoutableData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        private LayoutableData(float topOffset, float parentWidth, float hardwareHeight, float hardwareWidth, float accessoryExtraWidth)
        {
            // Instances come only from the two factories; each leaves unused fields at zero.
            TopOffset = topOffset;
            ParentWidth = parentWidth;
            HardwareHeight = hardwareHeight;
            HardwareWidth = hardwareWidth;
            AccessoryExtraWidth = accessoryExtraWidth;
        }

        /// <summary>
        /// Creates the data container for hardware layouting.
        /// </summary>
        /// <param name="topOffset">Vertical offset where element layouting starts.</param>
        /// <param name="parentWidth">Width of the parent.</param>
        public static LayoutableData CreateHardwareLayoutData(float topOffset, float parentWidth, float accessoryExtraWidth)
        {
            // Hardware layout carries a vertical start and parent width; hardware height and width
            // stay 0.
            return new LayoutableData(topOffset, parentWidth, 0, 0, accessoryExtraWidth);
        }

        /// <summary>
        /// Creates the data container for system hardware diagram layouting.
        /// </summary>
        /// <param name="parentWidth">Width of the parent.</param>
        /// <param name="hardwareHeight">Height of the hardware.</param>
        /// <param name="hardwareWidth">Width of the hardware.</param>
        public static LayoutableData CreateDiagramLayoutData(float parentWidth, float hardwareHeight, float hardwareWidth)
        {
            // Diagram layout starts at top 0 and carries the owning hardware's running height and
            // width, with no accessory extra width.
            return new LayoutableData(0, parentWidth, hardwareHeight, hardwareWidth, 0);
        }

        /// <summary>
        /// Vertical offset where element layouting starts.
        /// </summary>
        public float TopOffset { get; }

        /// <summary>
        /// Width of the parent.
        /// </summary>
        public float ParentWidth { get; }

        /// <summary>
        /// Width of the hardware.
        /// </summary>
        public float HardwareWidth { get; }

        /// <summary>
        /// Height of the hardware.
        /// </summary>
        public float HardwareHeight { get; }

        /// <summary>
        /// Extra horizontal space for accessories.
        /// </summary>
        public float AccessoryExtraWidth { get; }
    }
}

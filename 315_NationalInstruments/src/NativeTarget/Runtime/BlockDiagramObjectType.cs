namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Block diagram object type.
    /// </summary>
    public enum BlockDiagramObjectType
    {
        /// <summary>
        /// Block diagram object is an execute point.
        /// </summary>
        Node,

        /// <summary>
        /// Block diagram object is a signal.
        /// </summary>
        Signal,

        /// <summary>
        /// The block diagram object type is unknown.
        /// </summary>
        Unknown,
    }
}

namespace NationalInstruments.X3.Model.Wiring
{
    /// <summary>
    /// Enumerates the various wrapping formats that wire pair factories can support.
    /// By convention all wrapping formats exist within nested nodes on the block diagram,
    /// such as flat case structures or loop structures.
    /// </summary>
    public enum WrapperKind
    {
        /// <summary>
        /// Inserts a placeholder node around the whole wire pair. The placeholder is fixed in
        /// size and once created cannot be further edited. Example of a normal node is predefined configurable methodcall block.
        /// </summary>
        Node = 0,

        /// <summary>
        /// Inserts a special insert node around the whole wire pair. An inserted sequence node can grow in size
        /// as new wires are inserted into it. Example - InputParamsBlock
        /// </summary>
        SequenceNode = 1
    }
}

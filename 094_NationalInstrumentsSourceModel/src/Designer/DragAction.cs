namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Modes in which a tool may be activated.
    /// </summary>
    public enum DragAction
    {
        /// <summary>
        /// The tool currently does not have a specific drag action.
        /// </summary>
        None,

        /// <summary>
        /// An existing element was picked up on the diagram and is being moved.
        /// </summary>
        Movement,

        /// <summary>
        /// An element was picked up from the toolbox.
        /// </summary>
        Placement,
    }
}

namespace NationalInstruments.LabVIEW.DFIR
{
	/// <include file="DocExamples.xml" path="DocExample/Enum[@name='DirectionException']/*"/>
    public enum Direction
    {
        /// <summary>
        /// Indicates that the direction of the terminal has not been determined or is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Gets a value indicating that the terminal direction Analysis failed.
        /// </summary>
        Conflict,

        /// <summary>
        /// Gets a value indicating that the terminal has no direction. Used for wire branch terminals.
        /// </summary>
        NoDirection,

        /// <summary>
        /// Gets a value indicating that the terminal data flows into the node.
        /// </summary>
        Input,

        /// <summary>
        /// Gets a value indicating that the terminal data flows out of the node.
        /// </summary>
        Output,
    } 
}

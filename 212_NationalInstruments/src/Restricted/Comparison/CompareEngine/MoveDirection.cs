namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// Which way an element moved in the z order between the source and the target.
    /// </summary>
    public enum MoveDirection
    {
        /// <summary>The element moved behind others.</summary>
        Backward,

        /// <summary>The element moved in front of others.</summary>
        Forward
    }
}

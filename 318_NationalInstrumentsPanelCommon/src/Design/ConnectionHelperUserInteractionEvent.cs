namespace NationalInstruments.PanelCommon.Design
{
    // Written new (part 351 holds a later copy in NationalInstruments.VI.Design): the events HtmlVisualViewModel tells the
    // page of through its connection helper; the page reads their lower-case names.

    /// <summary>
    /// The point of a user's interactive operation (a move, a resize...) that the page is told of.
    /// </summary>
    public enum ConnectionHelperUserInteractionEvent
    {
        /// <summary>The operation started.</summary>
        Start,

        /// <summary>The operation ended.</summary>
        End,

        /// <summary>An atomic action completed (third, as in 351's copy of this enum).</summary>
        AtomicActionComplete,
    }
}

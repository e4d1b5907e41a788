namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The tooltip property produced from a sampling probe sample.
    /// </summary>
    internal enum SamplingProbeSampleToTooltipPropertyType
    {
        /// <summary>The tooltip content</summary>
        Content,
        /// <summary>The horizontal offset of the tooltip</summary>
        HorizontalOffset,
        /// <summary>The vertical offset of the tooltip</summary>
        VerticalOffset
    }
}

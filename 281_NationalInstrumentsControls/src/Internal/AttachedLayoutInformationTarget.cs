namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The values of <see cref="Primitives.RelativeScalePanel.AttachedLayoutInformationTarget"/> that a scale presenter
    /// gives its two nested scale panels.
    /// </summary>
    internal static class AttachedLayoutInformationTarget
    {
        /// <summary>The inner (child) panel: it takes its layout information from no ancestor.</summary>
        public const int Child = 0;

        /// <summary>The outer (parent) panel: it takes its layout information from its first ancestor.</summary>
        public const int Parent = 1;
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The static binding keywords with which a definition opts out of the project's default services (written new:
    /// the definition factories name them; the default copy-paste and drag-drop envoy service factories are excluded
    /// by them, as this assembly's MEF cache records).
    /// </summary>
    public static class ProjectAccessLevels
    {
        /// <summary>The definition's envoys get no default drag-and-drop support in the project.</summary>
        public const string ProjectDefaultDragDropServiceOptOut = nameof(ProjectDefaultDragDropServiceOptOut);

        /// <summary>The definition's envoys get no default copy-and-paste support in the project.</summary>
        public const string ProjectDefaultCopyPasteServiceOptOut = nameof(ProjectDefaultCopyPasteServiceOptOut);
    }
}

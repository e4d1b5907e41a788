using System;

namespace NationalInstruments.SoftFrontPanel.Launcher
{
    /// <summary>
    /// Provides identifiers for recognized pages in SystemDesigner.
    /// </summary>
    public static class SystemDesignPageIdentifiers
    {
        /// <summary>
        /// Identifier for the SoftFrontPanels page.
        /// </summary>
        public const string SoftFrontPanelsStringId = "{B9636140-1776-42FD-8D41-0A14B619073E}";

        /// <summary>
        /// Identifier for the SoftFrontPanels page.
        /// </summary>
        public static readonly Guid SoftFrontPanelsId = new Guid(SoftFrontPanelsStringId);
    }
}

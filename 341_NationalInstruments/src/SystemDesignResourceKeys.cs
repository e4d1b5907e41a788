using System;
using System.Windows;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments
{
    /// <summary>
    /// Provides the resource keys for styles used by the system design editor.
    /// </summary>
    public static class SystemDesignResourceKeys
    {
        /// <summary>
        /// Each key is built lazily on first access, so no ComponentResourceKey is created until a
        /// style is requested. The first two keys share ContextPopupGroupBoxFactory as their owning
        /// type and differ only by the string id.
        /// </summary>
        private static readonly Lazy<ComponentResourceKey> _contextPopupGroupBoxStyle =
            new Lazy<ComponentResourceKey>(() => new ComponentResourceKey(typeof(ContextPopupGroupBoxFactory), "ContextPopupGroupBoxStyle"));

        private static readonly Lazy<ComponentResourceKey> _contextPopupCheckableControlStyle =
            new Lazy<ComponentResourceKey>(() => new ComponentResourceKey(typeof(ContextPopupGroupBoxFactory), "ContextPopupCheckableControlStyle"));

        /// <summary>
        /// This key is owned by LiveSystemDocument, so the matching style has to be declared
        /// against that type's assembly for WPF to resolve it.
        /// </summary>
        private static readonly Lazy<ComponentResourceKey> _liveSystemToolBarStyle =
            new Lazy<ComponentResourceKey>(() => new ComponentResourceKey(typeof(LiveSystemDocument), "LiveSystemToolBarStyle"));

        /// <summary>
        /// The key of the style for group boxes in context popups.
        /// </summary>
        public static ComponentResourceKey ContextPopupGroupBoxStyle => _contextPopupGroupBoxStyle.Value;

        /// <summary>
        /// The key of the style for checkable controls in context popups.
        /// </summary>
        public static ComponentResourceKey ContextPopupCheckableControlStyle => _contextPopupCheckableControlStyle.Value;

        /// <summary>
        /// The key of the style for the live system tool bar.
        /// </summary>
        public static ComponentResourceKey LiveSystemToolBarStyle => _liveSystemToolBarStyle.Value;
    }
}

/*
 * Maps a gutter marker kind to the brush used to paint it. Most kinds take their colour from the
 * editor user settings; a few are fixed.
 */
using System;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
    internal static class TextCodeMarkerTypeExtensions
    {
        /// <summary>
        /// Returns the <see cref="Brush"/> for a <see cref="TextCodeMarkerType"/>
        /// </summary>
        /// <param name="textCodeMarkerType">The <see cref="TextCodeMarkerType"/>.</param>
        /// <param name="editorUserSettingsManager">The <see cref="EditorUserSettingsManager"/>.</param>
        /// <returns>The <see cref="Brush"/>.</returns>
        internal static Brush GetBrushForColor(this TextCodeMarkerType textCodeMarkerType, EditorUserSettingsManager
            editorUserSettingsManager)
        {
            // Without settings no colour can be read, so every marker kind falls back to a
            // transparent brush and nothing is drawn.
            if (editorUserSettingsManager == null)
            {
                return Brushes.Transparent;
            }

            // Find, both modification kinds and Breakpoint use a highlight's Background colour,
            // while Information and Error use the Foreground colour of their highlights.
            switch (textCodeMarkerType)
            {
                case TextCodeMarkerType.Nothing:
                    return Brushes.Transparent;

                case TextCodeMarkerType.Find:
                    return TextCodeViewModelHelpers.GetBrushFromColor(editorUserSettingsManager
                        .FindHighlightAll.Background);
                case TextCodeMarkerType.ModificationSaved:
                    return TextCodeViewModelHelpers.GetBrushFromColor(editorUserSettingsManager
                        .SavedChangesMark.Background);
                case TextCodeMarkerType.Modification:
                    return TextCodeViewModelHelpers.GetBrushFromColor(editorUserSettingsManager
                        .UnsavedChangesMark.Background);
                case TextCodeMarkerType.Breakpoint:
                    return TextCodeViewModelHelpers.GetBrushFromColor(editorUserSettingsManager
                        .BreakpointEnabledHighlight.Background);
                case TextCodeMarkerType.Information:
                    return TextCodeViewModelHelpers.GetBrushFromColor(editorUserSettingsManager
                        .InformationHighlight.Foreground);
                case TextCodeMarkerType.Warning:
                    // Warning is the only coloured kind with a fixed literal value. Changing user
                    // settings never alters it.
                    return TextCodeViewModelHelpers.GetBrushFromColor(LocalizationHelpers.NotLocalized("#FFFF8800"));
                case TextCodeMarkerType.Error:
                    return TextCodeViewModelHelpers.GetBrushFromColor(editorUserSettingsManager
                        .ErrorHighlight.Foreground);
                // A marker kind added to the enum without a case here throws when it is painted.
                // It does not fall back to a default colour.
                default:
                    throw new NotImplementedException();
            }
        }
    }
}

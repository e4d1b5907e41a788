using System.ComponentModel;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    // Written new (the indicator gutter's view model creates it and places it at the execution position; declared nowhere
    // in the tree): the gutter's execution-position glyph, coloured by the execution highlight setting.

    /// <summary>
    /// Gutter view model of the execution-position glyph; its colours follow the execution highlight setting.
    /// </summary>
    internal class ExecutionGlyphViewModel : GutterControlViewModel
    {
        private readonly EditorDefinedSetting _executionHighlight;
        private PlatformVisual _visual;

        public ExecutionGlyphViewModel(IEditorView view, EditorUserSettingsManager settingsManager)
            : base(view)
        {
            _executionHighlight = settingsManager.ExecutionHighlight;
            UpdateBrushes();
            PropertyChangedEventManager.AddListener(_executionHighlight, this, string.Empty);
            Height = 8;
            Width = 8;
        }

        public override PlatformVisual Visual => _visual;

        public override PlatformVisual CreateVisualControl()
        {
            if (_visual.IsEmpty)
            {
                _visual = new ExecutionPositionGlyph();
            }
            return _visual;
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == _executionHighlight)
            {
                UpdateBrushes();
            }
        }

        private void UpdateBrushes()
        {
            Foreground = CreateBrush(_executionHighlight.Foreground);
            Background = CreateBrush(_executionHighlight.Background);
        }

        private static Brush CreateBrush(string color)
        {
            var brush = new SolidColorBrush(StringToColorConverter.ConvertFromString(color));
            brush.Freeze();
            return brush;
        }
    }
}

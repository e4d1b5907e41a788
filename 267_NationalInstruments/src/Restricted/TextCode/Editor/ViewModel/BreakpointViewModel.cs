using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    // Written new (the indicator gutter's view model groups breakpoints one per line in it, the marker gutter reads its
    // breakpoints; declared nowhere in the tree): the gutter marker of the breakpoints on one line, on the bookmark
    // marker's pattern.

    /// <summary>
    /// Gutter marker for the breakpoints that start on one line; filled with the enabled highlight while any of them is
    /// enabled, else with the disabled one. It watches its breakpoints for Enabled changes and the settings for colours.
    /// </summary>
    internal class BreakpointViewModel : GutterControlViewModel, IModelObserver
    {
        private readonly List<TextCodeBreakpoint> _breakpoints = new List<TextCodeBreakpoint>();
        private readonly EditorDefinedSetting _enabledHighlight;
        private readonly EditorDefinedSetting _disabledHighlight;
        private PlatformVisual _visual;

        public BreakpointViewModel(IEditorView view, TextCodeBreakpoint breakpoint, EditorUserSettingsManager settingsManager)
            : base(view)
        {
            _enabledHighlight = settingsManager.BreakpointEnabledHighlight;
            _disabledHighlight = settingsManager.BreakpointDisabledHighlight;
            PropertyChangedEventManager.AddListener(_enabledHighlight, this, string.Empty);
            PropertyChangedEventManager.AddListener(_disabledHighlight, this, string.Empty);
            Height = 8;
            Width = 8;
            AddBreakpoint(breakpoint);
            UpdateEnabled();
        }

        /// <summary>Gets the breakpoints shown by this marker.</summary>
        public IEnumerable<TextCodeBreakpoint> Breakpoints => _breakpoints;

        /// <summary>Gets the line of the marker (its first breakpoint's start line).</summary>
        public int Line => _breakpoints.Count > 0 ? _breakpoints[0].Range.StartPosition.Line : -1;

        /// <summary>Gets whether any of the breakpoints is enabled.</summary>
        public bool Enabled => _breakpoints.Any(breakpoint => breakpoint.Enabled);

        public const string EnabledPropertyName = nameof(Enabled);

        public override PlatformVisual Visual => _visual;

        public override PlatformVisual CreateVisualControl()
        {
            if (_visual.IsEmpty)
            {
                _visual = new BreakpointControl();
            }
            return _visual;
        }

        public void AddBreakpoint(TextCodeBreakpoint breakpoint)
        {
            if (!_breakpoints.Contains(breakpoint))
            {
                _breakpoints.Add(breakpoint);
                breakpoint.AddObserver(this);
            }
        }

        public void RemoveBreakpoint(TextCodeBreakpoint breakpoint)
        {
            if (_breakpoints.Remove(breakpoint))
            {
                breakpoint.RemoveObserver(this);
            }
        }

        public void UpdateEnabled()
        {
            EditorDefinedSetting highlight = Enabled ? _enabledHighlight : _disabledHighlight;
            Foreground = CreateBrush(highlight.Foreground);
            Background = CreateBrush(highlight.Background);
            NotifyPropertyChanged(EnabledPropertyName);
        }

        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == _enabledHighlight || sender == _disabledHighlight)
            {
                UpdateEnabled();
            }
        }

        private static Brush CreateBrush(string color)
        {
            var brush = new SolidColorBrush(StringToColorConverter.ConvertFromString(color));
            brush.Freeze();
            return brush;
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == EnabledPropertyName)
            {
                UpdateEnabled();
            }
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
    }
}

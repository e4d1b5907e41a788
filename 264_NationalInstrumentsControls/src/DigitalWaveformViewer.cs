/*
 * Adds keyboard focus handling to DigitalWaveformViewer. When the control itself takes focus, it
 * passes focus on into its waveform grid. Each newly applied grid gets tab navigation set from the
 * control's IsTabStop.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class DigitalWaveformViewer
    {
        /// <remarks>
        /// This member overrides Control.OnGotKeyboardFocus.
        /// </remarks>
        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {            
            base.OnGotKeyboardFocus(e);
            // Runs only when focus lands on this control itself and the control is a tab stop;
            // focus that arrives inside a child stays where it is.
            if (IsFocused && IsTabStop)
                HierarchyTabBehaviorHelper.NavigateToNextElementWhenGotFocus<DigitalWaveformViewer>(e, this, WaveformGrid);
        }

        /// <summary>
        /// Applies the tab navigation to the waveform grid.
        /// </summary>
        partial void InitializeWaveformGrid(FrameworkElement oldWaveformGrid, FrameworkElement newWaveformGrid)
        {
            // IsTabStop is read here, at template application, so later changes to it do not reach
            // an existing grid through this method.
            newWaveformGrid.IfNotNull(panel => HierarchyTabBehaviorHelper.SetTabNavigation(this, panel, IsTabStop));
        }
    }
}

/*
 * Lists what ButtonInteractor needs from a button: value and press state, mouse capture,
 * read-only, momentary and click-mode settings, a way to toggle the value, and a hook for the
 * pressed look.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Internal
{
    interface IButtonInteractorTarget
    {
        bool Value { get; set; }
        bool IsPressed { get; set; }
        bool IsMouseCaptured { get; }
        bool IsReadOnly { get; }
        bool IsMomentary { get; }
        ClickMode ClickMode { get; }

        bool CaptureMouse();
        void ReleaseMouseCapture();
        void ToggleValue();

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void SetRenderPressed(bool newValue);
    }
}

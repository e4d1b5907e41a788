/*
 * Each test drives a ButtonInteractor over the local fake target, calling its handlers in the
 * order real input would arrive. It then reads Value, Toggles and RenderPressed on the fake. The
 * fake holds the state the interactor reads: IsPressed, IsReadOnly, IsMomentary and ClickMode. It
 * records what the interactor writes through ToggleValue, SetRenderPressed and mouse capture. The
 * tests set IsPressed by hand at the points where a real button's pressed state would change.
 */
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>The mechanical actions of the Boolean buttons, as each button hands its mouse and keys to its interactor.</summary>
    public class ButtonInteractorTests
    {
        /// <summary>
        /// The fake target: mouse capture is a flag, and pressed and read-only states are plain
        /// properties set by the tests.
        /// </summary>
        private sealed class Button : IButtonInteractorTarget
        {
            public Button(ClickMode clickMode, bool momentary)
            {
                ClickMode = clickMode;
                IsMomentary = momentary;
            }

            public bool Value { get; set; }
            public bool IsPressed { get; set; }
            public bool IsMouseCaptured { get; private set; }
            public bool IsReadOnly { get; set; }
            public bool IsMomentary { get; }
            public ClickMode ClickMode { get; }
            public bool RenderPressed { get; private set; }
            /// <summary>
            /// Counts calls to ToggleValue, so that a flip on and back off can be told apart from
            /// no change at all.
            /// </summary>
            public int Toggles { get; private set; }

            /// <summary>
            /// Capture always succeeds: the flag is set and true is returned.
            /// </summary>
            public bool CaptureMouse() => IsMouseCaptured = true;
            public void ReleaseMouseCapture() => IsMouseCaptured = false;
            public void ToggleValue() { Value = !Value; Toggles++; }
            public void SetRenderPressed(bool newValue) => RenderPressed = newValue;
        }

        [Fact]
        public void ASwitchWhenReleased_TogglesOnceWhenTheClickEndsOnIt()
        {
            var button = new Button(ClickMode.Release, momentary: false);
            var interactor = new ButtonInteractor(button);

            interactor.HandleMouseLeftButtonDown();
            button.IsPressed = true;
            // In release mode the value has not changed yet on mouse down.
            Assert.False(button.Value);
            // While IsPressed is true, HandleValueChanged leads the target to render pressed.
            interactor.HandleValueChanged();
            Assert.True(button.RenderPressed);

            // With ancestor true the release counts as ending on the button, and the value toggles
            // exactly once.
            interactor.HandleMouseLeftButtonUp(ancestor: true);
            Assert.True(button.Value);
            Assert.Equal(1, button.Toggles);
        }

        [Fact]
        public void ALatchingClick_IsCancelledWhenTheButtonIsNoLongerPressedOrTheReleaseLandsElsewhere()
        {
            var button = new Button(ClickMode.Release, momentary: false);
            var interactor = new ButtonInteractor(button);
            interactor.HandleMouseLeftButtonDown();
            // Pressed state lost before the release: the release with ancestor true still toggles
            // nothing.
            button.IsPressed = false;
            interactor.HandleMouseLeftButtonUp(ancestor: true);
            Assert.False(button.Value);

            interactor.HandleMouseLeftButtonDown();
            button.IsPressed = true;
            // Pressed, but released with ancestor false: again no toggle, so Toggles stays 0 over
            // both attempts.
            interactor.HandleMouseLeftButtonUp(ancestor: false);
            Assert.Equal(0, button.Toggles);
        }

        [Fact]
        public void AMomentaryButton_TurnsOnWhilePressedAndBackOffAtRelease_OrWhenCaptureIsLost()
        {
            var button = new Button(ClickMode.Release, momentary: true);
            var interactor = new ButtonInteractor(button);

            interactor.HandleMouseLeftButtonDown();
            Assert.True(button.Value);
            interactor.HandleMouseLeftButtonUp(ancestor: true);
            Assert.False(button.Value);

            interactor.HandleMouseLeftButtonDown();
            interactor.HandleLostMouseCapture();
            Assert.False(button.Value);
            // Four toggles: down turns it on (1), up turns it off (2), down turns it on (3), lost
            // capture turns it off (4).
            Assert.Equal(4, button.Toggles);
        }

        [Fact]
        public void AMomentaryButton_TurnsBackOffWhenTheReleaseLandsOutsideIt()
        {
            var button = new Button(ClickMode.Release, momentary: true);
            var interactor = new ButtonInteractor(button);

            interactor.HandleMouseLeftButtonDown();
            interactor.HandleMouseLeftButtonUp(ancestor: false);
            // Release outside the button, then lost capture: the value ends off.
            interactor.HandleLostMouseCapture();
            Assert.False(button.Value);
        }

        [Fact]
        public void Keys_PressWithSpaceOrReturn_EscapeCancelsAMomentaryPress_AndAReadOnlyButtonIgnoresThem()
        {
            var button = new Button(ClickMode.Release, momentary: true);
            var interactor = new ButtonInteractor(button);

            interactor.HandleKeyDown(Key.Space);
            Assert.True(button.Value);
            // Space down turns the momentary value on, and space up turns it off.
            interactor.HandleKeyUp(Key.Space);
            Assert.False(button.Value);

            interactor.HandleKeyDown(Key.Return);
            // Escape during a Return press turns the value off, and the later Return key-up leaves
            // it off.
            interactor.HandleKeyDown(Key.Escape);
            Assert.False(button.Value);
            interactor.HandleKeyUp(Key.Return);
            Assert.False(button.Value);

            // A latching button marked read-only: a full Space press and release leaves its value
            // unchanged.
            var latching = new Button(ClickMode.Release, momentary: false) { IsReadOnly = true };
            var readOnly = new ButtonInteractor(latching);
            readOnly.HandleKeyDown(Key.Space);
            readOnly.HandleKeyUp(Key.Space);
            Assert.False(latching.Value);
        }

        [Fact]
        public void Hover_LatchingFlipsOncePerEntry_MomentaryFlipsBackOnLeave_AndClicksAreIgnored()
        {
            var latching = new Button(ClickMode.Hover, momentary: false);
            var interactor = new ButtonInteractor(latching);
            // Hover mode, latching: entering flips the value once, and leaving does not flip it
            // back.
            interactor.HandleMouseEnter();
            interactor.HandleMouseLeave();
            Assert.True(latching.Value);
            // In hover mode a full click does not change the value.
            interactor.HandleMouseLeftButtonDown();
            interactor.HandleMouseLeftButtonUp(ancestor: true);
            Assert.True(latching.Value);

            var momentary = new Button(ClickMode.Hover, momentary: true);
            var hover = new ButtonInteractor(momentary);
            hover.HandleMouseEnter();
            // Hover mode, momentary: on while the pointer is over the button, off once it leaves.
            Assert.True(momentary.Value);
            hover.HandleMouseLeave();
            Assert.False(momentary.Value);
        }
    }
}

using System;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Products.SyntaxEditor;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
    /// <summary>
    /// Represents an caret that can blink.
    /// </summary>
    internal class Caret : ICaret {

        private CaretStyle insertStyle;
        private bool isVisible;
        private SyntaxEditor syntaxEditor;
        /// <summary>
        /// Set by SuspendBlinking and cleared by RestartTimer. While it is set, the next timer tick
        /// stops the timer instead of toggling visibility.
        /// </summary>
        private bool suspendOnNextTick;

        // Start inserstion point blinking by default
        private int blinkInterval = 500;

        // Start thin caret by default
        private byte insertWidth = 1;

        // Start overwrite caret block by default
        private CaretStyle overwriteStyle = CaretStyle.Block;

        // Start thin caret by default
        private byte overwriteWidth = 1;

        /// <summary>
        /// Occurs when the value of the <see cref="IsVisible"/> property changes.
        /// </summary>
        internal event EventHandler IsVisibleChanged;

        /// <summary>
        /// Occurs when the timer should be restarted.
        /// </summary>
        /// <remarks>The internal <see cref="UniversalTimer"/> handles the actual timing, since it is a multi-purpose timer.  Caret is just one consumer of this timer.</remarks>
        internal event EventHandler TimerRestartRequested;

        /// <summary>
        /// Initializes a new instance of the <see cref="Caret"/> class.
        /// </summary>
        /// <param name="syntaxEditor">A <see cref="SyntaxEditor"/> instance.</param>
        internal Caret(SyntaxEditor syntaxEditor) {
            // Members that read position go through this editor's active view, so one must exist
            // when they are read.
            this.syntaxEditor = syntaxEditor;
        }

        /// <summary>
        /// Raises the <see cref="IsVisibleChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void OnIsVisibleChanged(EventArgs e) {
            // The handler is copied first so an unsubscribe between the null check and the call
            // cannot cause a NullReferenceException.
            EventHandler h = this.IsVisibleChanged;
            if (h != null) h(this, e);
        }

        /// <summary>
        /// Raises the <see cref="TimerRestartRequested"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void OnTimerRestartRequested(EventArgs e) {
            EventHandler h = this.TimerRestartRequested;
            if (h != null) h(this, e);
        }

        /// <summary>
        /// Processes a UniversalTimer tick.
        /// </summary>
        internal void ProcessUniversalTimerTick(UniversalTimer timer) {
            // Check for suspending at next tick
            if (suspendOnNextTick) {
                // The flag is used up here, and the caret keeps the visibility SuspendBlinking
                // chose.
                suspendOnNextTick = false;
                timer.Stop(0);
                return;
            }

            // Each tick flips visibility. With a 500 ms interval, the caret is shown for 500 ms
            // and hidden for 500 ms.
            this.IsVisible = !this.IsVisible;
            // With an interval of zero or less, the timer is not restarted, so blinking stops
            // after this tick.
            if (blinkInterval > 0) timer.Start(0, blinkInterval);
        }

        /// <summary>
        /// Restarts the blink interval.
        /// </summary>
        private void RestartTimer() {
            // Clearing the flag lets a ResumeBlinking that follows SuspendBlinking take effect,
            // instead of the next tick stopping the timer.
            suspendOnNextTick = false;
            this.OnTimerRestartRequested(EventArgs.Empty);
        }

        /// <summary>
        /// Gets or sets the interval in milliseconds the caret will blink.
        /// </summary>
        /// <remarks>A value of 0 specifies that the caret will not blink.</remarks>
        public int BlinkInterval {
            get { return blinkInterval; }
            set {
                // Only a changed value restarts the blink cycle. Unlike the width setters, this
                // setter has no range check.
                if (blinkInterval != value) {

                    blinkInterval = value;
                    ResumeBlinking();
                }
            }
        }

        /// <summary>
        /// Gets the character column of the caret within the current view.
        /// </summary>
        /// <value>The zero-based character column.  If the view has an <see cref="TextLineMarker"/> or other virtual space outside the document line, this value is <c>0</c>.</value>
        /// <remarks>To get the one-based character column usually used for displaying, use the <see cref="Position"/> property coupled with the <see cref="TextPosition.Character"/> property, which is one-based.</remarks>
        public int CharacterColumn {
            get { return syntaxEditor.ActiveView.GetCharacterColumn(this.Position); }
        }

        /// <summary>
        /// Gets the display character column of the caret within the current view.
        /// </summary>
        /// <value>The one-based character column that is usually display before the ":" in "line:column" type strings.  If the view has an <see cref="TextLineMarker"/> or other virtual space outside the document line, this value is <c>1</c>.</value>
        public int DisplayCharacterColumn {
            // Column 0 is shown as 1.
            get { return this.CharacterColumn + 1; }
        }

        /// <summary>
        /// Gets the display position composed of the display line and display character column.
        /// </summary>
        /// <value>The display position of the caret.</value>
        /// <remarks>To get the display position, use the <see cref="Position"/> property which is a <see cref="TextPosition"/>.  This property is hard coded to add 1 to the Line and Character properties of <see cref="TextPosition"/>.</remarks>
        [Obsolete("Use the Position property instead, as TextPosition structures now have DisplayLine and DisplayCharacter properties that are one-based.  This DisplayPosition property will be removed in a future version.")]
        public TextPosition DisplayPosition {
            get {
                TextPosition pos = this.Position;
                // Line 0, character 4 gives (1, 5).
                return new TextPosition(pos.Line + 1, pos.Character + 1);
            }
        }

        /// <summary>
        /// Gets or sets the caret style when inserting.
        /// </summary>
        public CaretStyle InsertStyle {
            get { return insertStyle; }
            set {
                // Hiding, changing the style, then resuming brings the caret back at the start of
                // a full visible phase. ResumeBlinking also clears the suspension set here.
                SuspendBlinking(false);
                insertStyle = value;
                ResumeBlinking();
            }
        }

        /// <summary>
        /// Gets or sets the width of the insertion caret.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is outside the acceptable range of values.</exception>
        public int InsertWidth {
            get { return insertWidth; }
            set {
                // Check value bounds
                if ((value <= 0) || (value > 8)) throw new ArgumentOutOfRangeException("value", SR.GetString(SRName.ExInvalidCaretWidth));

                // Apply the style
                SuspendBlinking(false);
                // The setter accepts only 1 through 8, so the byte cast never truncates.
                insertWidth = (byte)value;
                ResumeBlinking();
            }
        }

        /// <summary>
        /// Gets whether the caret is currently visible in the active view.
        /// </summary>
        /// <value>If <c>true</c>, the caret is currently visible; otherwise, <c>false</c>.</value>
        /// <remarks>The caret's visibility may blink at regular intervals or it may be resumed or paused at key intervals (i.e. when typing).</remarks>
        public bool IsVisible {
            get { return isVisible; }
            internal set {
                // The event fires on every assignment, even when the value does not change.
                isVisible = value;
                this.OnIsVisibleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the zero-based offset of the caret within the document.
        /// </summary>
        /// <value>The zero-based total character offset from the beginning of the document.</value>
        /// <remarks>Setting this property will move the caret to the specified offset.</remarks>
        public int Offset {
            get {
                // The caret is the end of the active view's selection.
                return syntaxEditor.ActiveView.Selection.EndOffset;
            }
            set {
                this.syntaxEditor.ActiveView.Selection.StartOffset = value;
            }
        }

        /// <summary>
        /// Gets or sets the caret style when overwriting.
        /// </summary>
        public CaretStyle OverwriteStyle {
            get { return overwriteStyle; }
            set {
                SuspendBlinking(false);
                overwriteStyle = value;
                ResumeBlinking();
            }
        }

        /// <summary>
        /// Gets or sets the width of the overwrite caret.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is outside the acceptable range of values.</exception>
        public int OverwriteWidth {
            get { return overwriteWidth; }
            set {
                // Check value bounds
                if ((value <= 0) || (value > 8)) throw new ArgumentOutOfRangeException("value", SR.GetString(SRName.ExInvalidCaretWidth));

                // Apply the style
                SuspendBlinking(false);
                // Same 1 to 8 bound as InsertWidth keeps the byte cast lossless.
                overwriteWidth = (byte)value;
                ResumeBlinking();
            }
        }

        /// <summary>
        /// Gets or sets the position of the caret within the active view.
        /// </summary>
        /// <value>The character position within the document's line.</value>
        public TextPosition Position {
            get {
                return syntaxEditor.ActiveView.Selection.EndPosition;
            }
            set {
                this.syntaxEditor.ActiveView.Selection.StartPosition = value;
            }
        }

        /// <summary>
        /// Resumes blinking after a period of suspended blinking.
        /// </summary>
        /// <remarks>This method is used to restart the blink cycle.</remarks>
        public void ResumeBlinking() {
            this.IsVisible = true;
            RestartTimer();
        }

        /// <summary>
        /// Suspends caret blinking and shows or hides the caret.
        /// </summary>
        /// <param name="show"><c>true</c> to show the caret; otherwise, <c>false</c>.</param>
        public void SuspendBlinking(bool show) {
            // The timer runs until its next tick, which stops it without toggling, so the caret
            // keeps the visibility set here.
            this.suspendOnNextTick = true;
            this.IsVisible = show;
        }

    }
}

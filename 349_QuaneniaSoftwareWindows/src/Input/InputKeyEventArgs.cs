using System;
using System.Text;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Input {

	/// <summary>
	/// Represents event arguments for an input key event.
	/// </summary>
	public class InputKeyEventArgs : EventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="InputKeyEventArgs"/> class.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		public InputKeyEventArgs(KeyEventArgs e) {
			// Validate
			if (e == null)
				throw new ArgumentNullException(nameof(e));

			// Set
			this.WrappedEventArgs = e;
		}

		/// <summary>
		/// Marks the event as handled when set.
		/// </summary>
		/// <value><see langword="true" /> if the event is handled; otherwise, <see langword="false" />.</value>
		public bool Handled {
			// Reads and writes go straight to the wrapped args, so marking the event handled here
			// affects routing of the original WPF event.
			get { return this.WrappedEventArgs.Handled; }
			set { this.WrappedEventArgs.Handled = value; }
		}

		/// <summary>
		/// Gets the modifier keys.
		/// </summary>
		/// <value>The modifier key flags.</value>
		public ModifierKeys ModifierKeys {
			// This reads the live keyboard state each time, not a value captured with the event,
			// so a later read can differ from the modifiers at event time.
			get { return Keyboard.Modifiers; }
		}

		/// <summary>
		/// Gets the key's identifier.
		/// </summary>
		/// <value>The key identifier.</value>
		public Key Key {
			// When Alt is involved, WPF reports Key.System and puts the real key in SystemKey.
			// Preferring SystemKey returns the actual key, such as F for Alt+F.
			get { return this.WrappedEventArgs.SystemKey != Key.None ? this.WrappedEventArgs.SystemKey : this.WrappedEventArgs.Key; }
		}

		/// <summary>
		/// Gets a value which contains a reference to the object that raised the routed event that these event data reports.
		/// </summary>
		/// <value>The reference to the object that raised the routed event that these event data reports.</value>
		public object OriginalSource {
			get { return this.WrappedEventArgs.OriginalSource; }
		}

		/// <summary>
		/// Returns a <see cref="String"/> representing the current instance.
		/// </summary>
		/// <returns>A <see cref="String"/> representing the current instance.</returns>
		public override string ToString() {
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("Key={0}, ", this.Key);
			// Modifiers are listed only when at least one is pressed.
			if (this.ModifierKeys != default(ModifierKeys))
				sb.AppendFormat("ModifierKeys=({0}), ", this.ModifierKeys);
			// Only the source's type name is written, and a null source prints as an empty value.
			sb.AppendFormat("OriginalSource={0}", this.OriginalSource == null ? null : this.OriginalSource.GetType().Name);

			return sb.ToString();
		}

		/// <summary>
		/// The wrapped <see cref="KeyEventArgs"/> object.
		/// </summary>
		/// <value>A <see cref="KeyEventArgs"/>.</value>
		public KeyEventArgs WrappedEventArgs { get; private set; }
	}
}

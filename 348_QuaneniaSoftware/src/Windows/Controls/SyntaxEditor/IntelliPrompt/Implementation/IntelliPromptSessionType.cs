using System;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Represents a value used to identify a type of <see cref="IntelliPromptSession"/>.
	/// </summary>
	public class IntelliPromptSessionType : IIntelliPromptSessionType, IKeyedObject {

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <param name="key">An arbitrary value that will be used as the <see cref="Key"/> property value of the new <c>IntelliPromptSessionType</c>.</param>
		public IntelliPromptSessionType(string key) : this(key, false) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntelliPromptSessionType"/> class.
		/// </summary>
		/// <param name="key">An arbitrary value that will be used as the <see cref="Key"/> property value of the new <c>IntelliPromptSessionType</c>.</param>
		/// <param name="areMultipleSessionsAllowed">A value indicating whether multiple concurrent sessions are allowed for a type.</param>
		public IntelliPromptSessionType(string key, bool areMultipleSessionsAllowed) {
			// A null key is rejected because GetHashCode depends on Key being non-null.
			if (key == null)
				throw new ArgumentNullException("key");
			
			this.Key = key;
			this.AreMultipleSessionsAllowed = areMultipleSessionsAllowed;
		}
		
		/// <summary>
		/// Gets a value indicating whether multiple concurrent sessions are allowed for a type.
		/// </summary>
		/// <value>A value indicating whether multiple concurrent sessions are allowed for a type.</value>
		public bool AreMultipleSessionsAllowed { get; private set; }

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance.</returns>
		public override int GetHashCode() {
			// The hash code comes from Key alone. Equals is not overridden, so equal keys do not
			// make two instances equal.
			return this.Key.GetHashCode();
		}

		/// <summary>
		/// Gets an arbitrary value that serves as a key for subclasses.
		/// </summary>
		/// <value>An arbitrary <see cref="String"/> that serves as a key for subclasses.</value>
		public string Key { get; private set; }
	}
}

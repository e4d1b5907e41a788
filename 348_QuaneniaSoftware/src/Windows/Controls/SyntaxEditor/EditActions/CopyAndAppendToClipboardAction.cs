namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Copies selected text into the <see cref="System.Windows.Clipboard"/> by appending it to existing text in the <see cref="System.Windows.Clipboard"/>.
	/// </summary>
	/// <remarks>This action supports block selections.</remarks>
	public class CopyAndAppendToClipboardAction : CopyToClipboardAction
	{
		#region Append Property
		
		/// <summary>
		/// Returns a value indicating whether text is appended or overwritten.
		/// </summary>
		protected override bool Append 
		{
			// The base copy action is used with append turned on.
			get { return true; }
		}
		
		#endregion
	}
}

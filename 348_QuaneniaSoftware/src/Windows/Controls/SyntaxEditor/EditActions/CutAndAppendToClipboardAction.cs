namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Moves selected text into the <see cref="System.Windows.Clipboard"/> by appending it to existing text in the <see cref="System.Windows.Clipboard"/>.
	/// </summary>
	/// <remarks>This action supports block selections.</remarks>
	public class CutAndAppendToClipboardAction : CutToClipboardAction
	{
		#region Append Property
		
		/// <summary>
		/// Returns a value indicating whether text is appended or overwritten.
		/// </summary>
		protected override bool Append 
		{
			// The base cut action is used with append turned on.
			get { return true; }
		}
		
		#endregion
	}
}

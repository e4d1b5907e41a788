namespace NationalInstruments.CBSCommon.Controls
{
	/// <summary>
	/// Interface allowing popup adorner content to customize the popup's closing behavior.
	/// </summary>
	public interface IPopupAdornerCustomizedBehavior
	{
		/// <summary>
		/// Gets whether the popup may close on a mouse click.
		/// </summary>
		/// <returns>True if the popup may close on a mouse click.</returns>
		bool CanCloseOnMouseClick();
	}
}

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// View that can group a series of changes between BeginUpdate and EndUpdate (the copy 369 holds under
	/// NationalInstruments.Design).
	/// </summary>
	internal interface IDesignerView
	{
		void BeginUpdate();

		void EndUpdate();
	}
}

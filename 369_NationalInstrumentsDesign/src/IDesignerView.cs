/*
 * Declares a designer view contract made up of only a BeginUpdate method and an EndUpdate method.
 */
namespace NationalInstruments.Design
{
	internal interface IDesignerView
	{
		void BeginUpdate();
		
		void EndUpdate();
	}
}

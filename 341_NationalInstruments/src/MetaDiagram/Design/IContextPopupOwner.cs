using NationalInstruments.Core;

namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// The interface that is required to be implemented to use <see cref="ContextMenuBehavior"/>.
	/// </summary>
	internal interface IContextPopupOwner
	{
		/// <summary>
		///  Shows the context popup
		/// </summary>
		PlatformVisual OpenContextPopup();
	}
}

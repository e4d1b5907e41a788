using System;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// A designer that its smart-tag action lists reach services through (the auto format and tool strip
	/// providers, the designer view, the designer host and the UI service): the designers answer with themselves
	/// for the interfaces they implement, then with their component's site.
	/// </summary>
	internal interface IDesignerActionServiceProvider : IServiceProvider
	{
	}
}

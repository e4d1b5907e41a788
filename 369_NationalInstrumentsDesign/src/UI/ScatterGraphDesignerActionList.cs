/*
 * Gives scatter graphs the XY graph designer action list unchanged, with the target constrained to
 * IScatterGraph; the constructor only forwards its arguments to the base.
 */
using System.ComponentModel.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	class ScatterGraphDesignerActionList<TControl,TService> : XYGraphDesignerActionList<TControl, TService>
		where TControl: class, IScatterGraph
		where TService: IDesignerActionServiceProvider
	{
		#region Constructors

		public ScatterGraphDesignerActionList(TControl target, TService designerService)
			: base(target, designerService)
		{ }

		#endregion
	}
}

/*
 * Decides whether a breakpoint can produce a probe, and creates that probe. A breakpoint on a wire
 * always can. One on another connectable defers to that element's first IDebuggableModel service.
 * One with no connectable reports false, yet CreateProbeCore still copies it into a project-level
 * probe inside a user transaction.
 */
using System.Linq;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Represents the logic associated with a <see cref="VIBreakpoint"/>
	/// </summary>
	public class VIBreakpointViewModel : BreakpointViewModel
	{
        /// <summary>Initializes the new instance of the class</summary>
		public VIBreakpointViewModel(VIBreakpoint breakpoint)
			: base(breakpoint)
		{
		}

		/// <summary>
		/// Gets the breakpoint associated with this <see cref="VIBreakpointViewModel"/>
		/// </summary>
		public VIBreakpoint Breakpoint
		{
			get { return (VIBreakpoint)Element; }
		}

		/// <inheritdoc/>
		protected override bool CanCreateProbeCore()
		{
			if (Breakpoint.Connectable != null)
			{
				if (Breakpoint.Connectable is NationalInstruments.SourceModel.Wire)
				{
					return true;
				}
				// Only the first debuggable-model service is consulted; if there is none, probing
				// is refused.
				var debuggableModel = Breakpoint.Connectable.QueryService<IDebuggableModel>().FirstOrDefault();
				return debuggableModel != null && debuggableModel.CanCreateProbe;
			}

			return false;
		}

		/// <inheritdoc/>
		protected override void CreateProbeCore()
		{
			var connectable = Breakpoint.Connectable;
			if (connectable != null)
			{
				var debuggableModel = connectable.QueryService<IDebuggableModel>().FirstOrDefault();
				// Falls back to a plain VIProbe when no model exists or it cannot probe, so a wire
				// lacking such a model still gets a probe.
				var probe = debuggableModel != null && debuggableModel.CanCreateProbe ? debuggableModel.CreateProbe() : new VIProbe(connectable);
				probe.Position = Breakpoint.Position;
				Breakpoint.Content.AddProbe(probe);
			}
			else
			{
				// With no connectable, the probe is copied from the breakpoint itself and added to
				// the project's probe manager, not to the breakpoint's content.
				var probe = VIProbe.CopyFrom(Breakpoint);
				var manager = ProbeManager.GetProbeManager(Breakpoint.Envoy.Project);
				using (var trans = manager.TransactionManager.BeginTransaction(
					"Adding probe", TransactionPurpose.User))
				{
					manager.AddProbe(probe);
					trans.Commit();
				}
			}
		}
	}
}

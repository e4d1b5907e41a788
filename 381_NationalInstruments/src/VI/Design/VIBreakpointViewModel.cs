using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design.Interop;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// ViewModel for VIBreakpoint.
	/// </summary>
	public class VIBreakpointViewModel : BreakpointViewModel
	{
		/// <summary>
		/// Initializes a new instance of the VIBreakpointViewModel class based on an existing VIBreakpoint.
		/// </summary>
		/// <param name="breakpoint">The model to base the view model on.</param>
		public VIBreakpointViewModel(VIBreakpoint breakpoint)
			: base(breakpoint)
		{
		}

		/// <summary>
		/// Gets the model this view model is based on.
		/// </summary>
		public VIBreakpoint Breakpoint
		{
			get
			{
				return (VIBreakpoint) Element;
			}
		}

		/// <summary>
		/// Command is enabled when a valid connectable has been assigned.
		/// </summary>
		/// <returns>
		/// true, if the Connectable has been assigned.
		/// </returns>
		protected override bool CanCreateProbeCore()
		{
			if ((Breakpoint.Connectable != null))
            {
                // A wire can always be probed, whatever debuggable services it offers.
                var wire = Breakpoint.Connectable as Wire;
                if (wire != null)
                {
                    return true;
                }

                // For any other connectable, the first debuggable service decides; if there is
                // none, no probe can be made.
                var element = Breakpoint.Connectable.QueryService<IDebuggableModel>().FirstOrDefault();
                if (element != null)
                {
                    return element.CanCreateProbe;
                }
            }
		    return false;

		}

		/// <summary>
		/// Command action code.
		/// </summary>
		protected override void CreateProbeCore()
		{
            var connectable = Breakpoint.Connectable;
            if(connectable != null)
            {   
                 var debuggable = connectable.QueryService<IDebuggableModel>().FirstOrDefault();
                 
                 // When no debuggable service can create the probe, a plain VIProbe on the
                 // connectable is used instead.
                 Probe probe = (debuggable != null && debuggable.CanCreateProbe) ? debuggable.CreateProbe() : new VIProbe(connectable); 
                 // The probe takes the breakpoint's position so it appears where the breakpoint
                 // is.
                 probe.Position = Breakpoint.Position;    
                 Breakpoint.Content.AddProbe(probe);
                 return; 
            } 
            
            // With no connectable, the probe is copied from the breakpoint and added to the
            // project's probe manager inside a user transaction, so it can be undone.
            Probe newProbe = VIProbe.CopyFrom(Breakpoint);
            ProbeManager probeManager = ProbeManager.GetProbeManager(Breakpoint.Envoy.Project);
            using (IActiveTransaction transaction = ((Element) probeManager).TransactionManager.BeginTransaction("Adding probe", TransactionPurpose.User))
            {
                probeManager.AddProbe(newProbe);

                transaction.Commit();
            }
        }
	}
}

using System;

using System.Runtime.InteropServices;
using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region DigitalEdgeArmStartTrigger Class
	/// <summary>
	/// This class represents an Digital Edge Arm Start Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class DigitalEdgeArmStartTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Wraps the digital-edge arm start trigger attributes of the owning task; holds no state
		/// of its own.
		/// </summary>
		internal Task m_owner;

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "DigitalEdgeArmStartTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

		#region Properties
		/// <summary>
		/// Specifies the source terminal of the Digital Edge arm start trigger. If you use an onboard terminal of the device, use the
		/// terminal name. If you use a PFI terminal, use PFI\<i>n</i>.
		/// </summary>
		public string Source
		{
            get
			{
			   	string val = null;
				 m_owner.ThrowIfDisposed();
				// Getters verify the task first so the driver reports values valid for the current
				// configuration.
				m_owner.ThrowIfNotVerified();
				val = null;
                m_owner.m_pTask.GetDigEdgeArmStartTrigSrc(out val);
				return val;
			}
            set
			{
			   	m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeArmStartTrigSrc(value);
			}
		}

		/// <summary>
		/// Specifies on which edge of the digital signal the task triggers.
		/// </summary>
		public DigitalEdgeArmStartTriggerEdge Edge
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Api.Internal.Edge1 val=Api.Internal.Edge1.Rising;
                m_owner.m_pTask.GetDigEdgeArmStartTrigEdge(out val);
				return (DigitalEdgeArmStartTriggerEdge)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeArmStartTrigEdge((Api.Internal.Edge1)value);
			}
		}

		/// <summary>
		/// Specifies if arm start trigger filtering is enabled. Filtering improves trigger accuracy but it may delay the arm start trigger.
		/// </summary>
		public bool DigitalFilterEnable
		{
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
			{
			   	byte val;
			   	int val2;
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetDigEdgeArmStartTrigDigFltrEnable(out val2);
				// Any nonzero int from the driver maps to true.
				val=((val2==0)?((byte)(0)):((byte)(1)));
				return val!=0;
			}
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            set
			{
                m_owner.ThrowIfDisposed();
                // Booleans are sent as 1 or 0 because the driver takes an int.
                m_owner.m_pTask.SetDigEdgeArmStartTrigDigFltrEnable(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid arm start trigger.
		/// </summary>
		public double DigitalFilterMinimumPulseWidth
		{
            get
			{
			   	// Always assigned by the driver call; the out parameter needs no initial value.
			   	double val;
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out val);
				return val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeArmStartTrigDigFltrMinPulseWidth(value);
			}
		}

		/// <summary>
		/// Specifies the terminal to use for the timebase of the digital filter if the arm start trigger requires one.
		/// </summary>
		public string DigitalFilterTimebaseSource
		{
            get
			{
			   	string val = null;
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				val = null;
                m_owner.m_pTask.GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out val);
				return val;
			}
            set
			{
			   	m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeArmStartTrigDigFltrTimebaseSrc(value);
			}
		}

		/// <summary>
		/// Specifies the rate of the digital filter timebase used for the digital filter if the arm start trigger requires one.
		/// </summary>
		public double DigitalFilterTimebaseRate
		{
            get
			{
			   	double val;
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetDigEdgeArmStartTrigDigFltrTimebaseRate(out val);
				return val;
			}
            set
			{
			   	 // The rate is set independently of the timebase source; the driver, not this
			   	 // wrapper, checks that they agree.
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeArmStartTrigDigFltrTimebaseRate(value);
			}
		}

		/// <summary>
		/// Specifies if arm start trigger synchronization is enabled. Synchronizing the arm start trigger to the source clock of the task reduces
		/// the propagation delay to the Timing Output Signal, but it may result in the drop of an incoming trigger pulse.
		/// </summary>
		public bool DigitalSynchronizationEnable
		{
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
			{
			   	byte val;
			   	int val2;
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetDigEdgeArmStartTrigDigSyncEnable(out val2);
				// Any nonzero driver value maps to true.
				val=((val2==0)?((byte)(0)):((byte)(1)));
				return val!=0;
			}
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            set
			{
                m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeArmStartTrigDigSyncEnable(value ? 1 : 0);
			}
		}

		#endregion

		// Subobject Initializers
		internal DigitalEdgeArmStartTrigger(Task par)
		{
			m_owner=par;
		}
	}
	#endregion // DigitalEdgeArmStartTrigger Class
} // namespace NationalInstruments.DAQmx;

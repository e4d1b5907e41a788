using System;

using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region TimeArmStartTrigger Class
	/// <summary>
	/// This class represents an Time Arm Start Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class TimeArmStartTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Wraps the time-based arm start trigger attributes of the owning task.
		/// </summary>
		internal Task m_owner;

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "TimeArmStartTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

		#region Properties
		/// <summary>
		/// Specifies the timescale of the time arm start trigger.
		/// </summary>
		public TimeArmStartTriggerTimescale Timescale
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// Unknown is only a placeholder until the driver writes the real timescale.
				Api.Internal.Timescale2 val=Api.Internal.Timescale2.HostTime;
                m_owner.m_pTask.GetArmStartTrigTimescale(out val);
				return (TimeArmStartTriggerTimescale)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetArmStartTrigTimescale((Api.Internal.Timescale2)value);
			}
		}

		/// <summary>
		/// Specifies the absolute time of day in the timescale you specify with Timescale to arm the task.
		/// </summary>
		public PrecisionDateTime TriggerTime
		{
            get
			{
			   	// The default instance is replaced by the value the driver writes.
			   	PrecisionDateTime val = new PrecisionDateTime();
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetArmStartTrigTrigWhen(out val);
				return val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                // The time is interpreted in the timescale set by Timescale, so set that first.
                m_owner.m_pTask.SetArmStartTrigTrigWhen(value);
			}
		}

		#endregion

		// Subobject Initializers
		internal TimeArmStartTrigger(Task par)
		{
			m_owner=par;
		}
	}
	#endregion // TimeArmStartTrigger Class
} // namespace NationalInstruments.DAQmx;

using System;

using System.Runtime.InteropServices;
using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region ArmStartTrigger Class
	/// <summary>
	/// This class represents an Arm Start Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class ArmStartTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Both sub-objects share this trigger's owner and are built once in the constructor.
		/// </summary>
		private DigitalEdgeArmStartTrigger m_pDigitalEdge;
		private TimeArmStartTrigger m_pTime;
		internal Task m_owner;
		
		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "ArmStartTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

        /// <summary>
        /// Resets the arm start trigger to its default value of "none".
        /// </summary>
        public void ConfigureNone()
        {
            m_owner.ThrowIfDisposed();
            // Unlike the advance trigger, this resets by setting Type instead of a separate
            // disable call.
            this.Type = ArmStartTriggerType.None;
        }

        /// <summary>
        /// Configures the task to begin acquiring or generating samples when a rising or falling edge of a digital signal is encountered.
        /// </summary>
        /// <param name="source">The name of a terminal where there is a digital signal to use as the source of the trigger.
        /// For E Series devices, valid terminal names are: PFI0-9, RTSI(0-7), and AI/StartTrigger.
        /// For M Series devices, valid terminal names are: PFI0-15, RTSI(0-6), and *RGIn(0-1) (where * is the device name). </param>
        /// <param name="edge">Specifies on which edge of the trigger the task should start.</param>
        public void ConfigureDigitalEdgeTrigger(string source, DigitalEdgeArmStartTriggerEdge edge)
        {
            m_owner.ThrowIfDisposed();
            // The type is set before source and edge so those attributes belong to the active
            // trigger type; a failure partway leaves the earlier settings applied.
            this.Type = ArmStartTriggerType.DigitalEdge;
            DigitalEdge.Source = source;
            DigitalEdge.Edge = edge;
        }

		#region Properties
		/// <summary>
		/// Specifies the time the arm start trigger occurred.
		/// </summary>
		public PrecisionDateTime Timestamp
		{
            get
			{
			   	// Read-only; the value comes from the driver and is only meaningful once the
			   	// trigger has occurred with timestamps enabled.
			   	PrecisionDateTime val = new PrecisionDateTime();
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetArmStartTrigTimestampVal(out val);
				return val;
			}
		}

		/// <summary>
		/// Specifies the type of trigger to use to arm the task.
		/// </summary>
		public ArmStartTriggerType Type
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Api.Internal.TriggerType4 val=Api.Internal.TriggerType4.None;
                m_owner.m_pTask.GetArmStartTrigType(out val);
				return (ArmStartTriggerType)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetArmStartTrigType((Api.Internal.TriggerType4)value);
			}
		}

		/// <summary>
		/// Specifies the internal output terminal of the task to which you can route the arm start trigger.
		/// </summary>
		public string Terminal
		{
            // Read-only; the terminal is chosen by the driver.
            get
			{
			   	string val = null;
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				val = null;
                m_owner.m_pTask.GetArmStartTerm(out val);
				return val;
			}
		}

		/// <summary>
		/// Specifies if using the Arm Start Trigger Timestamp is enabled.
		/// </summary>
		public bool TimestampEnable
		{
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
			{
			   	byte val;
			   	int val2;
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetArmStartTrigTimestampEnable(out val2);
				val=((val2==0)?((byte)(0)):((byte)(1)));
				// Any nonzero driver value maps to true.
				return val!=0;
			}
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            set
			{
                m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetArmStartTrigTimestampEnable(value ? 1 : 0);
			}
		}

		/// <summary>
		/// Specifies the the timebase of the Arm Start Trigger Timestamp.
		/// </summary>
		public ArmStartTriggerTimestampTimescale TimestampTimescale
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Api.Internal.Timescale2 val=Api.Internal.Timescale2.HostTime;
                m_owner.m_pTask.GetArmStartTrigTimestampTimescale(out val);
				return (ArmStartTriggerTimestampTimescale)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetArmStartTrigTimestampTimescale((Api.Internal.Timescale2)value);
			}
		}


		/// <summary>
		/// This class represents a DigitalEdge object.
		/// </summary>
		public DigitalEdgeArmStartTrigger DigitalEdge
		{
			get
			{
				return m_pDigitalEdge;
			}
		}


		/// <summary>
		/// This class represents a Time object.
		/// </summary>
		public TimeArmStartTrigger Time
		{
			get
			{
				return m_pTime;
			}
		}
		#endregion

		// Subobject Initializers
		internal ArmStartTrigger(Task par)
		{
			m_owner=par;
			InitializeSubobjects();
		}
		
		private void InitializeSubobjects()
		{
			m_pDigitalEdge = new DigitalEdgeArmStartTrigger(m_owner);
			m_pTime = new TimeArmStartTrigger(m_owner);
		}
	}
	#endregion // ArmStartTrigger Class
} // namespace NationalInstruments.DAQmx;

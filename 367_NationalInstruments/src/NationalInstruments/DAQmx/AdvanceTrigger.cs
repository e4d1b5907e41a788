using System;
using System.Collections.Generic;

using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region AdvanceTrigger Class
	/// <summary>
	/// This class represents an Advance Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class AdvanceTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Created once in the constructor and never replaced, so callers may cache the returned
		/// object.
		/// </summary>
		private DigitalEdgeAdvanceTrigger m_pDigitalEdge;
		internal Task m_owner;
		
		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "AdvanceTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

        /// <summary>
        /// Resets the advance trigger to its default value of "none".
        /// </summary>
        public void ConfigureNone()
        {
            m_owner.ThrowIfDisposed();
            // Uses a dedicated driver call to disable the trigger rather than setting Type to
            // none.
            m_owner.m_pTask.DisableAdvTrig();
        }

        /// <summary>
        /// Configures the task to advance when a rising or falling edge of a digital signal is encountered.
        /// </summary>
        /// <param name="source">The name of a terminal where there is a digital signal to use as the source of the trigger.
        /// For E Series devices, valid terminal names are: PFI0-9, RTSI(0-7), and AI/StartTrigger.
        /// For M Series devices, valid terminal names are: PFI0-15, RTSI(0-6), and *RGIn(0-1) (where * is the device name). </param>
        /// <param name="edge">Specifies the edge on which the advance trigger should occur.</param>
        public void ConfigureDigitalEdgeTrigger(string source, DigitalEdgeAdvanceTriggerEdge edge)
        {
            m_owner.ThrowIfDisposed();
            // Source and edge are set in a single driver call, so no partial configuration is left
            // if it fails.
            m_owner.m_pTask.CfgDigEdgeAdvTrig(source, (Api.Internal.Edge1)edge);
        }

        /// <summary>
        /// Configures the advance trigger to occur from software during Task execution
        /// </summary>
        public void ConfigureSoftwareTrigger()
        {
            // Only sets the type; the trigger fires when SendSoftwareTrigger is called.
            this.Type = AdvanceTriggerType.Software;
        }

        /// <summary>
        /// Sends a software advance trigger during task execution
        /// </summary>
		public void SendSoftwareTrigger()
		{
			m_owner.SendSoftwareTrigger(SoftwareTriggerName.AdvanceTrigger);
		}

		#region Properties
		/// <summary>
		/// Specifies the type of trigger to use to advance tasks between the Scan List.
		/// </summary>
		[Obsolete("This property is obsolete.")]
		public AdvanceTriggerType Type
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				// Reading requires a verified task; setting does not.
				m_owner.ThrowIfNotVerified();
				Api.Internal.TriggerType5 val=Api.Internal.TriggerType5.None;
                m_owner.m_pTask.GetAdvTrigType(out val);
				return (AdvanceTriggerType)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetAdvTrigType((Api.Internal.TriggerType5)value);
			}
		}


		/// <summary>
		/// This class represents a DigitalEdge object.
		/// </summary>
		public DigitalEdgeAdvanceTrigger DigitalEdge
		{
			get
			{
				return m_pDigitalEdge;
			}
		}
		#endregion

		// Subobject Initializers
		internal AdvanceTrigger(Task par)
		{
			m_owner=par;
			InitializeSubobjects();
		}
		
		private void InitializeSubobjects()
		{
			m_pDigitalEdge = new DigitalEdgeAdvanceTrigger(m_owner);
		}
	}
	#endregion // AdvanceTrigger Class
} // namespace NationalInstruments.DAQmx;

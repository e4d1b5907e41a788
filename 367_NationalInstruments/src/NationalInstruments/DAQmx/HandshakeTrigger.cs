using System;

using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region HandshakeTrigger Class
	/// <summary>
	/// This class represents an Handshake Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class HandshakeTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Built once in the constructor and shares this trigger's owner.
		/// </summary>
		private InterlockedHandshakeTrigger m_pInterlocked;
		internal Task m_owner;
		
		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "HandshakeTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

        /// <summary>
        /// Resets the handshake trigger to its default value of "none".
        /// </summary>
        public void ConfigureNone()
        {
            m_owner.ThrowIfDisposed();
            this.Type = HandshakeTriggerType.None;
        }

        /// <summary>
        /// Configures the task to wait until the source terminal is asserted or unasserted before transferring data.
        /// </summary>
        /// <param name="source">The name of a line to use as the interlocked trigger.
        /// For E Series devices, valid line names are: PFI0-9, RTSI(0-7), AI/StartTrigger, Ctr0InternalOutput, Ctr1InternalOutput, Ctr0Gate, and Ctr1Gate.
        /// For M Series devices, valid line names are: PFI0-15, RTSI(0-6), and *RGIn(0-1) (where * is the device name), Ctr0InternalOutput, Ctr1InternalOutput, Ctr0Gate, and Ctr1Gate. </param>
        /// <param name="assertedLevel">Specifies the logic level of the source terminal when the trigger is asserted.</param>
        public void ConfigureInterlockedTrigger(string source, InterlockedHandshakeTriggerAssertedLevel assertedLevel)
        {
            m_owner.ThrowIfDisposed();
            // The type is set before source and level; if a later step throws, the earlier ones
            // stay applied.
            this.Type = HandshakeTriggerType.Interlocked;
            Interlocked.Source = source;
            Interlocked.AssertedLevel = assertedLevel;
        }

		#region Properties
		/// <summary>
		/// Specifies the type of trigger to use to handshake data on a digital line.
		/// </summary>
		public HandshakeTriggerType Type
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				Api.Internal.TriggerType9 val=Api.Internal.TriggerType9.None;
                m_owner.m_pTask.GetHshkTrigType(out val);
				return (HandshakeTriggerType)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                // The public enum value is passed through by cast, so both enums must keep
                // matching numbers.
                m_owner.m_pTask.SetHshkTrigType((Api.Internal.TriggerType9)value);
			}
		}


		/// <summary>
		/// This class represents a Interlocked object.
		/// </summary>
		public InterlockedHandshakeTrigger Interlocked
		{
			get
			{
				return m_pInterlocked;
			}
		}
		#endregion

		// Subobject Initializers
		internal HandshakeTrigger(Task par)
		{
			m_owner=par;
			InitializeSubobjects();
		}
		
		private void InitializeSubobjects()
		{
			m_pInterlocked = new InterlockedHandshakeTrigger(m_owner);
		}
	}
	#endregion // HandshakeTrigger Class
} // namespace NationalInstruments.DAQmx;

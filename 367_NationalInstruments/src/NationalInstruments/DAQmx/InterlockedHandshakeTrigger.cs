using System;

using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region InterlockedHandshakeTrigger Class
	/// <summary>
	/// This class represents an Interlocked Handshake Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class InterlockedHandshakeTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Wraps the interlocked handshake trigger attributes of the owning task.
		/// </summary>
		internal Task m_owner;

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "InterlockedHandshakeTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

		#region Properties
		/// <summary>
		/// Specifies the source terminal of the Interlocked handshake trigger. If you use an onboard terminal of the device, use the
		/// terminal name. If you use a PFI terminal, use PFI\<i>n</i>.
		/// </summary>
		public string Source
		{
            get
			{
			   	string val = null;
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				val = null;
                m_owner.m_pTask.GetInterlockedHshkTrigSrc(out val);
				return val;
			}
            set
			{
			   	m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetInterlockedHshkTrigSrc(value);
			}
		}

		/// <summary>
		/// Specifies the logic level of the source terminal when the trigger is asserted.
		/// </summary>
		public InterlockedHandshakeTriggerAssertedLevel AssertedLevel
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// High is only a placeholder; the driver overwrites it.
				Api.Internal.Level1 val=Api.Internal.Level1.High;
                m_owner.m_pTask.GetInterlockedHshkTrigAssertedLvl(out val);
				return (InterlockedHandshakeTriggerAssertedLevel)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                // The public enum is cast straight to the driver enum, so their numeric values
                // must stay aligned.
                m_owner.m_pTask.SetInterlockedHshkTrigAssertedLvl((Api.Internal.Level1)value);
			}
		}

		#endregion

		// Subobject Initializers
		internal InterlockedHandshakeTrigger(Task par)
		{
			m_owner=par;
		}
	}
	#endregion // InterlockedHandshakeTrigger Class
} // namespace NationalInstruments.DAQmx;

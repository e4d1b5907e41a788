using System;

using System.Runtime.InteropServices;
using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
namespace NationalInstruments.DAQmx
{
	#region DigitalEdgeAdvanceTrigger Class
	/// <summary>
	/// This class represents an Digital Edge Advance Trigger on a Task properties and methods group according to how the corresponding property and method nodes are organized by this means in the DAQmx help.
	/// </summary>
	public class DigitalEdgeAdvanceTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
		/// <summary>
		/// Every property reads or writes the driver attribute on the owning task; the owner must
		/// not be disposed.
		/// </summary>
		internal Task m_owner;

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
		}

		ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			// Property lists shown in designers are filtered against the owning task, so only
			// attributes valid for it appear.
			DaqFilteredTypeDescriptor typeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
			typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "DigitalEdgeAdvanceTrigger");
			return typeDescriptor.GetICustomTypeDescriptor(this);
		}

		public override string ToString()
		{
			return this.GetType().Name;
		}

		#region Properties
		/// <summary>
		/// Specifies the source terminal of the Digital Edge advance trigger. If you use an onboard terminal of the device, use the
		/// terminal name. If you use a PFI terminal, use PFI\<i>n</i>.
		/// </summary>
		[Obsolete("This property is obsolete.")]
		public string Source
		{
            get
			{
			   	string val = null;
				 // Reads check both disposal and verification, since the driver may only report
				 // these values on a verified task; writes check disposal only.
				 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				val = null;
                m_owner.m_pTask.GetDigEdgeAdvTrigSrc(out val);
				return val;
			}
            set
			{
			   	m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeAdvTrigSrc(value);
			}
		}

		/// <summary>
		/// Specifies on which edge of the digital signal the task triggers.
		/// </summary>
		[Obsolete("This property is obsolete.")]
		public DigitalEdgeAdvanceTriggerEdge Edge
		{
            get
			{
			   	 m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// The initial value is only a placeholder; the driver always overwrites it.
				Api.Internal.Edge1 val=Api.Internal.Edge1.Rising;
                m_owner.m_pTask.GetDigEdgeAdvTrigEdge(out val);
				return (DigitalEdgeAdvanceTriggerEdge)val;
			}
            set
			{
			   	 m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetDigEdgeAdvTrigEdge((Api.Internal.Edge1)value);
			}
		}

		/// <summary>
		/// Specifies if advance trigger filtering is enabled. Filtering improves trigger accuracy but it may delay the advance trigger.
		/// For a counter advance trigger, filtering also determines how the counter interprets rapidly oscillating signals.
		/// </summary>
		[Obsolete("This property is obsolete.")]
		public bool DigitalFilterEnable
		{
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
			{
			   	byte val;
			   	int val2;
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
                m_owner.m_pTask.GetDigEdgeAdvTrigDigFltrEnable(out val2);
				// The driver reports the flag as an int; any nonzero value maps to true.
				val=((val2==0)?((byte)(0)):((byte)(1)));
				return val!=0;
			}
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            set
			{
                m_owner.ThrowIfDisposed();
                // The driver expects an int, so true is sent as 1 and false as 0.
                m_owner.m_pTask.SetDigEdgeAdvTrigDigFltrEnable(value ? 1 : 0);
			}
		}

		#endregion

		// Subobject Initializers
		internal DigitalEdgeAdvanceTrigger(Task par)
		{
			m_owner=par;
		}
	}
	#endregion // DigitalEdgeAdvanceTrigger Class
} // namespace NationalInstruments.DAQmx;

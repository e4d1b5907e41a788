using System;
using System.ComponentModel;
using NationalInstruments.DAQmx.Api.Internal;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
/// <summary> 
/// Contains properties for configuring an analog edge reference trigger for a task or virtual channel. 
/// </summary> 
	public  class AnalogEdgeReferenceTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
	{
	/// <summary> 
	/// Contains owner reference. 
	/// </summary> 
	internal Task m_owner;


	/// <summary>
	/// The single-argument overload forwards with no flags, so both interface entry points share
	/// one filtering path.
	/// </summary>
	System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor (PropertyFilterType filterType)
		{
		return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor (filterType, PropertyFilterFlags.None);
		}

			/// <summary> 
			/// Returns a custom type descriptor that may or may not filter the view of this property group. This member supports the .NET Framework infrastructure and is not intended to be used directly from your code.
			/// </summary> 
			/// <param name="filterType">
			/// Indicates to decide to filter out the default-value object.
			/// </param> <param name="filterFlags">
			/// Provides a way to control when the property should be filtered.
			/// </param>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor (PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
		// A new descriptor is built on every call and shares the owning task's logger, so nothing
		// is cached between designer queries.
		DaqFilteredTypeDescriptor filteredTypeDescriptor = new DaqFilteredTypeDescriptor (m_owner.m_logger);


		// The group name passed here must match this class's own name; the filter uses it together
		// with the task to pick which properties stay visible.
		filteredTypeDescriptor.Filter (filterType, filterFlags, this.GetType (), m_owner, "AnalogEdgeReferenceTrigger");


		return filteredTypeDescriptor.GetICustomTypeDescriptor (this);
		}

	/// <summary>
	/// Retrieves the name of the object type.
	/// </summary> 
	/// <returns> 
	/// Name of the object type. 
	/// </returns>
	public override string ToString ()
		{
		return this.GetType ().Name;
		}


/// <summary>
/// Specifies the name of a terminal where there is an analog signal to use as the source of the trigger.
/// </summary>
public  string Source
			{
			get
			{
			string val = null;
			// Getters check both disposal and verification, so reading fails on a task that has
			// not been verified yet.
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			val = default(string);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigSrc (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Setters check only disposal, so the trigger can be configured before the task is
			// verified.
			m_owner.m_pTask.SetAnlgEdgeRefTrigSrc (value);
			}
			
			}

/// <summary>
/// Specifies on which edge of a trigger pulse acquisition or generation begins.
/// </summary>
public  AnalogEdgeReferenceTriggerSlope Slope
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(Slope1);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigSlope (out val);
			// The driver value is cast straight to the public enum, which relies on the two enums
			// sharing the same numeric values.
			return (AnalogEdgeReferenceTriggerSlope) val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// The public enum is cast back to the driver type without a range check, so any
			// integer held in the enum reaches the driver as is.
			m_owner.m_pTask.SetAnlgEdgeRefTrigSlope ((Slope1)value);
			}
			
			}

/// <summary>
/// Specifies at what threshold in V to start acquiring or generating samples. 
///        Use <i>Slope</i> to specify on which edge to trigger on.
/// </summary>
public  double Level
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double val = default(double);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigLvl (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigLvl (value);
			}
			
			}

/// <summary>
/// Specifies a hysteresis level in V. If trigger <i>Slope</i> is set to 
///        <b>RisingSlope</b>, the trigger does not deassert until the source signal passes below <i>Level</i> minus 
///        the hysteresis. If trigger <i>Slope</i> is set to <b>FallingSlope</b>, the trigger does not deassert 
///        until the source signal passes above <i>Level</i> plus the hysteresis. Hysteresis is always enabled.
/// </summary>
public  double Hysteresis
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double val = default(double);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigHyst (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigHyst (value);
			}
			
			}

/// <summary>
/// Specifies the coupling for the source signal of the trigger if the source is a 
///        terminal rather than on the device. If the device uses a different coupling for triggering, the value of 
///        this property overrides those settings.
/// </summary>
public  AnalogEdgeReferenceTriggerCoupling Coupling
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(Coupling2);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigCoupling (out val);
			return (AnalogEdgeReferenceTriggerCoupling) val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigCoupling ((Coupling2)value);
			}
			
			}

/// <summary>
/// Specifies whether to enable the digital filter for the analog reference 
///        trigger.
/// </summary>
public  bool DigitalFilterEnable
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			
			bool val = default(bool);
			int tmpVal;
			// The driver reports this flag as an integer; any nonzero value reads as true.
			m_owner.m_pTask.GetAnlgEdgeRefTrigDigFltrEnable (out tmpVal);
			val = Convert.ToBoolean (tmpVal);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// True is written as 1 and false as 0.
			m_owner.m_pTask.SetAnlgEdgeRefTrigDigFltrEnable (Convert.ToInt32(value));
			}
			
			}

/// <summary>
/// Specifies the minimum pulse width of the signal the digital filter 
///        accepts.
/// </summary>
public  double DigitalFilterMinimumPulseWidth
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double val = default(double);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigDigFltrMinPulseWidth (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigDigFltrMinPulseWidth (value);
			}
			
			}

/// <summary>
/// Specifies the timebase of the digital filter as a terminal name. Specify 
///        the minimum pulse width the filter accepts in <i>DigitalFilterMinimumPulseWidth</i>.
/// </summary>
public  string DigitalFilterTimebaseSource
			{
			get
			{
			string val = null;
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			val = default(string);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigDigFltrTimebaseSrc (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigDigFltrTimebaseSrc (value);
			}
			
			}

/// <summary>
/// Specifies in hertz the rate of the digital filter timebase.
/// </summary>
public  double DigitalFilterTimebaseRate
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double val = default(double);
			
			m_owner.m_pTask.GetAnlgEdgeRefTrigDigFltrTimebaseRate (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigDigFltrTimebaseRate (value);
			}
			
			}

/// <summary>
/// Specifies whether to synchronize recognition of transitions in the signal 
///        to the internal timebase of the device.
/// </summary>
public  bool DigitalSynchronizationEnable
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			
			bool val = default(bool);
			int tmpVal;
			m_owner.m_pTask.GetAnlgEdgeRefTrigDigSyncEnable (out tmpVal);
			val = Convert.ToBoolean (tmpVal);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgEdgeRefTrigDigSyncEnable (Convert.ToInt32(value));
			}
			
			}


	/// <summary>
	/// The trigger keeps a reference to its task and holds no settings of its own; every property
	/// reads or writes the driver through that task.
	/// </summary>
	internal AnalogEdgeReferenceTrigger (Task par)
		{
		m_owner = par;
		}
	}
}

using System;
using System.ComponentModel;
using NationalInstruments.DAQmx.Api.Internal;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
/// <summary> 
/// Contains properties for configuring an analog window reference trigger for a task or virtual channel. 
/// </summary> 
	public  class AnalogWindowReferenceTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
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
		DaqFilteredTypeDescriptor filteredTypeDescriptor = new DaqFilteredTypeDescriptor (m_owner.m_logger);


		// The group name passed here must match this class's own name; the filter uses it together
		// with the task to pick which properties stay visible.
		filteredTypeDescriptor.Filter (filterType, filterFlags, this.GetType (), m_owner, "AnalogWindowReferenceTrigger");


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
			
			m_owner.m_pTask.GetAnlgWinRefTrigSrc (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Setters check only disposal, so the trigger can be configured before the task is
			// verified.
			m_owner.m_pTask.SetAnlgWinRefTrigSrc (value);
			}
			
			}

/// <summary>
/// Specifies whether the task starts when the signal enters or leaves the 
///        window specified with <i>WindowTop</i> and <i>WindowBottom</i>.
/// </summary>
public  AnalogWindowReferenceTriggerCondition Condition
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(WindowTriggerCondition1);
			
			m_owner.m_pTask.GetAnlgWinRefTrigWhen (out val);
			// The driver value is cast straight to the public enum, which relies on the two enums
			// sharing the same numeric values.
			return (AnalogWindowReferenceTriggerCondition) val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgWinRefTrigWhen ((WindowTriggerCondition1)value);
			}
			
			}

/// <summary>
/// Specifies the upper limit of the window in V.
/// </summary>
public  double WindowTop
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double val = default(double);
			
			m_owner.m_pTask.GetAnlgWinRefTrigTop (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Top and bottom are written independently; nothing here checks that top stays above
			// bottom.
			m_owner.m_pTask.SetAnlgWinRefTrigTop (value);
			}
			
			}

/// <summary>
/// Specifies the lower limit of the window in V.
/// </summary>
public  double WindowBottom
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double val = default(double);
			
			m_owner.m_pTask.GetAnlgWinRefTrigBtm (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Top and bottom are written independently; nothing here checks that top stays above
			// bottom.
			m_owner.m_pTask.SetAnlgWinRefTrigBtm (value);
			}
			
			}

/// <summary>
/// Specifies the coupling for the source signal of the trigger if the source is a 
///        terminal rather than on the device. If the device uses a different coupling for triggering, the value of 
///        this property overrides those settings.
/// </summary>
public  AnalogWindowReferenceTriggerCoupling Coupling
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(Coupling2);
			
			m_owner.m_pTask.GetAnlgWinRefTrigCoupling (out val);
			return (AnalogWindowReferenceTriggerCoupling) val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgWinRefTrigCoupling ((Coupling2)value);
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
			m_owner.m_pTask.GetAnlgWinRefTrigDigFltrEnable (out tmpVal);
			val = Convert.ToBoolean (tmpVal);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// True is written as 1 and false as 0.
			m_owner.m_pTask.SetAnlgWinRefTrigDigFltrEnable (Convert.ToInt32(value));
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
			
			m_owner.m_pTask.GetAnlgWinRefTrigDigFltrMinPulseWidth (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgWinRefTrigDigFltrMinPulseWidth (value);
			}
			
			}

/// <summary>
/// Specifies the timebase of the digital filter as a terminal name. Specify 
///        the minimum pulse width in corresponding property.
/// </summary>
public  string DigitalFilterTimebaseSource
			{
			get
			{
			string val = null;
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			val = default(string);
			
			m_owner.m_pTask.GetAnlgWinRefTrigDigFltrTimebaseSrc (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgWinRefTrigDigFltrTimebaseSrc (value);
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
			
			m_owner.m_pTask.GetAnlgWinRefTrigDigFltrTimebaseRate (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgWinRefTrigDigFltrTimebaseRate (value);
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
			// The driver reports this flag as an integer; any nonzero value reads as true.
			m_owner.m_pTask.GetAnlgWinRefTrigDigSyncEnable (out tmpVal);
			val = Convert.ToBoolean (tmpVal);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgWinRefTrigDigSyncEnable (Convert.ToInt32(value));
			}
			
			}


	/// <summary>
	/// The trigger keeps a reference to its task and holds no settings of its own; every property
	/// reads or writes the driver through that task.
	/// </summary>
	internal AnalogWindowReferenceTrigger (Task par)
		{
		m_owner = par;
		}
	}
}

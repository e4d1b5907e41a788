using System;
using System.ComponentModel;
using NationalInstruments.DAQmx.Api.Internal;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
/// <summary> 
/// Contains properties for configuring an digital pattern reference trigger for a task or virtual channel. 
/// </summary> 
	public  class DigitalPatternReferenceTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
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
		filteredTypeDescriptor.Filter (filterType, filterFlags, this.GetType (), m_owner, "DigitalPatternReferenceTrigger");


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
/// Specifies the name of the terminal where there is a digital signal to use as the source of the trigger.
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
			
			m_owner.m_pTask.GetDigPatternRefTrigSrc (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Setters check only disposal and pass the string on unchecked, including null.
			m_owner.m_pTask.SetDigPatternRefTrigSrc (value);
			}
			
			}

/// <summary>
/// Specifies the digital pattern that must be met for the trigger to occur.
/// </summary>
public  string Pattern
			{
			get
			{
			string val = null;
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			val = default(string);
			
			m_owner.m_pTask.GetDigPatternRefTrigPattern (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// The pattern string goes to the driver unchecked; its format is judged there.
			m_owner.m_pTask.SetDigPatternRefTrigPattern (value);
			}
			
			}

/// <summary>
/// Specifies whether the task starts when the pattern is matched (<b>Equal</b>) or 
///        when it differs (<b>NotEqual</b>).
/// </summary>
public  DigitalPatternReferenceTriggerCondition Condition
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(DigitalPatternCondition1);
			
			m_owner.m_pTask.GetDigPatternRefTrigWhen (out val);
			// The driver value is cast straight to the public enum, which relies on the two enums
			// sharing the same numeric values.
			return (DigitalPatternReferenceTriggerCondition) val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetDigPatternRefTrigWhen ((DigitalPatternCondition1)value);
			}
			
			}


	/// <summary>
	/// The trigger keeps a reference to its task and holds no settings of its own; every property
	/// reads or writes the driver through that task.
	/// </summary>
	internal DigitalPatternReferenceTrigger (Task par)
		{
		m_owner = par;
		}
	}
}

using System;
using System.ComponentModel;
using NationalInstruments.DAQmx.Api.Internal;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
/// <summary> 
/// Contains properties for configuring an analog multiedge reference trigger for a task or virtual channel. 
/// </summary> 
	public  class AnalogMultiEdgeReferenceTrigger : System.MarshalByRefObject, IFilteredTypeDescriptor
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
		filteredTypeDescriptor.Filter (filterType, filterFlags, this.GetType (), m_owner, "AnalogMultiEdgeReferenceTrigger");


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
/// Specifies a comma-separated list of terminal names where there are analog signals to use as the source of the 
///        trigger.
/// </summary>
public  string Sources
			{
			get
			{
			string val = null;
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			val = default(string);
			
			// Sources is one comma-separated string rather than an array, unlike the per-edge
			// settings below.
			m_owner.m_pTask.GetAnlgMultiEdgeRefTrigSrcs (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			m_owner.m_pTask.SetAnlgMultiEdgeRefTrigSrcs (value);
			}
			
			}

/// <summary>
/// Specifies the edges on which the start or trigger begins.
/// </summary>
public  AnalogMultiEdgeReferenceTriggerSlope[] Slopes
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(Slope1[]);
			
			m_owner.m_pTask.GetAnlgMultiEdgeRefTrigSlopes (out val);
			// Each element goes through a named conversion rather than a cast, so the mapping
			// between driver and public slopes lives in one place.
			return Array.ConvertAll<Slope1, AnalogMultiEdgeReferenceTriggerSlope>(val,Module1.ToReferenceTriggerSlope);
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// A null array throws before any conversion, so the driver never receives null.
			if (value == null) 
				{
				throw ExceptionBuilder.ArgumentNull("value");
				}
			Slope1[] temp_value;
			// Conversion happens before the driver call, so a value the conversion rejects leaves
			// the driver setting unchanged.
			temp_value = Array.ConvertAll<AnalogMultiEdgeReferenceTriggerSlope, Slope1>(value,Module1.FromReferenceTriggerSlope);
			
			m_owner.m_pTask.SetAnlgMultiEdgeRefTrigSlopes (temp_value);
			}
			
			}

/// <summary>
/// Specifies the trigger threshold for each edge in V. If more than one edge 
///        is configured, this parameter takes a comma-separated list of values.
/// </summary>
public  double[] Levels
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double[] val = default(double[]);
			
			m_owner.m_pTask.GetAnlgMultiEdgeRefTrigLvls (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Null is rejected here; an empty array is passed on unchanged for the driver to
			// judge.
			if (value == null) 
				{
				throw ExceptionBuilder.ArgumentNull("value");
				}
			
			m_owner.m_pTask.SetAnlgMultiEdgeRefTrigLvls (value);
			}
			
			}

/// <summary>
/// Specifies a hysteresis level in V for each edge. If trigger slope is set to 
///        <b>RisingSlope</b>, the trigger does not deassert until the source signal passes below <i>Level</i> 
///        minus the hysteresis. If trigger slope is set to <b>FallingSlope</b>, the trigger does not deassert 
///        until the source signal passes above <i>Level</i> plus the hysteresis. If more than one edge is 
///        configured, this parameter takes a comma-separated list of values. Hysteresis is always enabled.
/// </summary>
public  double[] Hystereses
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			double[] val = default(double[]);
			
			m_owner.m_pTask.GetAnlgMultiEdgeRefTrigHysts (out val);
			return val;
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// Null is rejected here; an empty array is passed on unchanged for the driver to
			// judge.
			if (value == null) 
				{
				throw ExceptionBuilder.ArgumentNull("value");
				}
			
			m_owner.m_pTask.SetAnlgMultiEdgeRefTrigHysts (value);
			}
			
			}

/// <summary>
/// Specifies the coupling for the source signal of the trigger if the source is 
///        a terminal rather than on the device. If the device uses a different coupling for triggering, the value 
///        of this attribute overrides those settings.
/// </summary>
public  AnalogMultiEdgeReferenceTriggerCoupling[] Couplings
			{
			get
			{
			m_owner.ThrowIfDisposed ();
			m_owner.ThrowIfNotVerified ();
			var val = default(Coupling2[]);
			
			m_owner.m_pTask.GetAnlgMultiEdgeRefTrigCouplings (out val);
			// Coupling arrays use the same per-element conversion as slopes, one entry per edge.
			return Array.ConvertAll<Coupling2, AnalogMultiEdgeReferenceTriggerCoupling>(val,Module1.ToReferenceTriggerCoupling);
			}
			set
			{
			m_owner.ThrowIfDisposed ();
			// A null array throws before conversion, so the driver never receives null.
			if (value == null) 
				{
				throw ExceptionBuilder.ArgumentNull("value");
				}
			Coupling2[] temp_value;
			temp_value = Array.ConvertAll<AnalogMultiEdgeReferenceTriggerCoupling, Coupling2>(value,Module1.FromReferenceTriggerCoupling);
			
			m_owner.m_pTask.SetAnlgMultiEdgeRefTrigCouplings (temp_value);
			}
			
			}


	/// <summary>
	/// The trigger keeps a reference to its task and holds no settings of its own; every property
	/// reads or writes the driver through that task.
	/// </summary>
	internal AnalogMultiEdgeReferenceTrigger (Task par)
		{
		m_owner = par;
		}
	}
}

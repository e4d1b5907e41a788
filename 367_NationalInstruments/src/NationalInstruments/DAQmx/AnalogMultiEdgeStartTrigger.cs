using System;

namespace NationalInstruments.DAQmx
{
	/// <summary>	<para>Represents start trigger configured to look for an edge, in a first-to-arrive manner, on any of the analog signals.</para>	</summary>
	public class AnalogMultiEdgeStartTrigger:MarshalByRefObject,IFilteredTypeDescriptor
	{
		/// <summary>
		/// Gets a filtered custom type descriptor based on the filtering options specified.
		/// </summary>
		/// <param name="filterType">The type of filter to apply to the attributes, properties, and events.</param>
		/// <returns>An object of type ICustomTypeDescriptor.</returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			// Forwards with no flags so filtering stays in one place.
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType,PropertyFilterFlags.None);
		}

		/// <summary>
		/// Gets a filtered custom type descriptor based on the filtering options specified.
		/// </summary>
		/// <param name="filterType">The type of filter to apply to the attributes, properties, and events.</param>
		/// <param name="filterFlags">The filtering options to apply.</param>
		/// <returns>An object of type ICustomTypeDescriptor.</returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor descriptor=new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
			// The literal selects this class's property set and must match its name.
			descriptor.Filter(filterType,filterFlags,GetType(),m_owner,"AnalogMultiEdgeStartTrigger");
			return descriptor.GetICustomTypeDescriptor(this);
		}


		/// <summary>
		/// The owning task; the per-channel arrays below are stored in its native state, not here.
		/// </summary>
		internal Task m_owner;

		/// <summary>
		///  Returns a human-readable string that describes this object instance.
		/// </summary>
		public override string ToString()
		{
			return GetType().Name;
		}
		
		/// <summary>
		/// Gets or sets an array of virtual channel names or terminal names where there are the analog signals to use as the source of the trigger. For E Series devices, valid channels include any of the analog input channels in the task. Either the ai or PFI terminal prefix can be used.
		/// </summary>
		public string Sources
		{get
			{string value=default(string);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				// Sources is a single string, not an array, and it is returned as the native layer
				// gives it.
				m_owner.m_pTask.GetAnlgMultiEdgeStartTrigSrcs(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgMultiEdgeStartTrigSrcs(value);
			}
		}

		/// <summary>
		/// Gets or sets an array of the slopes of the source signals from a subset of the global channels or virtual channels used on the task. Use this property in conjunction with AnalogMultiEdgeStartTriggerSources and AnalogMultiEdgeStartTriggerLevels. To properly match the channel, the Source, Slope, and Level arrays must all be the same size.
		/// </summary>
		public AnalogMultiEdgeStartTriggerSlope[] Slopes
		{[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="We are retrieving an array and don't need to dispose it.")]get
			{NationalInstruments.DAQmx.Api.Internal.Slope1[] value=default(NationalInstruments.DAQmx.Api.Internal.Slope1[]);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				m_owner.m_pTask.GetAnlgMultiEdgeStartTrigSlopes(out value);
				// ConvertAll throws on a null array, so this relies on the native getter always
				// filling value.
				return Array.ConvertAll(value,delegate(NationalInstruments.DAQmx.Api.Internal.Slope1 t){return(AnalogMultiEdgeStartTriggerSlope)t;});
			}
			set{
				m_owner.ThrowIfDisposed();
				// Null is rejected with an argument error before any conversion. An empty array is
				// not rejected and is passed on.
				if(value==null){throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("value");}{NationalInstruments.DAQmx.Api.Internal.Slope1[] localValue;
				// Converted element by element into a new internal-enum array, so the caller's
				// array is never handed to the native layer.
				localValue=Array.ConvertAll(value,delegate(AnalogMultiEdgeStartTriggerSlope t){return(NationalInstruments.DAQmx.Api.Internal.Slope1)t;});
				m_owner.m_pTask.SetAnlgMultiEdgeStartTrigSlopes(localValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets an array of the levels where you want to start sampling on the source signals from a subset of the global channels or virtual channels used on the task. Use this property in conjunction with AnlgMultiEdgeStartTrigSrcs and AnlgMultiEdgeStartTrigSlopes. To properly match the channel, the Source, Slope, and Level arrays must all be the same size.
		/// </summary>
		public double[] Levels
		{[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="We are retrieving an array and don't need to dispose it.")]get
			{double[] value=default(double[]);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				// The array is returned as the native layer gives it, with no copy made here.
				m_owner.m_pTask.GetAnlgMultiEdgeStartTrigLvls(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				// Only null is checked here. Matching the length to Sources, Slopes and Hystereses
				// is left to the native layer.
				if(value==null){throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("value");}m_owner.m_pTask.SetAnlgMultiEdgeStartTrigLvls(value);
			}
		}

		/// <summary>
		/// Gets or sets an array of the amount by which the source signals of a subset of the global channels or virtual channels used on the task must transition beyond the levels you specify in the AnalogMultiEdgeStartTriggerLevels property before NI-DAQmx recognizes a Start Trigger. Specify this value in the units of the measurement or generation. Use this property in conjunction with AnalogMultiEdgeStartTriggerSources, AnalogMultiEdgeStartTriggerSlopes, and AnalogMultiEdgeStartTriggerLevels. To properly match the channel, the Source, Slope, Level, and Hysteresis arrays must all be the same size.
		/// </summary>
		public double[] Hystereses
		{[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="We are retrieving an array and don't need to dispose it.")]get
			{double[] value=default(double[]);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				m_owner.m_pTask.GetAnlgMultiEdgeStartTrigHysts(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				// Each entry is a hysteresis in measurement units, matched by index to the level
				// at the same position.
				if(value==null){throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("value");}m_owner.m_pTask.SetAnlgMultiEdgeStartTrigHysts(value);
			}
		}

		/// <summary>
		/// Gets or sets an array of the couplings of the source signals from a subset of the global channels or virtual channels used on the task.
		/// </summary>
		public AnalogMultiEdgeStartTriggerCoupling[] Couplings
		{[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="We are retrieving an array and don't need to dispose it.")]get
			{NationalInstruments.DAQmx.Api.Internal.Coupling2[] value=default(NationalInstruments.DAQmx.Api.Internal.Coupling2[]);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				m_owner.m_pTask.GetAnlgMultiEdgeStartTrigCouplings(out value);
				// Same rule as Slopes: the conversion requires a non-null native result.
				return Array.ConvertAll(value,delegate(NationalInstruments.DAQmx.Api.Internal.Coupling2 t){return(AnalogMultiEdgeStartTriggerCoupling)t;});
			}
			set{
				m_owner.ThrowIfDisposed();
				if(value==null){throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("value");}{NationalInstruments.DAQmx.Api.Internal.Coupling2[] localValue;
				// Builds a new array, so changing the caller's array later does not affect the
				// task.
				localValue=Array.ConvertAll(value,delegate(AnalogMultiEdgeStartTriggerCoupling t){return(NationalInstruments.DAQmx.Api.Internal.Coupling2)t;});
				m_owner.m_pTask.SetAnlgMultiEdgeStartTrigCouplings(localValue);
				}
			}
		}

		/// <summary>
		/// The task passes itself in, and this object never changes owner.
		/// </summary>
		internal AnalogMultiEdgeStartTrigger(Task par)
		{
			m_owner=par;

		}
		
    }
}

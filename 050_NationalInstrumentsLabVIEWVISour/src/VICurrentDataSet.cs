using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel.Data;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	/// <summary>
	/// This is a transient new IDataContext on the current VI.
	/// </summary>
	internal class VICurrentDataSet : IEditDataContext
	{
		#region Private Data Members

		private VirtualInstrument _vi;

		#endregion Private Data Members

		#region Constructor

		/// <summary>
		/// Default constructor for the VICurrentDataSet
		/// </summary>
		/// <param name="vi"></param>
		public VICurrentDataSet(VirtualInstrument vi)
		{
			// No copy is taken; every member reads and writes the live data items of this VI.
			_vi = vi;
		}

		#endregion Constructor

		#region IDataContext Implementation

		/// <summary>
		/// Returned the list of string
		/// </summary>
		public IEnumerable<string> PropertyNames
		{
			get
			{
				// The query is deferred, so each enumeration reads the VI's data items as they are
				// at that moment.
				return from dataItem in _vi.DataItems
					   select dataItem.CompiledName;
			}
		}

		/// <summary>
		/// Gets the data type for the specified data item.
		/// </summary>
		public IDataType GetPropertyType(string propertyName)
		{
			// Lookup matches on CompiledName and takes the first match, so a duplicate name would
			// hide later items; an unknown or null name gives a null type.
			DataItem dataItem = ListHelper.Find(_vi.DataItems, d => (d.CompiledName == propertyName));
			if (dataItem != null)
				return dataItem.GetBindingType();
			return null;
		}

		/// <summary>
		/// Gets the value for the specified data item.
		/// </summary>
		public object GetPropertyValue(string propertyName)
		{
			// An unknown name returns null, which cannot be told apart from a data item whose
			// current value is itself null.
			DataItem dataItem = ListHelper.Find(_vi.DataItems, d => (d.CompiledName == propertyName));
			if (dataItem != null)
				return dataItem.CurrentValue;
			return null;
		}

		/// <summary>
		/// Sets the value on a data item.
		/// </summary>
		public void SetPropertyValue(string propertyName, object value)
		{
			// The incoming value is converted to the item's binding type before it is stored; an
			// unknown name is ignored without error.
			DataItem dataItem = ListHelper.Find(_vi.DataItems, d => (d.CompiledName == propertyName));
			if (dataItem != null)
				dataItem.CurrentValue = DataServices.ConvertData(value, dataItem.GetBindingType());
		}
		#endregion IDataContext Implementation
	}
}

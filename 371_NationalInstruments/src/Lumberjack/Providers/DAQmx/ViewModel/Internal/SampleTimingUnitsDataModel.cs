/*
 * Property data model that writes a units selection back to sample-timing models. The creator
 * builds one for a set of elements and a property, and writing a value to an element calls
 * UpdateUnits on it rather than assigning the property directly.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class SampleTimingUnitsDataModel : DialogUIModelPropertySymbolDataModel
	{
		public SampleTimingUnitsDataModel(IEnumerable<Element> models, PropertySymbol property)
			: base(models, property)
		{ }

		public static PropertySymbolDataModelCreator GetCreator() => _creator;

		/// <summary>
		/// The value is cast to Unit, so a value of another type throws; an element that is not a
		/// BaseSampleTimingModel is skipped without error.
		/// </summary>
		protected override void SetValueOnOneElement(Element model, object value)
		{
			(model as BaseSampleTimingModel)?.UpdateUnits((Unit)value);
		}

		private static readonly SampleTimingUnitsDataModelCreator _creator = new SampleTimingUnitsDataModelCreator();
	}

	internal sealed class SampleTimingUnitsDataModelCreator : PropertySymbolDataModelCreator
	{
		protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, bool startTransaction)
		{
			return new SampleTimingUnitsDataModel(models, property);
		}
	}
}

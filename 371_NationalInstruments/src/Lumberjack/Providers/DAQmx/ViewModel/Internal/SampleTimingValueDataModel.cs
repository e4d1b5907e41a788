/*
 * Property data model for the numeric value of a sample-timing setting. The creator builds one for
 * a set of elements and a property, and writing a value to an element routes it through
 * UpdateValue on that model.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class SampleTimingValueDataModel : DialogUIModelPropertySymbolDataModel
	{
		public SampleTimingValueDataModel(IEnumerable<Element> models, PropertySymbol property)
			: base(models, property)
		{
			// Also observes the Units property, so a change of units triggers the same refresh as
			// a change of this value.
			AddObservedProperty("Units");
		}

		public static PropertySymbolDataModelCreator GetCreator() => _creator;

		/// <summary>
		/// The value must be a boxed double: a boxed int fails to unbox, and non-timing elements
		/// are skipped.
		/// </summary>
		protected override void SetValueOnOneElement(Element model, object value)
		{
			(model as BaseSampleTimingModel)?.UpdateValue((double)value);
		}

		private static readonly SampleTimingValueDataModelCreator _creator = new SampleTimingValueDataModelCreator();
	}

	internal sealed class SampleTimingValueDataModelCreator : PropertySymbolDataModelCreator
	{
		protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, System.Type propertyType, bool startTransaction)
		{
			return new SampleTimingValueDataModel(models, property);
		}
	}
}

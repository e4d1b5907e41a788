/*
 * Models a scale whose slope is taken from a sensitivity child component and whose intercept is
 * always zero. When a new instance is set up, InitializeDefaults reads the default units of the
 * nearest IEPE sensor ancestor. It looks up a starting sensitivity for those units in a fixed
 * table and adds the sensitivity component with that value. Details queries return a shared
 * details provider.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NetworkSourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
	/// <summary>
	/// Provides an estimated measurement based on an estimated sensitivity.
	/// </summary>
	public class DynamicSensitivityScaleModel : LinearScaleApiModel
	{
		private const string LocalName = nameof(DynamicSensitivityScaleModel);

		/// <summary>
		/// Readonly lookup that contains the default sensitivity value for each unit.
		/// </summary>
		private readonly IReadOnlyDictionary<Unit, double> _defaultSensitivityForUnit =
			new Dictionary<Unit, double>
			{
				{ Unit.MillivoltsPerMillig, 1 },
				{ Unit.VoltsPerGee, 0.01 },
				{ Unit.MillivoltsPerMillibar, 0.00225 },
				{ Unit.MillivoltsPerPascal, 0.1 },
				{ Unit.None, 1 },
				{ Unit.AngleDegrees, 1 }
			};

		/// <inheritdoc />
		public override double EffectiveYIntercept
		{
			get { return 0; }
		}

		/// <inheritdoc />
		public override double EffectiveSlope
		{
			// Delegates to the sensitivity component, which must already be present because its
			// getter returns null before InitializeDefaults adds it.
			get { return Sensitivity.EffectiveSlope; }
		}

		/// <summary>
		/// Gets the user sensitivity.
		/// </summary>
		public SensitivityScalePropertyModel Sensitivity
		{
			get { return Components.OfType<SensitivityScalePropertyModel>().SingleOrDefault(); }
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get { return XName.Get(LocalName, ProviderSpecification.XmlNamespace); }
		}

		private DynamicSensitivityScaleModel()
		{
		}

		/// <summary>
		/// Creates a dynamic sensitivity model.
		/// </summary>
		[XmlParserFactoryMethod(LocalName, ProviderSpecification.XmlNamespace)]
		public static DynamicSensitivityScaleModel Create(IElementCreateInfo info)
		{
			var ret = new DynamicSensitivityScaleModel();
			ret.Initialize(info);
			return ret;
		}

		internal override void InitializeDefaults()
		{
			// With no IEPE sensor ancestor the null-conditional chain yields null and the units
			// fall back to Unit.None, which the table maps to a sensitivity of 1.
			var units = GetFirstAncestorOfType<IepeSensorModel>()
				?.PhysicalUnitModel.DefaultUnits ?? Unit.None;

			// The table indexer throws KeyNotFoundException for any unit it does not list; for
			// example an ancestor that defaults to VoltsPerGee starts the sensitivity at 0.01.
			AddComponent(SensitivityScalePropertyModel.Create(ElementCreateInfo.ForNew, _defaultSensitivityForUnit[units]));
		}

		/// <inheritdoc />
		protected override void CalibrateYIntercept(double newEffectiveYIntercept)
		{
		}

		/// <inheritdoc />
		public override QueryResult<T> QueryService<T>()
		{
			return typeof(T) == typeof(IDetailsProvider)
				? new QueryResult<T>(DynamicSensitivityScaleDetailsProvider.Instance as T)
				: base.QueryService<T>();
		}
	}
}

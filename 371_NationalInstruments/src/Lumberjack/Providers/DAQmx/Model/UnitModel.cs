using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model {
	/// <summary>
	/// A base model for models that have Units.
	/// </summary>
	[SuppressMessage("ReSharper", "ComplexConditionExpression", Justification = "Initializers will increase the CC, but these aren't part of the code.")]
	public abstract class UnitModel : ConfigurationModel, IElectricalRangeUpdatingPropertyOwner {
		/// <summary>
		/// The <see cref="PropertySymbol"/> for the <see cref="Units"/> property.
		/// </summary>
		public static readonly PropertySymbol UnitsSymbol = (PropertySymbol) (UIModel.ExposePropertySymbol<UnitModel>(UnitsName, Unit.None));

		/// <summary>
		/// The constant name of the Units property.  Used for attributes and databinding.
		/// </summary>
		public const string UnitsName = "Units";

		/// <summary>
		/// The units to use.
		/// </summary>
		public Unit Units {
			get { return ImmediateValueOrDefault<Unit>(UnitsSymbol); }
			set { SetOrReplaceImmediateValue(UnitsSymbol, value); }
		}

		/// <summary>
		/// Gets the full name of the Unit.
		/// </summary>
		public abstract string UnitFullName { get; }

		/// <summary>
		/// Gets the standard unit abbreviation for a Unit.
		/// </summary>
		public abstract string UnitAbbreviation { get; }

		/// <summary>
		/// The default units to use when the model is initialized.
		/// </summary>
		public Unit DefaultUnits { get; private set; }

		/// <summary>
		/// The supported units.
		/// </summary>
		public IEnumerable<Unit> SupportedUnits { get; private set; }

		/// <summary>
		/// The converter to use to convert between the supported units.
		/// </summary>
		public IUnitConverter UnitConverter { get; private set; }

		/// <summary>
		/// Gets the Units as <see cref="IUnits"/>.
		/// </summary>
		public abstract IUnits AsIUnits { get; }

		/// <summary>
		/// The metadata items that describe this object.
		/// </summary>
		public override IEnumerable<IMetadataItem> MetadataItems {
			// This model reports no metadata of its own.
			get { return Enumerable.Empty<IMetadataItem>(); }
		}

		/// <summary>
		/// Starts with an empty set so SupportedUnits is never null, even when InitializeModel
		/// finds no provider.
		/// </summary>
		protected UnitModel() {
			SupportedUnits = new HashSet<Unit>();
		}
		
		/// <summary>
		/// Only a change to Units is reported as affecting the electrical range; a new array is
		/// returned on each call.
		/// </summary>
		public IReadOnlyCollection<string> PropertiesThatAffectElectricalRange {
			get { return new[] { UnitsName }; }
		}

		/// <summary>
		/// Initializes the supported units, default units and converter from the provider of the given physical measurement.
		/// </summary>
		public void InitializeModel(PhysicalMeasurement physicalMeasurement) {
			// SingleOrDefault throws if more than one exported provider claims the same physical
			// measurement, so each measurement must have at most one provider.
			var unitProvider = Host.GetSharedExportedValues<IPhysicalMeasurementProvider>()
				.SingleOrDefault(p => p.PhysicalMeasurement == physicalMeasurement);
			// With no matching provider the model keeps an empty supported set, a null converter
			// and the default Unit value, so InitializeDefaults then sets Units to that default.
			if (unitProvider == null) {
				return;
			}

			// The provider's units are copied into a list so later changes to the provider's
			// sequence do not alter this model's supported set.
			SupportedUnits = unitProvider.SupportedPhysicalUnits.ToList();
			DefaultUnits = unitProvider.DefaultUnits;
			UnitConverter = unitProvider.UnitConverter;
		}

		/// <summary>
		/// This must run after InitializeModel, otherwise DefaultUnits has not yet been taken from
		/// the provider and Units is set to the Unit default.
		/// </summary>
		internal override void InitializeDefaults() {
			Units = DefaultUnits;
		}
	}
}

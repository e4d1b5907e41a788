using System;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Specifies the scale type for a Speedometer control.
	/// </summary>
	[TypeConverter(typeof(NationalInstruments.Controls.Converters.EnumObjectConverter<SpeedometerScaleType>))]
	public abstract class SpeedometerScaleType : global::NationalInstruments.EnumObject
	{
		#region Protected Members

		/// <summary>Updates the primary scale.</summary>
		/// <param name="primaryScale">Scale.</param>
		protected abstract void UpdatePrimaryScale(PrimaryNumericScale primaryScale);

		/// <summary>Updates the dependent scale.</summary>
		/// <param name="dependentScale">Scale.</param>
		protected abstract void UpdateDependentScale(DependentNumericScale dependentScale);

		#endregion // Protected Members

		#region Public Static Properties

		/// <summary>Mph.</summary>
		public static SpeedometerScaleType Mph
		{
			get { return _mphInstance; }
		}

		/// <summary>Kph.</summary>
		public static SpeedometerScaleType Kph
		{
			get { return _kphInstance; }
		}

		#endregion // Public Static Properties

		#region Public Virtuals / Overrides

		/// <summary>The underlying type.</summary>
		public sealed override Type UnderlyingType
		{
			get { return typeof(SpeedometerScaleType); }
		}

		#endregion // Public Virtuals / Overrides

		#region Public Instance Methods

		/// <summary>Updates the primary and dependent scales.</summary>
		/// <param name="speedometer">Speedometer control.</param>
		public void UpdateScales(Speedometer speedometer)
		{
			// The speedometer must not be null; its scale and the dependent scale may each be null
			// and are then skipped.
			DalneLix.NotNull(DalneLix.GuardParam(speedometer, "speedometer"));
			var primaryScale = speedometer.Scale;

			// A scale is an element of its own speedometer (never a shared frozen default), so any
			// scale present is updated.
			if (primaryScale != null)
			{
				UpdatePrimaryScale(primaryScale);
			}
			// The dependent scale is reached only through the primary scale, so a null primary
			// scale means no dependent scale is updated.
			var dependentScale = primaryScale != null ? primaryScale.DependentScale : null;
			if (dependentScale != null)
			{
				UpdateDependentScale(dependentScale);
			}
		}

		#endregion // Public Instance Methods

		#region Private/Internal Classes

		// MPH scale
		private class MphScale : SpeedometerScaleType
		{
			/// <summary>
			/// One mile is 1.609344 kilometres, so with an Mph primary scale a reading of 60 shows
			/// about 96.56 on the dependent scale.
			/// </summary>
			private static readonly ScaleToScaleMap _mphToKphFactor = ScaleToScaleMap.CreateConstantFactor("1.609344");
			protected override void UpdatePrimaryScale(PrimaryNumericScale primaryScale) { }
			/// <summary>
			/// The primary scale is left as is; only the secondary scale is converted into the
			/// other unit.
			/// </summary>
			protected override void UpdateDependentScale(DependentNumericScale dependentScale) { dependentScale.Map = _mphToKphFactor; }
			public override string Name { get { return "Mph"; } }
		}

		// KPH scale
		private class KphScale : SpeedometerScaleType
		{
			/// <summary>
			/// The inverse factor, so with a Kph primary scale a reading of 100 shows about 62.14
			/// on the dependent scale.
			/// </summary>
			private static readonly ScaleToScaleMap _kphToMphFactor = ScaleToScaleMap.CreateConstantFactor("0.621371192");
			protected override void UpdatePrimaryScale(PrimaryNumericScale primaryScale) { }
			protected override void UpdateDependentScale(DependentNumericScale dependentScale) { dependentScale.Map = _kphToMphFactor; }
			public override string Name { get { return "Kph"; } }
		}	
		#endregion // Private/Internal Classes

		#region Private/Internal Fields

		/// <summary>
		/// Each scale type is a single shared instance, which is what Mph and Kph return and what
		/// the ScaleType default refers to.
		/// </summary>
		private static readonly MphScale _mphInstance = new MphScale();
		private static readonly KphScale _kphInstance = new KphScale();

		#endregion // Private/Internal Fields

	}
}

using System;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design
{
	/// <summary>
	/// Data model for the ArcPathGeometry storage format class. It is required
	/// because the underlying Xaml has a property for non-default values,
	/// so we must translate back and forth.
	/// </summary>
	public sealed class ArcSweepDataModel : PropertyIdentifierDataModel
	{
		/// <summary>
		/// Gets the creator that will construct this data model.
		/// </summary>
		/// <returns>The creator that will construct this data model.</returns>
		public static PropertyIdentifierDataModelCreator GetCreator()
		{
			return _creator;
		}

		/// <summary>
		/// Gets or sets the value of the start angle based on the collection of models this DataModel
		/// is supposed to be providing a view over.
		/// </summary>
		public double? StartAngle
		{
			get
			{
				return GetAngleFromValue(AngleType.Start);
			}

			set
			{
				SetAngle(AngleType.Start, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the sweep angle based on the collection of models this DataModel
		/// is supposed to be providing a view over.
		/// </summary>
		public double? SweepAngle
		{
			get
			{
				return GetAngleFromValue(AngleType.Sweep);
			}

			set
			{
				SetAngle(AngleType.Sweep, value);
			}
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <remarks>
		/// Not supported.
		/// </remarks>
		/// <exception cref="System.NotSupportedException">Not supported.</exception>
		public object Value
		{
			get
			{
				// This hides the base Value; the arc itself is read through base.Value in
				// GetAngleFromValue, and callers edit it only through StartAngle and SweepAngle.
				throw new NotSupportedException();
			}

			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Checks whether the angle type passed is the StartAngle.
		/// The SweepAngle is the only other option.
		/// </summary>
		/// <param name="angleType">The type of angle to check.</param>
		/// <returns>True if the StartAngle</returns>
		private static bool IsStartAngle(AngleType angleType)
		{
			return angleType == AngleType.Start;
		}

		/// <summary>
		/// Sets the specified type of angle to the given value.
		/// </summary>
		/// <param name="angleType">Type of angle we are setting.</param>
		/// <param name="value">The value we are setting.</param>
		private void SetAngle(AngleType angleType, double? value)
		{
			// Null, which the getters return for a missing or mixed angle, is ignored so that it
			// never overwrites the elements.
			if (!value.HasValue)
			{
				return;
			}

			// The write is skipped when all elements already hold this angle; when the angle is
			// mixed the getter returns null, so the write goes ahead.
			if (value != GetAngleFromValue(angleType))
			{
				var angleName = IsStartAngle(angleType) ? StartAngleName : SweepAngleName;

				// The payload names which angle changes, so SetValueOnOneElement can keep each
				// element's other angle.
				SetValueOnAllElementsAndNotify(angleName, Tuple.Create(angleType, value.Value));
			}
		}

		/// <summary>
		/// Sets the value on a single model to a given value.
		/// </summary>
		/// <param name="model">The model to set the value on.</param>
		/// <param name="value">The value to set.</param>
		protected override void SetValueOnOneElement(XamlElement model, object value)
		{
			// Expects the angle type and value tuple built in SetAngle; any other payload fails
			// this cast.
			var angleAndValue = (Tuple<AngleType, double>)value;

			// Each element's own arc is read, because in a multi-selection the untouched angle may
			// differ per element.
			var currentArc = (ArcSweep)GetValueOnOneElement(model);

			var newArc = CreateArc(currentArc, angleAndValue.Item1, angleAndValue.Item2);
			
			base.SetValueOnOneElement(model, newArc);
		}

		/// <summary>
		/// Creates a new instance of an ArcSweep given a new arc value and the type of angle we want to change.
		/// </summary>
		/// <param name="currentArc">The current arc.</param>
		/// <param name="angleType">Type of angle.</param>
		/// <param name="angleValue">New angle value.</param>
		/// <returns>A new arcdefinition.</returns>
		private static ArcSweep CreateArc(ArcSweep currentArc, AngleType angleType, double angleValue)
		{
			// A new ArcSweep is built rather than changing the current one; only the named angle
			// takes the new value and the other is copied.
			if (IsStartAngle(angleType))
			{
				return new ArcSweep
					{
						StartAngle = angleValue,
						SweepAngle = GetAngleFromArc(currentArc, AngleType.Sweep)
					};
			}

			return new ArcSweep
				{
					StartAngle = GetAngleFromArc(currentArc, AngleType.Start),
					SweepAngle = angleValue
				};
		}

		/// <summary>
		/// Gets the angle value of the specified angle type.
		/// </summary>
		/// <param name="angleType">Type of angle.</param>
		/// <returns>The angle's value.</returns>
		private double? GetAngleFromValue(AngleType angleType)
		{
			// With one shared value, the angle comes straight from the base value, and a null
			// value gives a null angle.
			if (!IsMixed)
			{
				var value = base.Value;

				return value == null ? (double?)null : GetAngleFromArc((ArcSweep)value, angleType);
			}

			double? commonValue = null;

			// For mixed values, an angle is returned only if all distinct arcs agree on it: arcs
			// (0, 90) and (0, 180) give a start angle of 0 but a null sweep angle.
			foreach (ArcSweep arc in DistinctValues.Cast<ArcSweep>())
			{
				if (!commonValue.HasValue)
				{
					commonValue = GetAngleFromArc(arc, angleType);
				}
				else if (GetAngleFromArc(arc, angleType) != commonValue.Value)
				{
					return null;
				}
			}

			return commonValue;
		}

		/// <summary>
		/// Gets the angle value of the specified angle type from an arc.
		/// </summary>
		/// <param name="arc">Arc for which to get angle.</param>
		/// <param name="angleType">Type of angle.</param>
		/// <returns>The angle's value.</returns>
		private static double GetAngleFromArc(ArcSweep arc, AngleType angleType)
		{
			if (arc == null)
			{
				// A null arc reads as an angle of 0.0.
				return 0.0;
			}

			return IsStartAngle(angleType) ? arc.StartAngle : arc.SweepAngle;
		}

		/// <summary>
		/// The singleton instance of the creator used to get new instances
		/// of this DataModel.
		/// </summary>
		private static readonly ArcSweepDataModelCreator _creator = new ArcSweepDataModelCreator();

		/// <summary>
		/// Initializes a new instance of the <see cref="ArcSweepDataModel"/> class.
		/// </summary>
		/// <param name="models">The collection of models which this
		/// DataModel will operate on.</param>
		/// <param name="property">The PropertyIdentifier of the property
		/// on the elements of the model collection, which contains the arc definition.</param>
		/// <param name="propertyType">The type of the property (e.g. Int32, Double, etc.).</param>
		/// <param name="startTransaction">If the data model constructors should start a private
		/// transaction immediately.</param>
		private ArcSweepDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, 
			Type propertyType, bool startTransaction)
			: base(models, property, propertyType, null, startTransaction, startTransaction)
		{
		}

		/// <summary>
		/// These names are raised in change notifications and passed when setting, so they must
		/// match the StartAngle and SweepAngle property names.
		/// </summary>
		private const string StartAngleName = "StartAngle";
		private const string SweepAngleName = "SweepAngle";

		/// <summary>
		/// A second member to specify which part of the ArcPathGeometry we want to set.
		/// The only two options are StartAngle and SweepAngle.
		/// </summary>
		private enum AngleType
		{
			Start,
			Sweep,
		}

		/// <summary>
		/// Raises the PropertyChanged event for properties that should change when the model values changes.
		/// </summary>
		protected override void RaisePropertiesChangedCore()
		{
			base.RaisePropertiesChangedCore();

			// Both angles come from the one underlying arc value, so any change to it must refresh
			// both.
			RaisePropertyChanged(StartAngleName);
			RaisePropertyChanged(SweepAngleName);
		}

		/// <summary>
		/// Creator for the ArcSweepDataModel.
		/// </summary>
		private sealed class ArcSweepDataModelCreator : PropertyIdentifierDataModelCreator
		{
			/// <summary>
			/// Constructs a new instance of the data model.
			/// </summary>
			/// <param name="models">The collection of models which this DataModel will operate on.</param>
			/// <param name='property'>The <see cref='NationalInstruments.SourceModel.Modeling.Proxy.PropertyIdentifier'/> of the property on the elements of the model collection.</param>
			/// <param name="propertyType">The type of the property.</param>
			/// <param name="startTransaction">If the data model constructors should start a private transaction immediately.</param>
			protected override PropertyIdentifierDataModel ConstructDataModel(
				IEnumerable<XamlElement> models, 
				PropertyIdentifier property, 
				Type propertyType, 
				bool startTransaction)
			{
				return new ArcSweepDataModel(models, 
					property, propertyType, startTransaction);
			}
		}
	}
}

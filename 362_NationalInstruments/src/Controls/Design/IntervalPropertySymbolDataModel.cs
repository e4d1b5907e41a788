using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data model for the interval types in LabVIEW. IntervalPropertySymbolDataModel overrides
    /// ModifyValueBeforeValueSetOnAllElements to make sure that extremes will be set to maximum
    /// double number representation in C# if similar extreme is entered to the numeric indicator.
    /// </summary>
    public class IntervalPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// A constructor for the interval property symbol data model that takes in a set of models 
        /// and property symbol.
        /// <param name="models">The set of models to represent.</param>
        /// <param name="property">The property symbol for the models.</param>
        /// </summary>
        public IntervalPropertySymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
            : base(models, property)
        { }

        /// <summary>
        /// Checks whether or not value can be set to all models in the models representation.
        /// </summary>
        /// <param name="value">Value that needs to be checked before setting.</param>
        /// <returns>Boolean value indicating whether setting the value on all of the models in the
        /// models representation is allowed. </returns>
        protected override bool CanSetValueOnElements(object value)
        {
            // The lambda ignores the model, so this checks the same value once per model; it is
            // false for any value not greater than zero, and true when Models is empty.
            return Models.All(model => CanSetValueOnElement(value));
        }

        /// <summary>
        /// This modifies the set value for the property is being set to. This is necessary in order
        /// to guarantee that the property has a valid value.
        /// </summary>
        /// <param name="value">Value to modify before it is set to all models data.</param>
        /// <returns>Modified value. The original value will be returned if no modifications
        /// need to happen on the value.</returns>
        protected override object ModifyValueBeforeValueSetOnAllElements(object value)
        {
            // The base result is passed on, so any coercion the base applies runs before
            // infinities are replaced.
            object modifiedValue = base.ModifyValueBeforeValueSetOnAllElements(value);
            // The generic method is built for the runtime type of the value, so that type must
            // have a matching descriptor.
            return _coerceInfiniteValue.Make(modifiedValue.GetType()).Invoke(modifiedValue);
        }

        #region Delegates

        /// <summary>
        /// The lambda only names the generic method to build; the double arguments are a template
        /// that Make replaces with the actual value type.
        /// </summary>
        private static readonly IGenericMaker<Func<object, object>> _coerceInfiniteValue =
            GenericMemberUtility.CreateMethodMaker<object, object>(
                () => CoerceInfiniteValue<double, DoubleDescriptor>(0));

        private static TValue CoerceInfiniteValue<TValue, TOperations>(TValue value)
            where TOperations : struct, IOpComparison<TValue>
        {
            object returnValue = value;
            var operations = new TOperations();
            // An infinite value becomes the largest finite value of its own type, so a value of
            // positive infinity is stored as double.MaxValue, for example.
            if (operations.IsInfinite(value))
            {
                switch (value.GetValriTor().GetKind())
                {
                    case ValriTorKind.Double:
                        returnValue = double.MaxValue;
                        break;
                    case ValriTorKind.Single:
                        returnValue = float.MaxValue;
                        break;
                    // For complex types both the real and the imaginary parts are set to the
                    // maximum, whatever the sign of the original parts.
                    case ValriTorKind.ComplexSingle:
                        returnValue = new ComplexSingle(float.MaxValue, float.MaxValue);
                        break;
                    case ValriTorKind.ComplexDouble:
                        returnValue = new ComplexDouble(double.MaxValue, double.MaxValue);
                        break;
                    default:
                        // An infinite value of any other kind has no finite replacement here and
                        // is rejected.
                        throw new InvalidOperationException("Missing data type: ".NotLocalized() + value.GetValriTor().GetKind());
                }
            }

            // The value is boxed first so each branch can assign a concrete type; the cast back
            // matches TValue only when that type agrees with the NI type kind.
            return (TValue)returnValue;
        }
        #endregion
        #region Creator

        /// <summary>
        /// Gets the instance of the creator for the interval property symbol data model.
        /// </summary>
        /// <returns>An instance of an interval property symbol data model creator.</returns>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }
        /// <summary>
        /// One stateless creator instance is shared by every caller of GetCreator.
        /// </summary>
        private static readonly IntervalPropertySymbolModelCreator _creator =
            new IntervalPropertySymbolModelCreator();

        #endregion
        #region Helper Methods and Delegates
        private static readonly IGenericMaker<Func<object, bool>> _greaterThanZero =
            GenericMemberUtility.CreateMethodMaker<object, bool>(
                () => GreaterThanZero<double, DoubleDescriptor>(0));

        private bool CanSetValueOnElement(object value)
        {
            // The comparison is built for the runtime type, so a null value throws here before any
            // comparison.
            return _greaterThanZero.Make(value.GetType()).Invoke(value);
        }

        private static bool GreaterThanZero<TValue, TOperations>(TValue value)
            where TOperations : struct, IOpComparison<TValue>, IOpNumeric<TValue>
        {
            var operations = new TOperations();
            // Zero itself is rejected: only a value that is strictly positive passes.
            return operations.Compare(value, operations.Zero) > 0;
        }
        #endregion
    }
}

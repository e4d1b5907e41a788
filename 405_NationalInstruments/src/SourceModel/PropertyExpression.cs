using System;
using System.Globalization;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The value of a property of a panel model (<see cref="UIModel"/>): a literal value, a reference to another model,
    /// or a binding that the derived expressions resolve.
    /// </summary>
    public abstract partial class PropertyExpression
    {
        /// <summary>
        /// Gets the "logical" value of the property, for data binding purposes (by default the value the expression
        /// holds itself). Setting it hands the expression the value the property changed to; an expression that keeps no
        /// value of its own (a binding) ignores it.
        /// </summary>
        public virtual object CurrentValue
        {
            get { return ImmediateValue; }
            set { }
        }

        /// <summary>
        /// Gets whether the expression holds its value itself (rather than resolving it from elsewhere); set as
        /// <see cref="CurrentValue"/> is.
        /// </summary>
        public virtual bool HasImmediateValue
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets the value the expression holds itself; meaningful when <see cref="HasImmediateValue"/> is true; set as
        /// <see cref="CurrentValue"/> is.
        /// </summary>
        public virtual object ImmediateValue
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets where the value comes from.
        /// </summary>
        public virtual PropertyValueSource ValueSource => PropertyValueSource.Explicit;

        /// <summary>
        /// Tries to replace the value of the expression in place.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        /// <param name="transacting">Whether the replacement is recorded in the current transaction.</param>
        /// <returns>True if the expression took the value, false if it does not support replacement.</returns>
        public virtual bool TryReplaceValue(object newValue, bool transacting)
        {
            return false;
        }

        /// <summary>
        /// Gets whether the expression stands for the given value or expression.
        /// </summary>
        /// <param name="target">A value or an expression.</param>
        /// <returns>Whether they are equal.</returns>
        public virtual bool AreEqual(object target)
        {
            var expression = target as PropertyExpression;
            return expression != null ? Equals(CurrentValue, expression.CurrentValue) : Equals(CurrentValue, target);
        }

        /// <summary>
        /// Gets the value written to the HTML or JSON of a panel for the property of a model.
        /// </summary>
        /// <param name="model">The model the property belongs to.</param>
        /// <param name="propertySymbol">The property.</param>
        /// <param name="context">The generation context.</param>
        /// <returns>The JSON value; null for a null value.</returns>
        public virtual JsonValue GetJsonValue(UIModel model, PropertySymbol propertySymbol, IHtmlGenerationContext context)
        {
            return ToJsonValue(CurrentValue);
        }

        /// <summary>
        /// Converts a property value to its JSON value: numbers and booleans as themselves, colors as CSS colors,
        /// enumerations by name, other values as their invariant text.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The JSON value, or null.</returns>
        public static JsonValue ToJsonValue(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case JsonValue json:
                    return json;
                case bool b:
                    return b;
                case string s:
                    return s;
                case Enum e:
                    return e.ToString();
                case SMColor color:
                    return string.Format(CultureInfo.InvariantCulture, "rgba({0}, {1}, {2}, {3})", Math.Round(color.SCRed * 255), Math.Round(color.SCGreen * 255), Math.Round(color.SCBlue * 255), Math.Round(color.SCAlpha, 3));
                case IConvertible convertible when IsNumber(convertible.GetTypeCode()):
                    return convertible.ToDouble(CultureInfo.InvariantCulture);
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }

        private static bool IsNumber(TypeCode code) => code >= TypeCode.SByte && code <= TypeCode.Decimal;
    }

    /// <summary>
    /// A <see cref="PropertyExpression"/> that holds a literal value.
    /// </summary>
    public partial class ValueExpression : PropertyExpression
    {
        /// <summary>
        /// Creates the expression.
        /// </summary>
        /// <param name="value">The value.</param>
        public ValueExpression(object value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public object Value { get; }

        /// <inheritdoc />
        public override object CurrentValue => Value;

        /// <inheritdoc />
        public override bool HasImmediateValue => true;

        /// <inheritdoc />
        public override object ImmediateValue => Value;

        /// <inheritdoc />
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// A <see cref="PropertyExpression"/> that refers to another model (a label's owner, for instance).
    /// </summary>
    public partial class ModelExpression : PropertyExpression
    {
        /// <summary>
        /// Creates the expression.
        /// </summary>
        /// <param name="model">The model referred to.</param>
        public ModelExpression(UIModel model)
        {
            Model = model;
        }

        /// <summary>
        /// Gets the model referred to.
        /// </summary>
        public UIModel Model { get; }

        /// <inheritdoc />
        public override object CurrentValue => Model;

        /// <inheritdoc />
        public override bool HasImmediateValue => true;

        /// <inheritdoc />
        public override object ImmediateValue => Model;

        /// <inheritdoc />
        public override JsonValue GetJsonValue(UIModel model, PropertySymbol propertySymbol, IHtmlGenerationContext context)
        {
            return Model == null ? null : (JsonValue)HtmlGenerationHelper2.GetHtmlIdentifier(Model);
        }
    }
}

/*
 * Adapts the shared numeric text box model to an HTML front panel: the XML parser factory builds
 * and initializes it, Extras holds HTML-only key/value data, and HTML attribute updates go to a
 * shared extension method. The proxy kind comes from the current value type, and fixed point is
 * turned off. A private moderator decides which data types the Value property may bind to. After a
 * change of value type, a control that leaves floating point while still on the default radix is
 * moved to decimal with a matching formatter.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model for an HTML based NumericTextBox.
    /// </summary>
    public class HtmlNumericTextBoxModel : NationalInstruments.Controls.SourceModel.NumericTextBoxModel, IUpdateFromHtml
    {
        private Type _propertyType;

        /// <summary>
        /// One name serves both XmlElementName and the parser factory attribute, so an element
        /// written out is parsed back into this same type.
        /// </summary>
        private const string ModelName = "HtmlNumericText";

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);
            }
        }

        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlNumericTextBoxModel Create(IElementCreateInfo info)
        {
            HtmlNumericTextBoxModel htmlNumericTextBox = new HtmlNumericTextBoxModel();
            // Init runs only after construction, so the parsed info is applied on top of the
            // defaults the constructor set.
            htmlNumericTextBox.Init(info);
            return htmlNumericTextBox;
        }

        /// <summary>
        /// The symbol to generate this <see cref="HtmlNumericTextBoxModel.ExtrasName" /> extra.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlNumericTextBoxModel>(ExtrasName, null);

        /// <summary>
        /// The name of the extras that are serialized as HTML but not represented within LabVIEW.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// A semicolon delimited list of key/value pairs that contain extra information that cannot be bound to
        /// but is necessary for generation.
        /// </summary>
        /// <example>width:100px; color:red</example>
        public IDictionary<string, string> Extras
        {
            get
            {
                // Falls back to the default registered with ExtrasSymbol, which is null, when no
                // value has been set.
                return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;

            switch (name)
            {
                case ExtrasName:
                    // Extras is reported as string even though the property holds a dictionary;
                    // any other name clears _propertyType and ends in the base lookup.
                    return typeof(string);
                default:
                    _propertyType = null;
                    break;
            }

            if (_propertyType != null)
            {
                return _propertyType;
            }
            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new HtmlXamlHelper();
            }
        }

        /// <inheritdoc/>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            this.NumericTextBoxModelUpdateFromHtmlAttribute(name, value);
        }

        /// <inheritdoc/>
        public override bool SupportsFixedPoint
        {
            // Returning false keeps fixed-point representations off this control; the moderator
            // also rejects fixed-point bindings.
            get { return false; }
        }

        /// <inheritdoc/>
        public override string ControlProxyKind
        {
            get
            {
                // The same runtime type fills both generic slots, so a double value type gives
                // NumericTextBase<double, double>, whose export name becomes the proxy kind.
                var runtimeType = NationalInstruments.DataTypes.PFTypes.ValriTorToRuntimeType(ValueType);
                return typeof(Controls.Primitives.NumericTextBase<,>).MakeGenericType(runtimeType, runtimeType).GetExportName();
            }
        }

        /// <inheritdoc />
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            // Replaces the base moderator so that binding checks go through the rules in the
            // private class below.
            return new HtmlNumericTextBoxControlPropertyTypeModerator(this);
        }

        /// <inheritdoc />
        protected override void UpdateEntangledProperties(ValriTor oldValriTor, ValriTor newValriTor, bool updateCurrentValue)
        {
            // The base update runs first, so the radix check below sees the values the base has
            // already set.
            base.UpdateEntangledProperties(oldValriTor, newValriTor, updateCurrentValue);

            // for floating point, allow format codes to be settable as one see in expand compat VIs that predate the Radix prop
            if (oldValriTor.IsFloatingPoint() && !newValriTor.IsFloatingPoint() && Radix == INumericModelExtensions.DefaultRadixBase)
            {
                // Only a move from floating point to a non-floating type while the radix is still
                // the default triggers this, so a radix the user chose is kept; a signed integer
                // gives a signed, uppercase decimal formatter.
                Radix = RadixBase.Decimal;
                var formatter = new RadixValueFormatter(Radix) { Signed = newValriTor.IsSigned(), Uppercase = true };
                ValueFormatter = formatter.ToString();
            }
        }

        private class HtmlNumericTextBoxControlPropertyTypeModerator : NationalInstruments.Controls.SourceModel.NumericControlModel.NumericControlPropertyTypeModerator
        {
            public HtmlNumericTextBoxControlPropertyTypeModerator(HtmlNumericTextBoxModel model) : base(model)
            {
            }

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                // Only the Value property is judged here; any other name falls through to
                // Incompatible at the end.
                if (propertyName == "Value")
                {
                    // Enumerations are checked first and accepted as a coerced value, before the
                    // numeric test runs.
                    if (newBehavior.DataType.IsEnumeration())
                    {
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Coercion);
                    }

                    // A scalar numeric passes, while a numeric array or any fixed-point type is
                    // rejected as Incompatible.
                    bool supportedType = NewBehaviorIsSupported(newBehavior);

                    if (supportedType)
                    {
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
                    }
                    else
                    {
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                    }
                }

                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            private static bool NewBehaviorIsSupported(PropertyBindingBehavior newBehavior)
            {
                var isNumericType = newBehavior.DataType.IsNumeric();
                var isNotArray = !newBehavior.DataType.IsArray();

                var isNotFixedPoint = !newBehavior.DataType.IsAnyFixedPoint();
                return isNumericType && isNotArray && isNotFixedPoint;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Content = NationalInstruments.SourceModel.Content;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents a Radio Button control.
    /// </summary>
    public class LVRadioButtonModel : BooleanControlModel, ITextAlignmentModel
    {
        /// <summary>
        /// The element name here must match the one passed to the parser factory attribute on
        /// Create, or saved radio buttons will not load back into this type.
        /// </summary>
        private const string LVRadioButtonName = "LVRadioButton";
        /// <summary>Symbol for GroupName.</summary>
        public static readonly PropertySymbol GroupNameSymbol = ExposePropertySymbol<LVRadioButtonModel>("GroupName", string.Empty);

        /// <summary>Symbol for IsThreeState.</summary>
        public static readonly PropertySymbol IsThreeStateSymbol = ExposePropertySymbol<LVRadioButtonModel>("IsThreeState", false);

        /// <summary>Symbol for TextAlignment.</summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<LVRadioButtonModel>("TextAlignment", SMTextAlignment.Left);

        #region Names for serialization
        /// <summary>Name for GroupName.</summary>
        public const string GroupNameName = "GroupName";

        /// <summary>Name for IsThreeState.</summary>
        public const string IsThreeStateName = "IsThreeState";

        /// <summary>Name for TextAlignment.</summary>
        public const string TextAlignmentName = "TextAlignment";
        #endregion Names for serialization

        /// <summary>
        /// Create a control.
        /// </summary>
        protected LVRadioButtonModel()
        {
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The namespace string is shared by every control in this design assembly;
                // changing it breaks reading of files already saved under it.
                return XName.Get(LVRadioButtonName, "http://www.ni.com/Controls.LabVIEW.Design");
            }
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // Parts are listed in this order for the skinning editor; only the content
                // placeholder may be removed or resized.
                yield return new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName);
                yield return new PartInformation(BooleanRenderProperties.TrueImageProperty, LocalizedStrings.BooleanRenderProperties_TrueImageName);
                yield return new PartInformation(BooleanRenderProperties.FalseImageProperty, LocalizedStrings.BooleanRenderProperties_FalseImageName);
                yield return new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty,
                    LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName,
                    PartBehaviors.CanRemove | PartBehaviors.CanResize);
            }
        }

        /// <summary>
        /// Gets GroupName.
        /// </summary>
        public string GroupSymbol
        {
            get
            {
                // Returns the symbol default, an empty string, when no group has been set on this
                // model.
                return this.ImmediateValueOrDefault<string>(GroupNameSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(GroupNameSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the is three state.
        /// </summary>
        /// <value>The is three state.</value>
        public bool IsThreeState
        {
            get
            {
                return this.ImmediateValueOrDefault<bool>(IsThreeStateSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(IsThreeStateSymbol, value);
            }
        }

        /// <inheritdoc/>
        public SMTextAlignment TextAlignment
        {
            get
            {
                return this.ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
            }
        }

        /// <inheritdoc/>
        public bool SupportsTextAlignment
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // TextAlignment has no case here, so its default comes from the base class rather than
            // from the Left given to its symbol.
            switch (identifier.Name)
            {
                case IsThreeStateName:
                    return false;
                case GroupNameName:
                    return string.Empty;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case IsThreeStateName:
                    return typeof(bool);
                case GroupNameName:
                    return typeof(string);
                case TextAlignmentName:
                    return typeof(SMTextAlignment);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <include file='..\SourceModel\Models\Control.cs' path='docs/members[@name="IsSet"]/*'/>
        public override bool IsSet(PropertySymbol symbol)
        {
            // Reporting IsMomentary as never set keeps it out of saved markup, so a file can only
            // carry its false value.
            if (symbol.Name == IsMomentaryName)
            {
                // The IsMomentary property on LabVIEW radio buttons is always set,
                // but always reports as being false so we filter it out here
                // so that only the value false can be stored in XAML.
                return false;
            }

            return base.IsSet(symbol);
        }

        /// <summary>
        /// Creation method for a RadioButton from XamlElementCreateInfo.
        /// </summary>
        [XmlParserFactoryMethod(LVRadioButtonName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static LVRadioButtonModel Create(IElementCreateInfo info)
        {
            // The constructor is protected so parsing goes through this factory, which runs Init
            // with the file contents.
            var radioButton = new LVRadioButtonModel();
            radioButton.Init(info);
            return radioButton;
        }

        /// <summary>
        /// XamlGeneration information for this UIText.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // One shared helper instance is used for every radio button, so the helper must hold
            // no per-model state.
            get { return LVRadioButtonXamlHelper.Singleton; }
        }

        #region Xaml Generation

        /// <include file='..\SourceModel\Models\Control.cs' path='docs/members[@name="MachineXamlGenerationHelper"]/*'/>
        protected class LVRadioButtonXamlHelper : BooleanControlXamlHelper
        {
            /// <summary>
            /// Singleton that should be used when generating Xaml for this type.
            /// </summary>
            public static readonly LVRadioButtonXamlHelper Singleton = new LVRadioButtonXamlHelper();

            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    return typeof(LVRadioButton);
                }
            }
            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    // Read-only is written as IsEnabled with the value inverted, and
                    // ChangeVisualsWhenDisabled false keeps a read-only button from being drawn as
                    // disabled.
                    case "IsReadOnly":
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("IsEnabled", string.Empty), !(bool)propertyValue.CurrentValue);
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("ChangeVisualsWhenDisabled", uiElement.ParsedType.Namespace), false);
                        break;
                    case TextAlignmentName:
                        // The cast holds because this helper is only returned by
                        // LVRadioButtonModel and its subclasses.
                        var model1 = (LVRadioButtonModel)model;
                        model1.SetAttachedTextAlignmentPropertyOnXaml(uiElement);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The base data is written first so the group attribute below is added after it.
                base.GenerateAdditionalData(model, uiElement, context);
                // We are explicitly adding a GroupName derived from the model identifier
                // for every generated RadioButton.
                uiElement.AttributePropertyValues.Add(new NameWithNamespace(GroupNameName, string.Empty), "Group_" + model.Identifier.ToParsableString());
            }
        }
        #endregion

        /// <include file='..\SourceModel\Models\Control.cs' path='docs/members[@name="ShouldTransferProperty"]/*'/>
        public override bool ShouldTransferProperty(PropertySymbol symbol, PropertyExpression valueToTransfer, UIModel fromControl)
        {
            // Returning false means IsMomentary is never copied from another control, which leaves
            // the runtime binding on it untouched.
            if (symbol == IsMomentarySymbol)
            {
                // We want LabVIEW radio buttons to serialize the equivalent of IsMomentary false, but we want the 
                // underlying RadioButton to use a two-way binding on the IsMomentary, so we are not serializing
                // anything involving the transform. 
                return false;
            }
            return base.ShouldTransferProperty(symbol, valueToTransfer, fromControl);
        }
    }
}

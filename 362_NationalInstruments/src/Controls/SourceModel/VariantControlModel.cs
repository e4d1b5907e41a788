/*
 * Models a front-panel variant control or indicator that is saved under the VariantControl element
 * name and the design namespace. Its values are kept as immediate property values keyed by static
 * PropertySymbols. IsIndicator is the one stored fact behind Directionality, and its setter raises
 * the Directionality change notification. GetPropertyType and DefaultValue answer by property name
 * for the properties registered here and pass every other name to the base model. A shared,
 * stateless XAML helper turns the model into a VariantControl element, and a nested moderator
 * limits bindings on VariantValue to variant data types.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    [Preserve(AllMembers = true)]
    public class VariantControlModel : PanelControlModel, IDirectionalControl, IConfigurationPaneControl, IVariantModel, IProvidePropertyBindingBehavior, ITextAlignmentModel
    {
        #region Constants
        /// <summary>
        /// The element name and namespace are used both by XmlElementName and by the
        /// XmlParserFactoryMethod attribute on Create, so saving and loading only match while these
        /// two stay in step.
        /// </summary>
        private const string VariantControlName = "VariantControl";
        private const string DesignXmlNamespace = "http://www.ni.com/Controls.LabVIEW.Design";

        /// <summary>
        /// Name of the VariantValue property.
        /// </summary>
        public const string VariantValueName = "VariantValue";

        /// <summary>
        /// Name of the IsIndicator property.
        /// </summary>
        public const string IsIndicatorName = "IsIndicator";

        /// <summary>
        /// Name of the ShowData property.
        /// </summary>
        public const string ShowDataName = "ShowData";

        /// <summary>
        /// Name of the ShowInnerType property.
        /// </summary>
        public const string ShowInnerTypeName = "ShowInnerType";
        #endregion

        /// <summary>
        /// Constructor meant to be used by using injection that uses <see cref="IXNodeActivator"/>
        /// </summary>
        protected VariantControlModel()
        {
        }

        /// <summary>
        /// XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(VariantControlName, DesignXmlNamespace);
            }
        }

        /// <summary>
        /// QueryService.
        /// </summary>
        /// <typeparam name="T">Type.</typeparam>
        /// <returns>QueryResult.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Only an ISearchable request is customized: the service that is found or newly built
            // is adjusted before it is returned, and every other service type goes straight to the
            // base model.
            if (typeof(T) == typeof(ISearchable))
            {
                // Reuses the first searchable service the base provides, and builds a
                // DefaultSearchableService for this model only when the base has none.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // An existing SearchType is kept; SpecificKind fills it in only when it is null.
                searchable.SearchType = searchable.SearchType ?? this.SpecificKind;
                // ElementType is overwritten on every query so it follows the current IsIndicator
                // value; after a control is switched to an indicator, the next query reports the
                // indicator suffix.
                searchable.ElementType = GetElementType();
                // T is ISearchable in this branch, so the as cast yields the same instance rather
                // than null.
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        private string GetElementType()
        {
            // Builds the element type from DomainName plus a suffix chosen by IsIndicator; with a
            // DomainName of D, an indicator gives D:VariantIndicator and a control gives
            // D:VariantControl.
            switch (this.IsIndicator)
            {
                case true:
                {
                    return this.DomainName + ":VariantIndicator";
                }

                case false:
                {
                    return this.DomainName + ":VariantControl";
                }

                default:
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Create Method
        /// </summary>
        /// <param name="info">Creation information for the element that contains this object.</param>
        [XmlParserFactoryMethod(VariantControlName, DesignXmlNamespace)]
        public static VariantControlModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this factory, registered for the XML element name,
            // lets the parser build instances from outside the class; Init must run on the new
            // model before it is handed back.
            var model = new VariantControlModel();
            model.Init(info);
            return model;
        }

        #region Properties

        /// <summary>
        /// PropertySymbol for the VariantValue
        /// </summary>
        public static readonly PropertySymbol VariantValueSymbol = UIModel.ExposePropertySymbol<VariantControlModel>(
            VariantValueName, null, NonValueExpressionSerializer.StaticInstance);

        /// <summary>
        /// The variant value.
        /// </summary>
        public NIVariant VariantValue
        {
            get
            {
                // Returns the symbol default, null, when no immediate value has been stored.
                return this.ImmediateValueOrDefault<NIVariant>(VariantValueSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(VariantValueSymbol, value);
            }
        }

        /// <summary>
        /// PropertySymbol for the IsIndicator.
        /// </summary>
        public static readonly PropertySymbol IsIndicatorSymbol =
            UIModel.ExposePropertySymbol<VariantControlModel>(IsIndicatorName, false);

        /// <summary>
        /// Determines whether the control is an indicator.
        /// </summary>
        /// <value><c>true</c> if this instance is an indicator; otherwise, <c>false</c>.</value>
        public bool IsIndicator
        {
            get
            {
                return this.ImmediateValueOrDefault<bool>(IsIndicatorSymbol);
            }

            set
            {
                // Directionality is derived from IsIndicator, so its old value must be read before
                // the write; read afterwards, it would always match the new value and the
                // notification would never fire.
                var oldDirectionality = Directionality;

                this.SetOrReplaceImmediateValue(IsIndicatorSymbol, value);

                // Notifies only when the derived value flips: setting true on a control moves
                // Input to Output and raises DirectionalityName, while setting true again on an
                // indicator raises nothing.
                if (oldDirectionality != Directionality)
                {
                    this.TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// PropertySymbol for the ShowInnerType.
        /// </summary>
        public static readonly PropertySymbol ShowInnerTypeSymbol =
            UIModel.ExposePropertySymbol<VariantControlModel>(ShowInnerTypeName, false);

        /// <summary>
        /// Determines whether to show or hide type annotation text.
        /// </summary>
        public bool ShowInnerType
        {
            get
            {
                return this.ImmediateValueOrDefault<bool>(ShowInnerTypeSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(ShowInnerTypeSymbol, value);
            }
        }

        /// <summary>
        /// PropertySymbol for the ShowData.
        /// </summary>
        public static readonly PropertySymbol ShowDataSymbol =
            UIModel.ExposePropertySymbol<VariantControlModel>(ShowDataName, false);

        /// <summary>
        /// Determines whether to show or hide the data.
        /// </summary>
        public bool ShowData
        {
            get
            {
                return this.ImmediateValueOrDefault<bool>(ShowDataSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(ShowDataSymbol, value);
            }
        }

        /// <summary>
        /// PropertySymbol for the TextAlignment.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol =
            UIModel.ExposePropertySymbol<VariantControlModel>("TextAlignment", SMTextAlignment.Left);

        /// <summary>
        /// TextAlignment.
        /// </summary>
        public SMTextAlignment TextAlignment
        {
            get
            {
                return this.ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether it has the ability to support a text alignment setting.
        /// </summary>
        public bool SupportsTextAlignment
        {
            // Always true, whatever the state of the instance.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets whether the control reads or writes its value.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // A false or unset IsIndicator maps to Input and true maps to Output; no other
                // value is produced.
                if (!IsIndicator)
                {
                    return Directionality.Input;
                }

                return Directionality.Output;
            }

            set
            {
                // Writes go through IsIndicator so the Directionality notification in its setter
                // still fires; any value other than Input and Output throws NotSupportedException
                // without changing state.
                switch (value)
                {
                    case Directionality.Input:
                        IsIndicator = false;
                        return;
                    case Directionality.Output:
                        IsIndicator = true;
                        return;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        #endregion

        #region Requirements

        /// <summary>
        /// GetPropertyType.
        /// </summary>
        /// <param name="identifier">Property symbol.</param>
        /// <returns>Type.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Maps each property declared in this class to its CLR type; TextAlignment is matched
            // by its literal name because it has no name constant. Unknown names fall through to
            // the base model.
            switch (identifier.Name)
            {
                case VariantValueName:
                    return typeof(NIVariant);
                case IsIndicatorName:
                    return typeof(bool);
                case ShowDataName:
                    return typeof(bool);
                case ShowInnerTypeName:
                    return typeof(bool);
                case "TextAlignment":
                    return typeof(SMTextAlignment);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// DefaultValue.
        /// </summary>
        /// <param name="identifier">Property symbol.</param>
        /// <returns>Object.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Answers for the four properties that have name constants; any other name, including
            // TextAlignment, is answered by the base model.
            switch (identifier.Name)
            {
                case VariantValueName:
                    return null;
                case IsIndicatorName:
                    return false;
                case ShowDataName:
                    return true;
                case ShowInnerTypeName:
                    return false;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        #endregion

        /// <summary>
        /// Adds the value changed event to the diagram events.
        /// </summary>
        /// <returns>The diagram events.</returns>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // Extends the base event list instead of replacing it, so the list the base returns
            // must accept Add; the value changed event is appended after the inherited ones.
            IList<IDiagramEvent> diagramEvents = base.SetupDiagramEvents();
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }

        /// <summary>
        /// Gets the various parts of the control design.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // Two design parts: the background image, and a content placeholder flagged
                // VariantSpecific.
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.VariantSpecific)
                };
            }
        }

        /// <summary>
        /// Accessor for the VariantControlXamlHelper singleton.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // The helper keeps no per-model state, so one shared instance serves every model and
            // receives the model as a parameter on each call.
            get { return VariantControlXamlHelper.Singleton; }
        }

        /// <summary>
        /// VariantControlXamlHelper.
        /// </summary>
        private class VariantControlXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Singleton.
            /// </summary>
            public static readonly VariantControlXamlHelper Singleton = new VariantControlXamlHelper();

            /// <summary>
            /// ControlType.
            /// </summary>
            public override Type ControlType
            {
                get { return typeof(VariantControl); }
            }

            /// <summary>
            /// AttributeName.
            /// </summary>
            /// <param name="model">Model.</param>
            /// <param name="propertyName">PropertyName.</param>
            /// <returns>NameWithNamespace.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // The five properties declared by the model are written under their default
                // attribute names; every other property uses the base naming.
                switch (propertyName.Name)
                {
                    case VariantValueName:
                    case IsIndicatorName:
                    case ShowInnerTypeName:
                    case ShowDataName:
                    case "TextAlignment":
                        {
                            return DefaultAttributeName(propertyName);
                        }

                    default:
                        {
                            return base.AttributeName(model, propertyName);
                        }
                }
            }

            /// <summary>
            /// VisitProperty.
            /// </summary>
            /// <param name="model">Model.</param>
            /// <param name="propertySymbol">PropertySymbol.</param>
            /// <param name="propertyValue">PropertyValue.</param>
            /// <param name="uiElement">UiElement.</param>
            /// <param name="context">Context.</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // A model of any other type gets no attribute for any property, not even through
                // the base helper.
                if (!(model is VariantControlModel))
                {
                    return;
                }

                switch (propertySymbol.Name)
                {
                    case IsIndicatorName:
                        {
                            // If saving to one file then use the render indicator
                            // otherwise we will fall through to the default
                            if (context.Hints == (XamlGeneratingHints.SaveToDisk | XamlGeneratingHints.UseOneFile) && (bool)propertyValue.CurrentValue)
                            {
                                // Reached only when the hints equal exactly SaveToDisk combined
                                // with UseOneFile, with no other flag set, and the value is true;
                                // the boolean cast is evaluated only after the hints match. Both
                                // attributes are written as true and the base visit is skipped.
                                uiElement.AttributePropertyValues.Add(DefaultAttributeName(propertySymbol), true);
                                uiElement.AttributePropertyValues.Add(
                                    new NameWithNamespace("ViewAppearance.RenderIndicator", typeof(ViewAppearance).GetXmlnsFromType()),
                                    true);
                                break;
                            }

                            // A false IsIndicator, or any other hint combination, is written by
                            // the base helper as usual.
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                            break;
                        }

                    default:
                        {
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                            break;
                        }
                }
            }

            /// <summary>
            /// GenerateAdditionalData.
            /// </summary>
            /// <param name="model">Model.</param>
            /// <param name="uiElement">UiElement.</param>
            /// <param name="context">Context.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Base data is generated first; proxy type descriptors for the value property are
                // then added with the Variant type.
                base.GenerateAdditionalData(model, uiElement, context);

                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, PFTypes.Variant);
            }
        } // class VariantControlXamlHelper

        /// <summary>
        /// Returns the <see cref="PropertyTypeModerator"/> for this model.
        /// </summary>
        public PropertyTypeModerator CreateModerator()
        {
            // Each call builds a new moderator bound to this model.
            return new VariantControlModerator(this);
        }

        /// <summary>
        /// Type moderator that makes VariantValue the default property and restricts which data
        /// types may bind to it.
        /// </summary>
        private class VariantControlModerator : PropertyTypeModerator
        {
            public VariantControlModerator(VariantControlModel variantControlModel)
                : base(variantControlModel)
            {
            }

            public override string DefaultProperty
            {
                get
                {
                    return VariantValueName;
                }
            }

            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
            {
                get
                {
                    return new PropertyBindingBehavior(PFTypes.Variant, false);
                }
            }

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                // VariantValue accepts only variant data types, and a non-variant type yields
                // IncompatibleWithInsert; every other property name yields
                // IncompatibleWithReplace, whatever type the new behavior carries.
                if (propertyName == VariantValueName)
                {
                    return new PropertyTypeCompatibilityResult(newBehavior.DataType.IsVariant() ? PropertyTypeCompatibility.Compatible : PropertyTypeCompatibility.IncompatibleWithInsert);
                }

                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.IncompatibleWithReplace);
            }
        }
    }
}

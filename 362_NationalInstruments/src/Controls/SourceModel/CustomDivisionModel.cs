/*
 * Models one custom division on a numeric scale: a value with an optional label and tick, each
 * stored as an immediate property keyed by a static PropertySymbol. The XML parser creates
 * instances through Create, which runs Init and turns off the panel label. GetPropertyType and
 * DefaultValue answer for the label and tick properties and defer everything else to the base.
 * QueryService makes the element unsearchable and supplies a shared localizable content service
 * keyed by the division's index in its owning NumericPointerModel. The nested helper writes Value
 * as a typed child element and Label inside a CustomDivisionLabelPresenter.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Definition of a custom division on a numeric
    /// </summary>
    public class CustomDivisionModel : UIModel, IXamlGenerable
    {
        /// <summary>
        /// Constructs a <see cref="CustomDivisionModel"/>
        /// </summary>
        protected CustomDivisionModel()
        {
        }

        /// <summary>
        /// The visibility flag of the label for the division
        /// </summary>
        public SMVisibility LabelVisibility
        {
            // Returns the stored value, or the default registered with the symbol when none is
            // set; the setters below work the same way for every property.
            get { return ImmediateValueOrDefault<SMVisibility>(LabelVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(LabelVisibilitySymbol, value); }
        }

        /// <summary>
        /// The value of the label for the division
        /// </summary>
        public string Label
        {
            get { return ImmediateValueOrDefault<string>(LabelSymbol); }
            set { SetOrReplaceImmediateValue(LabelSymbol, value); }
        }

        /// <summary>
        /// The visibility flag of the tick for the division
        /// </summary>
        public SMVisibility TickVisibility
        {
            get { return ImmediateValueOrDefault<SMVisibility>(TickVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(TickVisibilitySymbol, value); }
        }

        /// <summary>
        /// The value the custom division represents
        /// </summary>
        public object Value
        {
            // Typed as object, so any boxed number can be stored; when nothing is set, the default
            // comes from ValueSymbol, which registers the integer 0.
            get { return ImmediateValueOrDefault<object>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(CustomDivisionName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        protected override bool UsesUniqueIdentifier
        {
            // Divisions get no unique identifier; the localization key is instead built from the
            // division's position in its owner, in MakeDictionaryKeyName.
            get { return false; }
        }

        /// <summary>
        /// XamlGenerationHelper to generate Xaml.
        /// </summary>
        public XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // A new helper object is created on each get.
                return new CustomDivisionXamlGenerationHelper();
            }
        }

        /// <summary>
        /// Create method for instantiating model from the SourceModelSerializer.
        /// </summary>
        [XmlParserFactoryMethod(CustomDivisionName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static CustomDivisionModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so outside code builds instances through this method,
            // which runs Init before returning the model.
            var model = new CustomDivisionModel();
            model.Init(info);

            return model;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Runs after base.Init so the base setup is already in place; a division never gets a
            // panel label and relies on its own Label property.
            PanelLabel.SetShouldGetLabel(this, false);
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Value is not listed here, so its type comes from the base implementation.
            switch (identifier.Name)
            {
                case LabelVisibilityName:
                    return typeof(SMVisibility);
                case LabelName:
                    return typeof(string);
                case TickVisibilityName:
                    return typeof(SMVisibility);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults match the ones passed to ExposePropertySymbol in the symbol fields;
            // change both together so they stay consistent.
            switch (identifier.Name)
            {
                case LabelVisibilityName:
                    return SMVisibility.Visible;
                case LabelName:
                    return string.Empty;
                case TickVisibilityName:
                    return SMVisibility.Visible;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// One static instance serves every division and asks MakeDictionaryKeyName for each
        /// element's key.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(MakeDictionaryKeyName);

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Reuses the base searchable service when one exists and creates a default one
                // otherwise; either way Searchable is set to false, so divisions are kept out of
                // search.
                var service = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                service.Searchable = false;
                return new QueryResult<T>(service as T);
            }
            else if (typeof(T) == typeof(ILocalizableContentService))
            {
                // The as-cast yields a non-null result because T is ILocalizableContentService in
                // this branch.
                return new QueryResult<T>(_localizableContentService as T);
            }

            return base.QueryService<T>();
        }

        private static string MakeDictionaryKeyName(Element element)
        {
            // Both casts require the element to be a CustomDivisionModel owned by a
            // NumericPointerModel, or they throw. Example: the third division in the owner's list
            // gets the key "2". Keys therefore shift when divisions are reordered or removed.
            var model = (CustomDivisionModel)element;
            return ((NumericPointerModel)element.Owner).CustomDivisions.IndexOf(model).ToString(
                System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Generates XAML for the CustomDivision control. Divisions have no skins, and Value and
        /// Label are written as nested elements instead of plain attributes.
        /// </summary>
        class CustomDivisionXamlGenerationHelper : PanelControlXamlGenerationHelper
        {
            public override Type ControlType
            {
                get { return typeof(CustomDivision); }
            }

            public override bool HasSkins
            {
                get { return false; }
            }

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                var name = propertyName.Name;
                // These three properties use the default attribute naming; every other property,
                // including Label, goes through the base naming.
                if (name == LabelVisibilityName || name == TickVisibilityName || name == ValueName)
                {
                    return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol,
                PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var name = propertySymbol.Name;
                switch (name)
                {
                    case ValueName:
                        {
                            TypelessXamlElement valueXamlElement;
                            // If a Value child element already exists, nothing more is done, so
                            // the value is written only once.
                            if (uiElement.TryGetNamedElementValue(ValueName, out valueXamlElement))
                            {
                                return;
                            }

                            var customDivisionModel = (CustomDivisionModel)model;
                            // Value must be non-null here, since GetType is called on it. Its
                            // runtime type supplies the element name and xmlns; for example, a
                            // boxed Int32 of 5 becomes an element named Int32 whose content is
                            // "5".
                            var type = customDivisionModel.Value.GetType();
                            valueXamlElement = new TypelessXamlElement(new NameWithNamespace(type.Name, type.GetXmlnsFromType()));
                            // The invariant culture keeps the text the same on every locale; 2.5
                            // is always written as "2.5", never "2,5".
                            valueXamlElement.ContentObjects.Add(Convert.ToString(customDivisionModel.Value,
                                System.Globalization.CultureInfo.InvariantCulture));
                            var key = new NameWithNamespace(ValueName, uiElement.ParsedType.Namespace);
                            uiElement.ElementPropertyValues.Add(key, valueXamlElement);
                            break;
                        }
                    case LabelName:
                        {
                            // The label goes under a CustomDivision.LabelPresenter property
                            // element; if that key is already present, the label was emitted
                            // earlier and is skipped.
                            var key = new NameWithNamespace("CustomDivision.LabelPresenter", uiElement.ParsedType.Namespace);
                            if (uiElement.ElementPropertyValues.ContainsKey(key))
                            {
                                return;
                            }

                            var labelPresenter = CreateLabelPresenterElement((CustomDivisionModel) model,
                                propertySymbol, propertyValue, context);
                            if (labelPresenter != null)
                            {
                                uiElement.ElementPropertyValues.Add(key, labelPresenter);
                            }

                            break;
                        }
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            private static TypelessXamlElement CreateLabelPresenterElement(CustomDivisionModel model,
                PropertySymbol propertyName, PropertyExpression propertyValue, XamlGenerationContext context)
            {
                var labelPresenter =
                    XamlGenerationHelper.CreateTypelessElementForType(typeof(CustomDivisionLabelPresenter));
                // The Label property key has an empty namespace, so it refers to the presenter's
                // own Label member.
                var key = new NameWithNamespace(LabelName, string.Empty);

                // With no property expression, the presenter is returned without a label value.
                if (propertyValue != null)
                {
                    propertyValue.GenerateXaml(model, propertyName, labelPresenter, key, context);
                }

                return labelPresenter;
            }
        }

        #region LocalizableProperties

        /// <summary>
        /// LabelVisibility symbol
        /// </summary>
        public static readonly PropertySymbol LabelVisibilitySymbol =
            ExposePropertySymbol<CustomDivisionModel>(LabelVisibilityName, SMVisibility.Visible);

        /// <summary>
        /// Label symbol
        /// </summary>
        public static readonly PropertySymbol LabelSymbol =
            ElementLocalizationHelpers.AsLocalizablePropertyExpression(
                ExposePropertySymbol<CustomDivisionModel>(LabelName, string.Empty), typeof(CustomDivisionModel));

        /// <summary>
        /// TickVisibility symbol
        /// </summary>
        public static readonly PropertySymbol TickVisibilitySymbol =
            ExposePropertySymbol<CustomDivisionModel>(TickVisibilityName, SMVisibility.Visible);

        /// <summary>
        /// Value symbol
        /// </summary>
        public static readonly PropertySymbol ValueSymbol =
            ExposePropertySymbol<CustomDivisionModel>(ValueName, 0, NumericValueSerializer.StaticSerializer);

        #endregion

        #region Constants

        /// <summary>
        /// Name of element containing this model.
        /// </summary>
        public const string CustomDivisionName = "CustomDivision";

        /// <summary>
        /// Name of LabelVisbility parameter exposed on this model.
        /// </summary>
        public const string LabelVisibilityName = "LabelVisibility";

        /// <summary>
        /// Label string name
        /// </summary>
        public const string LabelName = "Label";

        /// <summary>
        /// Tick visibility name
        /// </summary>
        public const string TickVisibilityName = "TickVisibility";

        /// <summary>
        /// Value name
        /// </summary>
        public const string ValueName = "Value";

        #endregion
    }
}

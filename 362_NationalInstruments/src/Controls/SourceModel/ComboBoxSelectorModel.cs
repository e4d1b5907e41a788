/*
 * Defines the source model for a combo box selector whose value type is limited to strings. The
 * attributed factory builds instances when the front-panel XML element is parsed. The static
 * constructor registers the AllowDifferentText property and a value-type provider. The overrides
 * supply defaults, property types, XAML generation and binding rules. Property values live in the
 * inherited immediate-value store, read through ImmediateValueOrDefault and written through
 * SetOrReplaceImmediateValue; when no value is set, DefaultValue decides what callers see.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model for a ComboBoxSelector.
    /// </summary>
    public class ComboBoxSelectorModel : LVSelectorModel, IComboBoxSelectorModel
    {
        /// <summary>
        /// Symbol for the property AllowDifferentText.
        /// </summary>
        public static readonly PropertySymbol AllowDifferentTextSymbol;

        /// <summary>
        /// Shared by XmlElementName and the factory attribute on Create, so an element written out
        /// under this name is parsed back by the same factory; changing one without the other
        /// breaks that round trip.
        /// </summary>
        private const string ComboboxModelName = "ComboboxSelector";

        /// <summary>
        /// Name of the property AllowDifferentText.
        /// </summary>
        public const string AllowDifferentTextName = "AllowDifferentText";

        /// <summary>
        /// Only string is offered as a valid value type; GetValidValueTypes returns this same array
        /// instance on every call for a given model.
        /// </summary>
        private ValriTor[] _validValueTypes = new[] { PFTypes.String };

        #region XML Element Name

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ComboboxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // A new array is built on each read; the fourth part is the only one that also
                // carries the ContentPlaceholder and Selector behaviors.
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(LVSelectorRenderProperties.DropDownButtonBackgroundImageProperty, LocalizedStrings.LVSelectorRenderProperties_DropDownButtonBackgroundImageName),
                    new PartInformation(LVSelectorRenderProperties.DropDownPopupBackgroundImageProperty, LocalizedStrings.LVSelectorRenderProperties_DropDownPopupBackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.ContentPlaceholder | PartBehaviors.Selector),
                };
            }
        }

        #endregion XML Element Name

        #region Static Methods

        /// <summary>
        /// Factory method that creates an instance of the element using the xml representation.
        /// </summary>
        /// <param name="info">Information needed to create an element.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(ComboboxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static ComboBoxSelectorModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this factory is the entry point used by the parser;
            // Init applies the parsed info only after construction.
            var comboBox = new ComboBoxSelectorModel();
            comboBox.Init(info);
            return comboBox;
        }

        //static ctor to initialize PropertySymbols
        static ComboBoxSelectorModel()
        {
            // Registered with a default of false, matching what DefaultValue returns for the same
            // name.
            AllowDifferentTextSymbol = ExposePropertySymbol<ComboBoxSelectorModel>(AllowDifferentTextName, false);

            // Attaches the value-type provider to ValueTypeSymbol for this type; QueryService also
            // hands out a provider of the same class for IControlModelTypeProvider requests.
            ValueTypeSymbol.AttachService(new ComboBoxSelectorModelTypeProvider(), typeof(ComboBoxSelectorModel));
        }
        #endregion Static Methods

        #region Constructor

        protected ComboBoxSelectorModel()
        {
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets and sets whether the ComboBoxSelector allows different text value to be entered through UI.
        /// </summary>
        public bool AllowDifferentText
        {
            // With no stored value this reads the default, false.
            get { return ImmediateValueOrDefault<bool>(AllowDifferentTextSymbol); }
            set { SetOrReplaceImmediateValue(AllowDifferentTextSymbol, value); }
        }

        #endregion Public Properties
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new ComboBoxSelectorXamlHelper(); }
        }

        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                // A new provider is created on each request; every other service type is resolved
                // by the base class.
                return new QueryResult<T>(new ComboBoxSelectorModelTypeProvider() as T);
            }
            else
            {
                return base.QueryService<T>();
            }
        }

        public override object DefaultValue(PropertySymbol identifier)
        {
            // Names are compared as strings. The inherited VisualMode and AllowUndefinedValueEntry
            // defaults are replaced here, so a new combo box shows as ListBox and accepts
            // undefined entries.
            if (identifier.Name == VisualModeName)
            {
                return SelectorVisualMode.ListBox;
            }
            else if (identifier.Name == AllowUndefinedValueEntryName)
            {
                return true;
            }
            else if (identifier.Name == AllowDifferentTextName)
            {
                return false;
            }

            return base.DefaultValue(identifier);
        }

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string identifierName = identifier.Name;
            if (identifierName == AllowDifferentTextName)
            {
                return typeof(bool);
            }
            else
            {
                return base.GetPropertyType(identifier);
            }
        }

        public override IList<ValriTor> GetValidValueTypes()
        {
            return _validValueTypes;
        }

        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new ComboBoxSelectorPropertyTypeModerator(this);
        }

        protected class ComboBoxSelectorPropertyTypeModerator : LVSelectorPropertyTypeModerator
        {
            public ComboBoxSelectorPropertyTypeModerator(LVSelectorModel model) : base(model)
            {
            }

            /// <summary>
            /// Only DefaultProperty may be bound, and only to a scalar string type. For example, a
            /// string array or a numeric type is Incompatible, as is any binding on another
            /// property name.
            /// </summary>
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                if (propertyName == DefaultProperty)
                {
                    return new PropertyTypeCompatibilityResult((newBehavior.DataType.IsString() && !newBehavior.DataType.IsArray())
                        ? PropertyTypeCompatibility.Compatible
                        : PropertyTypeCompatibility.Incompatible);
                }
                else
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
                }
            }
        }

        /// <summary>
        /// Alias of ValueType: reads and writes go straight through, so the type provider sees the
        /// same value.
        /// </summary>
        public ValriTor RepresentationType
        {
            get { return ValueType; }
            set { ValueType = value; }
        }

        public ISelectorInfoModel CreateInfoModel()
        {
            // Builds a fresh info model from ElementCreateInfo.ForNew; it takes nothing from this
            // instance.
            return ComboBoxSelectorInfoModel.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc/>
        public override string SpecificKind
        {
            // For example, a DomainName of D gives D:ComboboxControl.
            get { return this.DomainName + ":ComboboxControl"; }
        }

        private class ComboBoxSelectorModelTypeProvider : IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                // Reads ValueType from the model passed in, not from any model tied to the
                // provider.
                return (controlModel as ComboBoxSelectorModel).ValueType;
            }
        }

    }
}

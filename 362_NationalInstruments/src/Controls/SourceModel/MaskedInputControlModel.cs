using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Masked input element is the model for the Masked Input Control.
    /// </summary>
    /// <category>String</category>
    /// <category>Password</category>
    /// <category>Simple Controls</category>
    /// <category>Read-Only Versions</category>
    /// <category>Password</category>
    /// <category>Read-Only Versions</category>
    public class MaskedInputControlModel : PanelControlModel, IConfigurationPaneControl, IDirectionalControl
    {
        /// <summary>
        /// Masked input element name
        /// </summary>
        private const string MaskedInputControlName = "MaskedInput";

        #region Property Expression Names

        /// <summary>
        /// Property name of the MaskedValue property expression
        /// </summary>
        public const string MaskedValueName = "MaskedValue";

        /// <summary>
        /// Property name of the IsReadOnly property expression
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        #endregion

        #region Property Expressions

        /// <summary>
        /// The property expression name for maskedValue.
        /// </summary>
        public static readonly PropertySymbol MaskedValueSymbol = ExposePropertySymbol<MaskedInputControlModel>(MaskedValueName, string.Empty);

        /// <summary>
        /// The property expression name for isReadOnly.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<MaskedInputControlModel>(IsReadOnlyName, false);

        #endregion

        /// <summary>
        /// Protected constructor
        /// </summary>
        protected MaskedInputControlModel()
        {
        }

        #region Element Overrides

        /// <summary>
        /// Element name of this element that appears in xml.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(MaskedInputControlName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion

        /// <summary>
        /// Dependency Property information of the Masked Input. 
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return new[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.NotAnimatable | PartBehaviors.NotSetProperty),
                };
            }
        }


        /// <summary>
        /// This factory method is used by the XML reader
        /// </summary>
        [XmlParserFactoryMethod(MaskedInputControlName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static MaskedInputControlModel Create(IElementCreateInfo info)
        {
            var result = new MaskedInputControlModel();
            result.Init(info);
            return result;
        }

        #region Property Expression Accessors

        /// <summary>
        /// Gets or sets masked string.
        /// </summary>
        public String MaskedValue
        {
            get
            {
                return ImmediateValueOrDefault<string>(MaskedValueSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(MaskedValueSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets if this control can be changed.
        /// </summary>
        public Boolean IsReadOnly
        {
            get
            {
                return ImmediateValueOrDefault<bool>(IsReadOnlySymbol);
            }

            set
            {
                // The read-only state decides Directionality, so a Directionality change notice is
                // raised only when the new value flips it.
                var currentDirection = Directionality;
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
                if (currentDirection != Directionality)
                    this.TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
            }
        }

        /// <summary>
        /// Directionality
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                if (IsReadOnly)
                    return Directionality.Output;
                return Directionality.Input;
            }
            set
            {
                // Any value other than Output, including undefined enum values, makes the control
                // editable; nothing throws here, unlike the hyperlink.
                IsReadOnly = (value == Directionality.Output);
            }
        }

        #endregion

        #region Settings Overrides

        /// <summary>
        /// Returns the property type of the corresponding string.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case MaskedValueName:
                    return typeof(string);
                case IsReadOnlyName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        #endregion

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return MaskedInputControlXamlGenerationHelper.Singleton; }
        }

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            IList<IDiagramEvent> diagramEvents = base.SetupDiagramEvents();
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }

        private class MaskedInputControlXamlGenerationHelper : PanelControlXamlGenerationHelper
        {
            public static readonly MaskedInputControlXamlGenerationHelper Singleton = new MaskedInputControlXamlGenerationHelper();

            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    return typeof(LVPasswordBox);
                }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string name = propertyName.Name;
                switch (name)
                {
                    case MaskedValueName:
                        // The masked value is written as the password box's Password attribute,
                        // with no namespace.
                        return new NameWithNamespace("Password", string.Empty);
                    case MaskedInputControlModel.IsReadOnlyName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }
    }

    /// <summary>
    /// Specifies which Props should be displayed in the error list, and which one is the default
    /// bindable prop. We display Masked Value as it is the primary data of this control.
    /// </summary>
    [ExportModelPropertyInfo(typeof(MaskedInputControlModel))]
    public class PasswordControlPropertyInfo : IModelPropertyInfo
    {
        /// <inheritdoc />
        public PropertySymbol DefaultBindableProperty
        {
            // The masked value is the value used by default when the control is bound.
            get { return MaskedInputControlModel.MaskedValueSymbol; }
        }

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
    }
}

/*
 * Models a status indicator control that holds an unsigned Value and a TextVisibility setting,
 * both persisted as property symbols with defaults of 0 and Visible. The XML parser builds
 * instances through Create. XAML generation targets the StatusIndicator control, with both
 * properties emitted under their default attribute names. The model also acts as its own control
 * type provider and reports the same typedef for every instance.
 */
using NationalInstruments.Controls.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    public class StatusIndicatorModel : VisualModel, IXamlGenerable, IControlModelTypeProvider
    {
        #region XML Serialization

        /// <summary>
        /// Factory to create the StatusIndicatorModel.
        /// </summary>
        /// <param name="info">Element create info for the serialized parse data.</param>
        /// <returns>New instance of StatusIndicatorModel.</returns>
        [XmlParserFactoryMethod(StatusIndicatorName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static StatusIndicatorModel Create(IElementCreateInfo info)
        {
            // Init fills the new model from the parsed element data before it is returned.
            StatusIndicatorModel radio = new StatusIndicatorModel();
            radio.Init(info);
            return radio;
        }

        #endregion

        #region Layout

        private class StatusIndicatorXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Generated XAML instantiates the runtime StatusIndicator control.
            /// </summary>
            public override Type ControlType
            {
                get
                {
                    return typeof(StatusIndicator);
                }
            }

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // Value and TextVisibility use their plain property names as attributes; every
                    // other property keeps the panel-control naming from the base helper.
                    case nameof(Value):
                    case nameof(TextVisibility):
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }

        #endregion

        #region Exposed Properties

        /// <summary>
        /// Property symbol for the Value property.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<StatusIndicatorModel>(        
            nameof(Value),
            0);

        /// <summary>
        /// Stored as an immediate value under ValueSymbol; GetPropertyType reports uint for it to
        /// match this accessor.
        /// </summary>
        public uint Value
        {
            get => ImmediateValueOrDefault<uint>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }
  
        /// <summary>
        /// Property symbol for the TextVisibility property.
        /// </summary>
        public static readonly PropertySymbol TextVisibilitySymbol = ExposePropertySymbol<StatusIndicatorModel>(
            nameof(TextVisibility),
            SMVisibility.Visible);

        public SMVisibility TextVisibility
        {
            get => ImmediateValueOrDefault<SMVisibility>(TextVisibilitySymbol);
            set => SetOrReplaceImmediateValue(TextVisibilitySymbol, value);
        }

        #endregion

        #region Overrides

        public override XName XmlElementName => XName.Get(StatusIndicatorName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// A new helper instance is created on each access.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper => new StatusIndicatorXamlHelper();

        /// <summary>
        /// Must agree with the property accessors: the two symbols declared here report uint and
        /// SMVisibility, and all others defer to the base.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        { 
            switch (identifier.Name)
            {
                case nameof(Value):
                    return typeof(uint);
                case nameof(TextVisibility):
                    return typeof(SMVisibility);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        #endregion

        #region Name and Singletons

        private const string StatusIndicatorName = "StatusIndicator";
        /// <summary>
        /// Ignores the model passed in and returns the fixed ControlsTypes.StatusIndicatorTypedef,
        /// so every status indicator reports one type.
        /// </summary>
        public ValriTor GetControlType(UIModel controlModel)
        {
            return ControlsTypes.StatusIndicatorTypedef;
        }

        #endregion
    }
}

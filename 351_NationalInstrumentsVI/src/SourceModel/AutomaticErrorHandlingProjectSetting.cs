using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// An IUserSetting that wraps the Automatic Error Handling user preference/state.
    /// </summary>
    public class AutomaticErrorHandlingProjectSetting : UserSetting
    {
        /// <summary>
        /// Name of the element as it shows up on XML user settings file.
        /// </summary>
        internal const string ElementName = "AutomaticErrorHandlingUserSetting";

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticErrorHandlingProjectSetting"/> class.
        /// </summary>
        /// <param name="project">The project owning this setting.</param>
        public AutomaticErrorHandlingProjectSetting(Project project)
            : base(project)
        {
            // A newly created setting starts from the product-wide preference, not from the
            // property's declared default.
            this.AutomaticErrorHandlingEnabled = project.Host.GetAutomaticErrorHandlingProductSetting();
        }

        /// <summary>
        /// Parser for AutomaticErrorHandlingUserSetting element.
        /// </summary>
        /// <param name="elementCreateInfo">ElementCreateInfo of the suspended element.</param>
        /// <returns>Element AutomaticErrorHandlingUserSetting instance.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        public static AutomaticErrorHandlingProjectSetting Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser path uses the protected constructor, so the value comes only from the
            // parsed element and not from the product preference.
            var newInstance = new AutomaticErrorHandlingProjectSetting();
            newInstance.Initialize(elementCreateInfo);
            return newInstance;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

        /// <summary>
        /// Whether automatic error handling is enabled.
        /// </summary>
        internal bool AutomaticErrorHandlingEnabled { get; set; }

        /// <summary>
        /// The automatic error handling setting.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol AutomaticErrorHandlingEnabledPropertySymbol =
            ExposeStaticProperty<AutomaticErrorHandlingProjectSetting>(
                nameof(AutomaticErrorHandlingEnabled), obj => obj.AutomaticErrorHandlingEnabled,
                (obj, value) => obj.AutomaticErrorHandlingEnabled = (bool)value, PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticErrorHandlingProjectSetting"/> class.
        /// Used by the parser.
        /// </summary>
        protected AutomaticErrorHandlingProjectSetting()
        {
        }
    }
}

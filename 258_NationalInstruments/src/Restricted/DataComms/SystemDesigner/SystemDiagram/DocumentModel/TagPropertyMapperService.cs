using System;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.DocumentModel
{
    /// <summary>
    /// Transforms generic and readable property names into facade specific systemmodel symbols.
    /// </summary>
    internal class TagPropertyMapperService : SystemDiagramPropertyMapperService
    {
        #region Static Methods

        /// <summary>
        /// Factory used to create the property mapper service for shared variables
        /// </summary>
        public static TagPropertyMapperService CreateService()
        {
            // The constructor is protected, so this factory is the way to get a service with Initialize
            // already run.
            var service = new TagPropertyMapperService();
            service.Initialize();
            return service;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref=" TagPropertyMapperService" /> class.
        /// </summary>
        protected TagPropertyMapperService()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the PropertyMapper.
        /// </summary>
        protected override void Initialize()
        {
            // Base mappings are set first, so the mappings below can replace any that use the same
            // keys.
            base.Initialize();
            MapUserFacingProperties();
        }

        /// <summary>
        /// Maps the <see cref="UserFacingSystemModelProperty" /> objects.
        /// </summary>
        protected void MapUserFacingProperties()
        {
            // The data type is shown but cannot be edited here.
            var userFacingDataType = new UserFacingSystemModelProperty(Symbols.DataType)
            {
                CanEdit = false,
                Label = SystemDiagramConstants.UserDataType,
            };
            UserFacingPropertyMapper.SetMapping("DataType", userFacingDataType);
            AddDynamicContextHelpContent(userFacingDataType);

            var userFacingInitialValue = new UserFacingSystemModelProperty(Symbols.InitialValue)
            {
                Label = LocalizedStrings.TagPropertyMapperService_InitialValue,
                GetValueFromContentFunction = content =>
                {
                    object value;
                    content.TryGetValue(Symbols.InitialValue, out value);
                    // Arrays are shown as a fixed placeholder because they have no editable string
                    // form.
                    if (value is Array)
                    {
                        // Arrays can't be edited from the string representation
                        return "Default Value";
                    }
                    // An unset value is shown as an empty string.
                    return value == null ? string.Empty : value.ToString();
                },
                SetValueFromContentFunction = (content, value) =>
                {
                    var type = content.GetValue(Symbols.DataType);
                    // Edits to array-typed tags are ignored, matching the placeholder the getter
                    // shows.
                    if (type.IsArray())
                    {
                        return;
                    }
                    object oldValue;
                    content.TryGetValue(Symbols.InitialValue, out oldValue);
                    try
                    {
                        object newValue;
                        // The text is parsed against the tag's own data type. A parse failure that
                        // throws InvalidOperationException leaves the stored value unchanged.
                        DataValueSerializer.ParseSimpleDataValue(type, (string)value, out newValue);
                        content.FindSystemModelFacade().SetValue(content, Symbols.InitialValue, newValue);
                    }
                    catch (InvalidOperationException)
                    {
                        // The specified value is (probably) not correct for the date type
                        return;
                    }
                }
            };
            UserFacingPropertyMapper.SetMapping("InitialValue", userFacingInitialValue);

            // The card's icon, description and extended-type flag are fixed for every tag.
            UserFacingPropertyMapper.SetMapping("CardIcon", new UserFacingConstantProperty(
                new ResourceUri(GetType(), "SystemDesigner/SystemDiagram/Design/Images/SmallTagCard_24x24")));

            UserFacingPropertyMapper.SetMapping("CardShortDescription", new UserFacingConstantProperty("Tag description"));
            UserFacingPropertyMapper.SetMapping("HasExtendedDataType", new UserFacingConstantProperty(true));
        }

        #endregion Methods
    }
}

/*
 * Maps user-facing property names to functions that compute display values for I/O ports: data
 * type, direction text, direction plus location for the card description, card icon, and two
 * constant flags. CreateService must call Initialize after construction. Initialize sets the
 * default IoLocationString before MapUserFacingProperties builds the lambdas that call it. Those
 * lambdas read IoLocationString each time they run, so a later assignment changes the card text.
 * IoPropertyMapperServiceBuilder registers the service for IOPortKind content.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Common;
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MetaDiagram.SourceModel;


namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides dynamic properties to support direction of IO ports.
    /// </summary>
    public class IOPropertyMapperService : SystemDiagramPropertyMapperService
    {
        /// <summary>
        /// The constructor is protected, so this is the only way to get a fully initialized
        /// instance.
        /// </summary>
        public static IOPropertyMapperService CreateService()
        {
            var baseService = new IOPropertyMapperService();
            baseService.Initialize();
            return baseService;
        }

        protected IOPropertyMapperService()
        {
        }

        /// <summary>
        /// base.Initialize runs first, then the default location delegate is set, and only then are
        /// the mappings built.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // The default gives the same onboard-I/O text for every port, whatever its kind.
            IoLocationString = (port) => NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.IoLocationString_OnboardIO;
            MapUserFacingProperties();
        }

        /// <summary>
        /// Function to determine the string for I/O port Location.
        /// </summary>
        public Func<IPort, string> IoLocationString { get; set; }

        /// <summary>
        /// Tristate kinds are tested first, so a TriggerInputAndOutputIntTristateKind port, which
        /// derives from the digital tristate kind, gets "Input/Output". TriggerInputKind and
        /// TriggerOutputKind ports match no branch and get an empty string.
        /// </summary>
        private string IoDirectionString(IPort port)
        {
            if (port.IsKind<TriggerInputAndOutputIntTristateKind>() || port.IsKind<DigitalInputAndOutputIntTristatePortKind>())
            {
                return "Input/Output";
            }
            else if (port.IsKind<DigitalInputPortKind>() || port.IsKind<AnalogInputPortKind>())
            {
                return "Input";
            }
            else if (port.IsKind<AnalogOutputPortKind>() || port.IsKind<DigitalOutputPortKind>() || port.IsKind<DigitalOutputWithReadBackPortKind>())
            {
                return "Output";
            }

            return string.Empty;
        }

        protected virtual void MapUserFacingProperties()
        {
            //String Type Format for COMMON Columns, to make user type comparable
            var userDataType = new UserFacingPortDataTypeProperty {Label = SystemDiagramConstants.UserDataType};
            UserFacingPropertyMapper.SetMapping("DataType", userDataType);
            
            UserFacingPropertyMapper.SetMapping("ColorCodeIconOff", new UserFacingConstantProperty(true));

            // For an analog input port this gives "Input", a newline, and the location text.
            // Content that is not an IPort gives an empty string. Sorting uses the same string.
            var userDirection = new UserFacingSystemModelProperty
            {
                GetValueFromContentFunction = content => content is IPort port
                    ? $"{IoDirectionString(port)}\n{IoLocationString(port)}"
                    : string.Empty,
                Label = SystemDiagramConstants.UserDirection,
                CanEdit = false
            };
            // These properties are not comparable.
            userDirection.GetSortableValueFromContentFunction = userDirection.GetValueFromContentFunction;
         
            // Direction only, without the location line, for the separate Direction column.
            var userDirection2 = new UserFacingSystemModelProperty
            {
                GetValueFromContentFunction = content => content is IPort port
                    ? IoDirectionString(port) : string.Empty,
                Label = SystemDiagramConstants.UserDirection,
                CanEdit = false
            };
            // These properties are not comparable.
            userDirection2.GetSortableValueFromContentFunction = userDirection2.GetValueFromContentFunction;

            //ModelIcon on Card for Target Content 
            UserFacingPropertyMapper.SetMapping("CardIcon", new UserFacingSystemModelProperty
            {
                GetValueFromContentFunction = (content) => IconFromContent(content),
                GetSortableValueFromContentFunction = (content) => content
            });
            
            // The card short description uses the two-line direction-and-location text.
            UserFacingPropertyMapper.SetMapping("CardShortDescription", userDirection);

            //Direction Read Only, sepearate column Direction on the Net View
            UserFacingPropertyMapper.SetMapping("Direction", userDirection2);

            // Always Show the Data type Column (Type Declaration)
            UserFacingPropertyMapper.SetMapping("HasExtendedDataType", new UserFacingConstantProperty(true));
        }

        /// <summary>
        /// Any port that is not analog input or analog output gets the digital card image,
        /// including trigger and tristate ports. Non-port content gets the unknown-software image.
        /// </summary>
        protected ResourceUri IconFromContent(ISystemModelContent content)
        {
            if (content is IPort port)
            {
                if (!SystemModelCommonUtilities.IsAnalog(port))
                {
                    return new ResourceUri(GetType(), "SystemDiagram/Design/Images/Cards/TargetCardDigital");
                }
                else
                {
                    return new ResourceUri(GetType(), "SystemDiagram/Design/Images/Cards/TargetCardAnalog");
                }
            }

            return new ResourceUri(GetType(), "SystemDiagram/Design/Images/Cards/TargetCardUnknownSoftware");
        }
    }

    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SystemModelConstants.SystemModelXmlNamespace)]
    public class IoPropertyMapperServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Each Build call registers a newly created, initialized service for IOPortKind content.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
            => helper.RegisterService<IPropertyMapperService, NationalInstruments.SystemModel.IOPortKind>(IOPropertyMapperService.CreateService());
    }
}

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Defines error codes for the DataComms Runtime Engine
    /// </summary>
    public static class DataCommsRuntimeErrorCode
    {
        /// <summary>
        /// No suitable plug-in found with the required functional characteristics
        /// </summary>
        public const int NoSuitablePluginFound = -1074102240; //A0009120 

        /// <summary>
        /// More than one plug-in with the exact same functional characteristics have been found
        /// </summary>
        public const int MultipleSuitablePluginsFound = -1074102239; //A0009121 

        /// <summary>
        /// An invalid plug-in file was encountered
        /// </summary>
        public const int InvalidPluginFile = -1074102238; //A0009122

        /// <summary>
        /// The indicated tag name could not be created
        /// </summary>
        public const int CreateChannelFailed = -1074102237; //A0009123

        /// <summary>
        /// The indicated endpoint either could not be created or connected
        /// </summary>
        public const int CreateEndpointFailed = -1074102236; //A0009124

        /// <summary>
        /// The indicated tag name could not be located
        /// </summary>
        public const int ChannelNotFound = -1074102235; //A0009125

        /// <summary>
        /// The indicated endpoint name could not be located
        /// </summary>
        public const int EndpointNotFound = -1074102234; //A0009126

        /// <summary>
        /// Plug-in name is too long. All remote references must be created with a smaller plug-in name
        /// </summary>
        public const int PluginNameTooLengthy = -1074102233; //A0009127

        /// <summary>
        /// Plug-in path is too long
        /// </summary>
        public const int PluginPathTooLengthy = -1074102232; //A0009128  

        /// <summary>
        /// Attempting to create a communications channel on a device that is not soft realtime
        /// </summary>       
        public const int PublishNotAllowed = -1074102231;   //A0009129 

        /// <summary>
        /// Attempting to associate an endpoint to a communications channel that is not soft realtime
        /// </summary>      
        public const int ChannelIsClosed = -1074102230;     //A000912A 

        /// <summary>
        /// Attempting to associate an endpoint to a communications channel that is not soft realtime
        /// </summary>       
        public const int EndpointIsClosed = -1074102229;    //A000912B 

        /// <summary>
        /// The indicated vtable was not found
        /// </summary>      
        public const int InterfaceNotFound = -1074102228;   //A000912C 

        /// <summary>
        /// No element to read
        /// </summary>
        public const int NoElementsToRead = -1074102227;    //A000912D 

        /// <summary>
        /// No space to write
        /// </summary>
        public const int NoSpaceToWrite = -1074102226;      //A000912E 

        /// <summary>
        /// The plug-in could not find the specified target configuration
        /// </summary>
        public const int ConfigurationNotFound = -1074102225;   //A000912F 

        /// <summary>
        /// Endpoint does not support linking in the given role. No changesets sent
        /// </summary>
        public const int LinkingNotAllowed = -1074102224;   //A0009130 

        /// <summary>
        /// An error occurred like sudden communication loss or permission issues during linking / unlinking process
        /// </summary>
        public const int LinkError = -1074102223;   //A0009131

        /// <summary>
        /// Real-time back-end not loaded
        /// </summary>
        public const int RealTimeVariableBackEndNotLoaded = -1074102222;   //A0009132 

        /// <summary>
        /// Every code here is negative, and the wrapper treats any status below zero as failure.
        /// The codes count up by one, for example NoSuitablePluginFound is -1074102240 and
        /// MultipleSuitablePluginsFound is -1074102239.
        /// </summary>
        public const int UriNotAccepted = -1074102221; //A0009133 (URI must start with /)

        /// <summary>
        /// A channel with that name is already present.
        /// </summary>
        public const int ChannelAlreadyExists = -1074102220;   //A0009134 

        /// <summary>
        /// The requested access mode is not valid for the item.
        /// </summary>
        public const int InvalidAccess = -1074102219;   //A0009135 

        /// <summary>
        /// The data type is not accepted.
        /// </summary>
        public const int BadDataType = -1074102218; //A0009136 
        
        /// <summary>
        /// A converter factory does not exist for two data types.
        /// </summary>
        public const int ConverterFactoryNotFound = -1074102217; //A0009137
        
        /// <summary>
        /// A converter does not exist for two data types of a converter factory.
        /// </summary>
        public const int ConverterNotFound = -1074102216; //A0009138   

        /// <summary>
        /// Configuration is not supported on requested endpoint
        /// </summary>
        public const int ConfigurationNotSupported = -1074102215;   //A0009139

        /// <summary>
        /// A request to set or get a property was made with a data type different to the item's one
        /// </summary>
        public const int PropertyInvalidType = -1074102214; //A000913A

        /// <summary>
        /// The supplied property to be set or get was not found on supplied item.
        /// </summary>
        public const int PropertyNotFound = -1074102213; //A000913B

        /// <summary>
        /// Cannot set particular property on this item in this state.
        /// </summary>
        public const int PropertyInvalid = -1074102212; //A000913C

        /// <summary>
        /// Already published
        /// </summary>
        public const int AlreadyPublished = -1074102211;

        /// <summary>
        /// Not enough memory available to read the latest message
        /// </summary>
        public const int NotEnoughMemoryToRead = -1074102210;
        /// <summary>
        /// These continue the run from -1074102209 to -1074102203. The URI codes cover invalid
        /// characters, syntax, scheme, authority and IPv6 part.
        /// </summary>
        public const int WritingNotAllowed = -1074102209;
        public const int ExportingNotAllowed = -1074102208;
        public const int UriInvalidCharacters = -1074102207;
        public const int UriInvalidSyntax = -1074102206;
        public const int UriInvalidScheme = -1074102205;
        public const int UriInvalidAuthority = -1074102204;
        public const int UriInvalidIpv6 = -1074102203;

        /// <summary>
        /// Link and publish state codes, running from -1074102202 to -1074102199.
        /// </summary>
        public const int AlreadyLinked = -1074102202;
        public const int LinkingInProgress = -1074102201;
        public const int PublishingInProgress = -1074102200;
        public const int AlreadyUnpublished = -1074102199;

        /// <summary>
        /// This value jumps by 7 from AlreadyUnpublished (-1074102199 to -1074102192). No names are
        /// defined here for the codes in between.
        /// </summary>
        public const int AlreadyUnlinked = -1074102192;
    }
}

namespace NationalInstruments.NativeTarget.Runtime
{
/// <summary>
/// Error codes that may appear in the <see cref="Runtime.UserError"/>
/// object. Additional modules may customize this class.
/// </summary>
public enum RuntimeErrorCode
{
	/// <summary> Represents the error code indicating no error. </summary>
	NoError = 0,
	/// <summary> The argument is missing, invalid or the wrong type. </summary>
	ArgumentError = 1,
	/// <summary> There is insufficient memory to perform the requested operation. </summary>
	MemoryFull = 2,
	/// <summary> The memory internal to the application for the session object appears to be corrupt. </summary>
	InvalidMemoryZone = 3,
	/// <summary> A read operation failed because it read past the end of the file. </summary>
	EndOfFile = 4,
	/// <summary> A read operation failed because it attempted to read an invalid value from the file, such as a character other than TRUE or FALSE for a Boolean value. </summary>
	FileOpen = 5,
	/// <summary> A file or memory operation failed. </summary>
	FileError = 6,
	/// <summary> A file was not found; occurs when you open a nonexistent file with write access disabled. </summary>
	FileNotFound = 7,
	/// <summary> You do not have access to the specified file or directory. </summary>
	FilePermission = 8,
	/// <summary> An operation that required more disk space was attempted when no free space remained. </summary>
	DiskFull = 9,
	/// <summary> A file by that name already exists; occurs when you open a file with create access enabled and replace access disabled. </summary>
	DuplicatePath = 10,
	/// <summary> An operation failed due to an excessive number of open files. </summary>
	TooManyFilesOpen = 11,
	/// <summary> An un-enabled future function was called. The particular function or VI can be found in the help file for the module that prevents the VI or function from executing. </summary>
	NotEnabled = 12,
	/// <summary> A resource file could not be located for an Assign Resource VI. </summary>
	ResourceFileNotFound = 13,
	/// <summary> An Assign Resource VI was unable to add an image to its resource file. </summary>
	ResourceAddError = 14,
	/// <summary> An Assign Resource VI was unable to find the requested resource in its resource file. </summary>
	ResourceNotFound = 15,
	/// <summary> An Assign Resource VI was unable to find the image on disk for the resource file. </summary>
	ImageNotFound = 16,
	/// <summary> The image was too large to fit into the resource file in memory. </summary>
	ImageMemoryFull = 17,
	/// <summary> A pen was specified that will produce no output. </summary>
	PenInvalid = 18,
	/// <summary> Type incompatibility that prevents the reading of configuration information from a file. </summary>
	ConfigurationInvalidType = 19,
	/// <summary> Reading the configuration information for a file failed because the token was not found. </summary>
	ConfigurationTokenNotFound = 20,
	/// <summary> Reading the configuration information from a file failed because there was a parsing error. </summary>
	ConfigurationParseError = 21,
	/// <summary> There is insufficient memory to parse the file. </summary>
	ConfigurationMemoryFull = 22,
	/// <summary> An illegal dependency is made from platform-specific external code. </summary>
	ExternalCodeInvalid = 23,
	/// <summary> External code does not run on the current platform. </summary>
	ExternalCodeNotSupported = 24,
	/// <summary> A function in the external code could not be found. </summary>
	ExternalCodeNotFound = 25,
	/// <summary> An operator window could not be created. </summary>
	WindowNull = 26,
	/// <summary> An algorithm failed to destroy an operator window. </summary>
	WindowDestroyError = 27,
	/// <summary> An operator window redrew failed because the menu could not be read. </summary>
	MenuNull = 28,
	/// <summary> A printer job was aborted by the user. </summary>
	PrintAbort = 29,
	/// <summary> A printer job was attempted with invalid printer record. </summary>
	PrintInvalidRecord = 30,
	/// <summary> A driver error produced a problem in a printer job. </summary>
	PrintDriverError = 31,
	/// <summary> An operating system error occurred in a printer job. </summary>
	PrintOSError = 32,
	/// <summary> There is insufficient memory to complete a printer job. </summary>
	PrintMemoryFull = 33,
	/// <summary> An error occurred because the fields for the pen were not archived. </summary>
	PrintDialogError = 34,
	/// <summary> Incompatible drivers, corrupted resources, and so on caused problems in a print job. </summary>
	PrintError = 35,
	/// <summary> A parameter to a device has an illegal value. </summary>
	DeviceInvalid = 36,
	/// <summary> A requested device was not found. </summary>
	DeviceNotFound = 37,
	/// <summary> Initializing a device failed because of illegal parameter values. </summary>
	DeviceArgumentError = 38,
	/// <summary> Unit mismatch occurred when initializing a device. </summary>
	DeviceUnitMismatch = 39,
	/// <summary> Error occurred when opening device. </summary>
	DeviceOpenError = 40,
	/// <summary> Operation was aborted before completion. </summary>
	DeviceAborted = 41,
	/// <summary> Operation encountered an unexpected error. </summary>
	UnknownError = 42,
	/// <summary> Routine did not execute because of cancel occurrence. </summary>
	Canceled = 43,
	/// <summary> Unused. </summary>
	ObjectIdLow = 44,
	/// <summary> Unused. </summary>
	ObjectIdHigh = 45,
	/// <summary> Unused. </summary>
	ObjectInvalid = 46,
	/// <summary> Unused. </summary>
	ObjectHeapUnknown = 47,
	/// <summary> Unused. </summary>
	ObjectUnknown = 48,
	/// <summary> Unused. </summary>
	ObjectMissing = 49,
	/// <summary> Unused. </summary>
	ObjectMessageOutOfRange = 50,
	/// <summary> Unused. </summary>
	ObjectMethodNull = 51,
	/// <summary> Unused. </summary>
	ObjectMessageUnknown = 52,
	/// <summary> The requested operation is not supported on this platform. </summary>
	NotSupported = 53,
	/// <summary> The network address you specified is invalid. </summary>
	NetworkInvalidAddress = 54,
	/// <summary> The network operation is already in progress. </summary>
	NetworkOperationInProgress = 55,
	/// <summary> No response was received from the remote computer before the timeout expired. </summary>
	NetworkTimeout = 56,
	/// <summary> A network configuration error has disabled network operations. </summary>
	NetworkBusy = 57,
	/// <summary> Your network configuration does not support the requested operation. </summary>
	NetworkNotSupported = 58,
	/// <summary> Your computer cannot reach the network at this time because the other computer is not listening to a particular port. </summary>
	NetworkUnreachable = 59,
	/// <summary> The address you specified is not available. </summary>
	NetworkAddressInUse = 60,
	/// <summary> There is insufficient memory to complete the network operation. </summary>
	NetworkMemoryFull = 61,
	/// <summary> A network connection was accepted, but the application cannot accept any more connections at this time. </summary>
	NetworkConnectionAborted = 62,
	/// <summary> A network application using a particular port to listen for incoming connections was not available to accept the connection. </summary>
	NetworkConnectionRefused = 63,
	/// <summary> There is no network connection to the remote computer. </summary>
	NetworkNotConnected = 64,
	/// <summary> There is already a network connection to the remote computer. </summary>
	NetworkAlreadyConnected = 65,
	/// <summary> The network connection was broken by the remote computer. </summary>
	NetworkConnectionClosed = 66,
	/// <summary> The interapplication communication manager encountered an identifier that did not represent any known reference type. </summary>
	InterapplicationManagerError = 67,
	/// <summary> You used an invalid occurrence. </summary>
	OccurrentInvalid = 68,
	/// <summary> You supplied a value of -1 for milliseconds to timeout in Wait on Occurrence, and you did not generate the occurrence before waiting on it. </summary>
	OccurrenceUnboundWait = 69,
	/// <summary> You have generated an occurrence more than 100 times without waiting on it. </summary>
	OccurrenceOverflow = 70,
	/// <summary> You used Open VI Reference or Obtain Notifier with a component whose type conflicts with the component type in the specified VI. </summary>
	DatalogTypeConflict = 71,
	/// <summary> LabVIEW loaded external code from a separate thread than the one from which it was executed. </summary>
	ExternalCodeInvalidThread = 72,
	/// <summary> Unused. </summary>
	InterapplicationManagerUnknownType = 73,
	/// <summary> The memory internal to the application for the object has been corrupted. </summary>
	MemoryCorrupt = 74,
	/// <summary> You cannot execute a particular item of external code because of the MS DLL issue involving the temporary files ACT.TMP and SETUP.TMP. </summary>
	ExternalCodeTempFileError = 75,
	/// <summary> You tried to execute external code with an older version of the LabVIEW run-time engine. </summary>
	ExternalCodeTooOld = 76,
	/// <summary> LabVIEW cannot find the socket for the drag event. </summary>
	DragSocketNotFound = 77,
	/// <summary> LabVIEW detected problems with the data transfer during a drag-and-drop operation. </summary>
	DragLoadError = 78,
	/// <summary> Unused. </summary>
	OleInvalidRegister = 79,
	/// <summary> Unused. </summary>
	OleInvalidRelease = 80,
	/// <summary> When using the Scan From String function, you specified a format specifier that has a different type than the corresponding value in the input string. </summary>
	FormatSpecifierTypeMismatch = 81,
	/// <summary> When using the Scan From String function, you specified an unknown format specifier. </summary>
	UnknownFormatSpecifier = 82,
	/// <summary> When using the Scan From String input function, you did not specify an adequate number of format specifiers. </summary>
	TooFewFormatSpecifiers = 83,
	/// <summary> When using the Scan From String input function, you did not specify a number of format specifiers, but you supplied more arguments than the input specified. </summary>
	TooManyFormatSpecifiers = 84,
	/// <summary> Scan From String input function is defective, and the input string is invalid. </summary>
	InvalidScanInput = 85,
	/// <summary> Unused. </summary>
	ExternalCodeTooNew = 86,
	/// <summary> When using the Set Variant Attribute function, you could not convert the variant attribute to the type you specified. </summary>
	InvalidVariantConversion = 87,
	/// <summary> You tried do something with a VI that has an invalid menu. </summary>
	InvalidRuntimeMenu = 88,
	/// <summary> Another executable has acquired a license associated with a different password. </summary>
	PasswordTampered = 89,
	/// <summary> You tried to use an invalid case in an attribute case structure. For example, ASCII data is not supported in LabVIEW. </summary>
	VariantAttributeNotFound = 90,
	/// <summary> The variant attribute does not correspond to the type of the variant. </summary>
	VariantTypeMismatch = 91,
	/// <summary> You tried to use the Load Event Data function for an ActiveX event that does not have event data. </summary>
	ActiveXEventDataNotAvailable = 92,
	/// <summary> Internal event reference is invalid. </summary>
	ActiveXEventStoreNotPresent = 93,
	/// <summary> Occurrence reference to OLE control refnum is invalid. </summary>
	ActiveXOccurrenceNotFound = 94,
	/// <summary> No event queue is associated with the OLE control refnum. </summary>
	ActiveXEventQueueNotCreated = 95,
	/// <summary> The ActiveX event data is not available. </summary>
	ActiveXEventInfoNotAvailable = 96,
	/// <summary> You have tried to use a constant that has not been defined for the data type. </summary>
	OleReferenceNull = 97,
	/// <summary> You have tried to use a constant that has not been defined for the data type. </summary>
	ClassGuidInvalid = 98,
	/// <summary> You have tried to use a constant that has not been defined for the data type. </summary>
	CoClassGuidInvalid = 99,
	/// <summary> You have tried to use a constant that has not been defined for the data type. </summary>
	TypeLibraryGuidInvalid = 100,
	/// <summary> The LabVIEW executable is corrupt. </summary>
	ApplicationCorrupt = 101,
	/// <summary> An incorrect class session was downcast to an IVI driver class. </summary>
	IviInvalidDowncast = 102,
	/// <summary> An invalid class session was used to create an IVI driver class. </summary>
	IviInvalidClassSession = 103,
	/// <summary> Unused. </summary>
	MaxError = 104,
	/// <summary> Unused. </summary>
	MaxConfigurationError = 105,
	/// <summary> Unused. </summary>
	MaxConfigurationLoadError = 106,
	/// <summary> Unused. </summary>
	MaxGroupNotSupported = 107,
	/// <summary> Unused. </summary>
	NetworkSocketNotMulticast = 108,
	/// <summary> Unused. </summary>
	NetworkSocketNotSinglecast = 109,
	/// <summary> Unused. </summary>
	NetworkInvalidMulticastAddress = 110,
	/// <summary> Unused. </summary>
	NetworkMulticastSocketReadOnly = 111,
	/// <summary> Unused. </summary>
	NetworkMulticastSocketWriteOnly = 112,
	/// <summary> Unused. </summary>
	NetworkInvalidMessageSize = 113,
	/// <summary> You attempted to get an element from an empty buffer or queue. </summary>
	BufferEmpty = 114,
	/// <summary> You attempted to put an element into a full buffer or queue. </summary>
	BufferFull = 115,
	/// <summary> The data in the file is corrupt and is preventing reading of valid data from the file. </summary>
	DataCorrupt = 116,
	/// <summary> An operation failed because it was given a directory path when it expected a file path. </summary>
	FilePathIsDirectory = 117,
	/// <summary> An operation failed because the server was unable to locate the requested folder. </summary>
	FolderNotFound = 118,
	/// <summary> One or more of the document properties is an invalid Bluetooth mode. </summary>
	BluetoothInvalidMode = 119,
	/// <summary> The system call made to set the Bluetooth mode failed. </summary>
	BluetoothSetModeError = 120,
	/// <summary> A Bluetooth GUID or Service ID parameter is invalid. </summary>
	BluetoothInvalidGuid = 121,
	/// <summary> Unused. </summary>
	ResourceFileTooNew = 122,
	/// <summary> The operation did not complete during the specified timeout period. </summary>
	TimeOut = 123,
	/// <summary> One or more of the properties is a string containing null. </summary>
	StringContainsNull = 124,
	/// <summary> Attempted recursive function call reached bottom of stack, execution aborted. </summary>
	StackOverflow = 125,
	/// <summary> The network layer reported an error while attempting to query for more information about the socket. </summary>
	NetworkSocketQueryError = 126,
	/// <summary> Attempt to open or read-from an invalid socket. </summary>
	NetworkInvalidSocket = 127,
	/// <summary> Too many connections have been established on a TCP/IP server. </summary>
	NetworkTooManyConnections = 128,
	/// <summary>
	/// PathTooLong is the last of the consecutive codes, which run from 0 up to 129 without gaps.
	/// The codes after it are not consecutive: they start again at 1000, and only the numbers
	/// actually listed are defined. Every member is given an explicit number, so the values travel
	/// as plain integers rather than depending on their position in the enum. For that reason,
	/// never renumber or reorder a member, and never reuse a number. Insert a new code before
	/// PathTooLong only if it takes 130 or a higher free number. A value of 0 (NoError) means no
	/// error, and it is also the default of an uninitialized RuntimeErrorCode. An integer that
	/// matches no member can still be cast to this enum, so code that switches on it needs a
	/// default branch.
	/// </summary>
	PathTooLong = 129,
	/// <summary> Attempted to call a VI that is in a non-executable state. </summary>
	VIInvalidState = 1000,
	/// <summary> Attempted to call a VI that is in a non-executable state. </summary>
	VINotExecutable = 1003,
	/// <summary> A VI within the call chain no longer exists in the system. </summary>
	VINotFound = 1004,
	/// <summary> Invalid reference to call: due to either an attempt to call another VI, or to validate a reference to this VI. </summary>
	VIInvalidReference = 1026,
	/// <summary> Attempted to call a VI with an incorrect type reference. The dataflow call interface in the compiled code does not match the calling code; i.e., input and output terminals might be flipped or have different data types. </summary>
	VIReferenceTypeMismatch = 1031,
	/// <summary> VI aborted before reaching a normal finish. </summary>
	VIAborted = 1039,
	/// <summary>Attempted recursive call to an executing VI with recursion disabled. VI's "Allow Recursion" setting must be enabled to call itself. </summary>
	VIInvalidRecursion = 1042,
	/// <summary>Unused. </summary>
	VIScriptTerminalNotFound = 1063,
	/// <summary> You attempted to convert a LabVIEW data value to a .NET data type that is not supported. </summary>
	InvalidConversionToDotNetType = 1199,
	/// <summary>Run-time license violation.</summary>
	LicenseInvalid = 1380,
	/// <summary>LabVIEW tried to open a file or path whose name is not in UTF-8 or ASCII format.</summary>
	CharsetConversionInvalid = 1396,
	/// <summary>You tried to call a function that requires an absolute path but provided a relative path or an empty string.</summary>
	AbsolutePathRequired = 1430,
	/// <summary> You attempted to convert a variable to a .NET data type that is not supported.</summary>
	ClassCastInvalid = 1448,
	/// <summary>You exceeded the LabVIEW memory manager buffers, causing a memory overwrite in the LabVIEW memory manager.</summary>
	ExternalCodeMemoryOverwrite = 1516,
	/// <summary>The call chain is too deep. Maximum call chain is 10,000.</summary>
	VICallChainTooDeep = 1529,
	/// <summary>You called Open VI Reference with a path to a VI in the community scope.</summary>
	OpenVIReferenceToCommunityScopeNotAllowed = 1559,
	/// <summary>You tried to use a LabVIEW API that is not supported by the current LabVIEW Library.</summary>
	PackedLibraryNotSupported = 1571,
	/// <summary>You tried to use an old version of a class, or you attempted to perform an action that references tunnels from an invalid structure.</summary>
	NonexistentData = 1645,
	/// <summary>LabVIEW was unable to start the TensorFlow Python Library.</summary>
	PythonLoadError = 1663,
	/// <summary>An attempt was made to use the TensorFlow Library with a version of Python that does not provide the required DLL.</summary>
	PythonUnsupportedVersion = 1664,
	/// <summary>The Python node is not able to find the path to the expected location.</summary>
	PythonInvalidPath = 1665,
	/// <summary>You attempted to close a Python session that is not valid.</summary>
	PythonInvalidSession = 1666,
	/// <summary>The Python node was unable to import the TensorFlow Python Library.</summary>
	PythonModuleImportError = 1667,
	/// <summary>LabVIEW was unable to open the TensorFlow Python Library.</summary>
	PythonFunctionNotFound = 1668,
	/// <summary>The Python node is unable to execute the TensorFlow Python Library.</summary>
	PythonExecutionError = 1671,
	/// <summary>You tried to open a file or path whose name is in UTF-16 instead of UTF-8 or ASCII format.</summary>
	Utf8InvalidString = 1675,
	/// <summary>You edited code, then attempted to call a VI asynchronously through VI server.</summary>
	VIInvalidAsynchronousCall = 1676,
	/// <summary>You edited code, then attempted to generate a VI reference and wait until another VI finished execution.</summary>
	VIInvalidAsynchronousWait = 1677,
	/// <summary>You made multiple simultaneous calls to a non-reentrant VI.</summary>
	VIInvalidSimultaneousCalls = 1678,
	/// <summary>You tried to open a config file with a path in UTF-16 instead of UTF-8 or ASCII format.</summary>
	Utf8InvalidFile = 1680,
	/// <summary>You attempted to convert a .NET data type to a LabVIEW data value that is not supported.</summary>
	InvalidConversionFromDotNetType = 1684,
	/// <summary>You tried to execute a VI that calls a VI in a component that cannot be opened because it is not in the correct location.</summary>
	ComponentNotResolved = 1753,
	/// <summary>You attempted to open a VI in a component that cannot be opened because it is not in the correct location.</summary>
	ComponentNotFound = 1754,
	/// <summary>You tried to execute a VI that depends on an external GLL platform library in another component. Error code 1755.</summary>
	DependencyGllNotFound = 1755,
	/// <summary>You tried to execute a VI that calls another VI located in a component that cannot be found on disk, or was corrupt.</summary>
	ComponentLoadError = 1756,
	/// <summary>You attempted to build an application that could not be opened because of a DLL with the same name as one of the components in your application.</summary>
	ComponentCannotOpenApplication = 1757,
	/// <summary>When an application built with LabVIEW attempted to resolve a VI that was built into this application using VI Server the file was identified as an expected component.</summary>
	MultipleComponentsWithSameNameFound = 1758,
	/// <summary>An attempt was made to open a reference to a VI that cannot be opened because the VI was not built into the currently-running application.</summary>
	VIIsInaccessible = 1759,
	/// <summary>A Python DLL path was specified but cannot find the specified path.</summary>
	PythonDllAtPathNotFoundError = 1760,
	/// <summary>A Python DLL path was specified but cannot be loaded.</summary>
	PythonDllAtPathLoadFailedError = 1761,
	/// <summary>Getting a component's properties to deploy it failed (named by 313's execution target; the next free code after the component codes).</summary>
	DeployComponentFailed = 1762,
	/// <summary>The component a path names can't be deployed from that path (an application component; named by 313's execution target).</summary>
	InvalidComponentPath = 1763,
	/// <summary>A runtime callback that must not run on the runtime's UI thread was called there (named by 313's execution target).</summary>
	NotOnUIThreadMessage = 1764,
	/// <summary>The TDMS data item whose property was asked for was not found (named by 313's TDMS data provider; the next free code, number not in the tree).</summary>
	TDMSDataItemWasNotFoundToGetProperty = 1765,
	/// <summary>Deleting data is not supported for DAQmx data streamed to TDMS (named by 313's TDMS data provider; the next free code, number not in the tree).</summary>
	TDMSDeleteNotSupportedForDAQmxStreamedData = 1766,
	/// <summary> The specified type library could not be found in the specified location.</summary>
	TypeLibraryNotFound = 3002
}
}

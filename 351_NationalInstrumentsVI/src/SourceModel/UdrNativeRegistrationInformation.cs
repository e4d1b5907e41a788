/*
 * Holds the settings needed to register natively implemented functions for a user-defined refnum
 * type. These are a library name; the names of its open, close, flatten, event and name-conversion
 * functions; and flags for case sensitivity, project scope, delay loading and cleanup timing. Each
 * setting has a private field with a default, a public property, and a static property symbol that
 * exposes it by name with a getter, setter, serializer and the same default for persistence. Every
 * setter ignores an assignment of the current value; otherwise it enlists the old and new value
 * with the transaction recruiter before writing the field. The deserializer builds instances
 * through Create, which constructs with field defaults and then calls Initialize.
 */
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.UserDefinedRefnums.CommonModel;
using NationalInstruments.VI.UserDefinedRefnums.Resources;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Contains the information necessary to register a set of natively implemented functions with the UDR.
    /// </summary>
    public class UdrNativeRegistrationInformation : Element
    {
        /// <summary>
        /// Name of the element (UdrNativeRegistrationInformation).
        /// </summary>
        public const string ElementName = "UdrNativeRegistrationInformation";

        /// <summary>
        /// Property symbol for the CleanupMode property.
        /// </summary>
        public static readonly PropertySymbol CleanupModePropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "CleanupMode",
                obj => (int)obj.CleanupMode,
                (obj, value) => obj.CleanupMode = (CleanupMode)value,
                PropertySerializers.IntegerSerializer,
                (int)CleanupMode.CleanupOnIdleWithVI);

        /// <summary>
        /// The property symbol for the CaseSensitive property.
        /// </summary>
        public static readonly PropertySymbol CaseSensitivePropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "CaseSensitive",
                obj => obj.CaseSensitive,
                (obj, value) => obj.CaseSensitive = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// The property symbol for the ScopeToProject property.
        /// </summary>
        public static readonly PropertySymbol ScopeToProjectPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "ScopeToProject",
                obj => obj.ScopeToProject,
                (obj, value) => obj.ScopeToProject = (bool)value,
                PropertySerializers.BooleanSerializer,
                true,
                PropertySymbolAttributes.None,
                UdrLocalizedStrings.ScopeToProject);

        /// <summary>
        /// Property symbol for the CloseFunction property.
        /// </summary>
        public static readonly PropertySymbol CloseFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "CloseFunction",
                obj => obj.CloseFunction,
                (obj, value) => obj.CloseFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property Symbol for the DelayLoadLibrary property.
        /// </summary>
        public static readonly PropertySymbol DelayLoadLibraryPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "DelayLoadLibrary",
                obj => obj.DelayLoadLibrary,
                (obj, value) => obj.DelayLoadLibrary = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Property symbol for the OpenFunction property.
        /// </summary>
        public static readonly PropertySymbol OpenFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "OpenFunction",
                obj => obj.OpenFunction,
                (obj, value) => obj.OpenFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the OpenWithContextFunction property.
        /// </summary>
        public static readonly PropertySymbol OpenWithContextFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "OpenWithContextFunction",
                obj => obj.OpenWithContextFunction,
                (obj, value) => obj.OpenWithContextFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the FlattenFunction property.
        /// </summary>
        public static readonly PropertySymbol FlattenFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "FlattenFunction",
                obj => obj.FlattenFunction,
                (obj, value) => obj.FlattenFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the UnflattenFunction property.
        /// </summary>
        public static readonly PropertySymbol UnflattenFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "UnflattenFunction",
                obj => obj.UnflattenFunction,
                (obj, value) => obj.UnflattenFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the FlattenDuplicateFunction property.
        /// </summary>
        public static readonly PropertySymbol FlattenDuplicateFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "FlattenDuplicateFunction",
                obj => obj.FlattenDuplicateFunction,
                (obj, value) => obj.FlattenDuplicateFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the LibraryName property.
        /// </summary>
        public static readonly PropertySymbol LibraryNamePropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "LibraryName",
                obj => obj.LibraryName,
                (obj, value) => obj.LibraryName = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the EventRegisterFunction property.
        /// </summary>
        public static readonly PropertySymbol EventRegisterFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "EventRegisterFunction",
                obj => obj.EventRegisterFunction,
                (obj, value) => obj.EventRegisterFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the EventRegisterCompleteFunction property.
        /// </summary>
        public static readonly PropertySymbol EventRegisterCompleteFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "EventRegisterCompleteFunction",
                obj => obj.EventRegisterCompleteFunction,
                (obj, value) => obj.EventRegisterCompleteFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the EventUnregisterFunction property.
        /// </summary>
        public static readonly PropertySymbol EventUnregisterFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "EventUnregisterFunction",
                obj => obj.EventUnregisterFunction,
                (obj, value) => obj.EventUnregisterFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the NameToCompiledNameFunction property.
        /// </summary>
        public static readonly PropertySymbol NameToCompiledNameFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "NameToCompiledNameFunction",
                obj => obj._nameToCompiledNameFunction,
                (obj, value) => obj.NameToCompiledNameFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Property symbol for the RegisterCompiledNameFromProviderFunction property.
        /// </summary>
        public static readonly PropertySymbol RegisterCompiledNameFromProviderFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "RegisterCompiledNameFromProviderFunction",
                obj => obj._registerCompiledNameFunction,
                (obj, value) => obj.RegisterCompiledNameFunction = (string)value,
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// Each string field starts as string.Empty, the same default its property symbol declares,
        /// so a freshly built element already holds the declared default; keep the initializer and
        /// the symbol default in step when changing either.
        /// </summary>
        private string _flattenFunction = string.Empty;
        private string _unflattenFunction = string.Empty;
        private string _flattenDuplicateFunction = string.Empty;
        private string _libraryName = string.Empty;
        private string _openFunction = string.Empty;
        private string _openWithContextFunction = string.Empty;
        private string _closeFunction = string.Empty;
        /// <summary>
        /// Starts true to match the true default passed to ScopeToProjectPropertySymbol; the other
        /// bool fields rely on the language default of false, which matches the false default their
        /// symbols declare.
        /// </summary>
        private bool _scopeToProject = true;
        private bool _caseSensitive;
        /// <summary>
        /// Held as the enum but persisted as an int: the symbol's getter casts to int and its
        /// setter casts back to CleanupMode, and that cast accepts any int, including one that
        /// matches no named member.
        /// </summary>
        private CleanupMode _cleanupMode = CleanupMode.CleanupOnIdleWithVI;
        private string _eventRegisterFunction = string.Empty;
        private string _eventRegisterCompleteFunction = string.Empty;
        private string _eventUnregisterFunction = string.Empty;
        /// <summary>
        /// NameToCompiledNameFunctionPropertySymbol's getter reads this field directly instead of
        /// going through the property; both give the same value because the property getter adds no
        /// logic.
        /// </summary>
        private string _nameToCompiledNameFunction = string.Empty;
        /// <summary>
        /// Persisted under the symbol name RegisterCompiledNameFromProviderFunction, but the
        /// property that writes it is RegisterCompiledNameFunction and enlists under that name, so
        /// searching for one name will not find the other.
        /// </summary>
        private string _registerCompiledNameFunction = string.Empty;
        /// <summary>
        /// Defaults to false through the language default, matching the false default of
        /// DelayLoadLibraryPropertySymbol.
        /// </summary>
        private bool _delayLoadLibrary;

        /// <summary>
        /// Constructor.
        /// </summary>
        public UdrNativeRegistrationInformation()
        {
        }

        /// <summary>
        /// Flag that stores whether the Name Lookup is case sensitive.
        /// </summary>
        public bool CaseSensitive
        {
            // Returns the field as is, so a value written by an enlisted restore lambda shows up
            // here at once.
            get => _caseSensitive;
            set
            {
                // Only a real change goes on: assigning the current value adds no item to the
                // transaction and leaves the field untouched.
                if (_caseSensitive != value)
                {
                    // Enlisted before the field is written so the old value is still in hand:
                    // going from false to true records false as old and true as new. The lambda
                    // writes the field itself rather than the property, so setting a value through
                    // it runs no guard and enlists nothing further.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "CaseSensitive",
                        _caseSensitive,
                        value,
                        (v, _) => _caseSensitive = v,
                        TransactionHints.Semantic);
                    // Assigned only after enlisting; swapping these two steps would record the new
                    // value in place of the old one.
                    _caseSensitive = value;
                }
            }
        }

        /// <summary>
        /// Flag that stores whether the refnum type is scoped to a project.
        /// </summary>
        public bool ScopeToProject
        {
            get => _scopeToProject;
            set
            {
                // Because the field starts true, the first assignment that takes effect is false;
                // assigning true to a new element does nothing.
                if (_scopeToProject != value)
                {
                    // Same pattern as CaseSensitive: for true to false the item holds true as old
                    // and false as new, and the lambda restores by writing the field directly.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ScopeToProject",
                        _scopeToProject,
                        value,
                        (v, _) => _scopeToProject = v,
                        TransactionHints.Semantic);
                    _scopeToProject = value;
                }
            }
        }

        /// <summary>
        /// Indicates when the callback functions should be invoked relative to the VI releasing the ref.
        /// </summary>
        public CleanupMode CleanupMode
        {
            get => _cleanupMode;
            set
            {
                // Enum values compare by their underlying number, so two members that share a
                // number count as equal here and produce no transaction item.
                if (_cleanupMode != value)
                {
                    // The enlisted item carries CleanupMode values, not ints; only the property
                    // symbol converts to and from int for persistence.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "CleanupMode",
                        _cleanupMode,
                        value,
                        (v, _) => _cleanupMode = v,
                        TransactionHints.Semantic);
                    _cleanupMode = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the close function.
        /// </summary>
        public string CloseFunction
        {
            get => _closeFunction;
            set
            {
                // String inequality compares text, not references, so assigning an equal string
                // from another source is a no-op. Assigning null when the field holds string.Empty
                // counts as a change, is enlisted, and stores null.
                if (_closeFunction != value)
                {
                    // Enlists under the name CloseFunction, which here matches both the property
                    // and its symbol's persisted name.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "CloseFunction",
                        _closeFunction,
                        value,
                        (v, _) => _closeFunction = v,
                        TransactionHints.Semantic);
                    _closeFunction = value;
                }
            }
        }

        /// <summary>
        /// Flag that indicates whether the library should be delay loaded.
        /// </summary>
        public bool DelayLoadLibrary
        {
            get => _delayLoadLibrary;
            set
            {
                // Only the stored flag changes here; nothing in this class loads or unloads a
                // library when the value flips.
                if (_delayLoadLibrary != value)
                {
                    // Restoring through the lambda sets the flag without passing the guard above,
                    // so the restored value is written even if it equals the current one.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "DelayLoadLibrary",
                        _delayLoadLibrary,
                        value,
                        (v, _) => _delayLoadLibrary = v,
                        TransactionHints.Semantic);
                    _delayLoadLibrary = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the open with context function.
        /// </summary>
        public string OpenWithContextFunction
        {
            get => _openWithContextFunction;
            set
            {
                if (_openWithContextFunction != value)
                {
                    // Kept in its own field apart from OpenFunction; setting one never changes the
                    // other, and each enlists under its own name.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "OpenWithContextFunction",
                        _openWithContextFunction,
                        value,
                        (v, _) => _openWithContextFunction = v,
                        TransactionHints.Semantic);
                    _openWithContextFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the open function.
        /// </summary>
        public string OpenFunction
        {
            get => _openFunction;
            set
            {
                // As with the other function names, the text is stored as given, with no trimming
                // or check that the library exports a function of that name.
                if (_openFunction != value)
                {
                    // Enlists under OpenFunction; the name passed here is a plain string, so
                    // renaming the property does not update it.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "OpenFunction",
                        _openFunction,
                        value,
                        (v, _) => _openFunction = v,
                        TransactionHints.Semantic);
                    _openFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the flatten function.
        /// </summary>
        public string FlattenFunction
        {
            get => _flattenFunction;
            set
            {
                // An empty string is the default and a valid stored value; assigning string.Empty
                // to a new element adds no transaction item.
                if (_flattenFunction != value)
                {
                    // Old and new names are recorded as string references; the recorded old value
                    // is whatever the field held just before this assignment.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "FlattenFunction",
                        _flattenFunction,
                        value,
                        (v, _) => _flattenFunction = v,
                        TransactionHints.Semantic);
                    _flattenFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the unflatten function.
        /// </summary>
        public string UnflattenFunction
        {
            get => _unflattenFunction;
            set
            {
                // Compared by text, so setting the same name in different casing, such as
                // Unflatten and unflatten, counts as a change and is enlisted.
                if (_unflattenFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "UnflattenFunction",
                        _unflattenFunction,
                        value,
                        (v, _) => _unflattenFunction = v,
                        TransactionHints.Semantic);
                    _unflattenFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the flatten duplicate function.
        /// </summary>
        public string FlattenDuplicateFunction
        {
            get => _flattenDuplicateFunction;
            set
            {
                // Independent of FlattenFunction's field; changing one leaves the other as it was.
                if (_flattenDuplicateFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "FlattenDuplicateFunction",
                        _flattenDuplicateFunction,
                        value,
                        (v, _) => _flattenDuplicateFunction = v,
                        TransactionHints.Semantic);
                    _flattenDuplicateFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the event register function.
        /// </summary>
        public string EventRegisterFunction
        {
            get => _eventRegisterFunction;
            set
            {
                // Like the other setters, a changed value is enlisted first and stored second,
                // keeping the recorded old value correct.
                if (_eventRegisterFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "EventRegisterFunction",
                        _eventRegisterFunction,
                        value,
                        (v, _) => _eventRegisterFunction = v,
                        TransactionHints.Semantic);
                    _eventRegisterFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the event register complete function.
        /// </summary>
        public string EventRegisterCompleteFunction
        {
            get => _eventRegisterCompleteFunction;
            set
            {
                // Has its own field and enlisted name, distinct from EventRegisterFunction, so the
                // two can hold different function names.
                if (_eventRegisterCompleteFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "EventRegisterCompleteFunction",
                        _eventRegisterCompleteFunction,
                        value,
                        (v, _) => _eventRegisterCompleteFunction = v,
                        TransactionHints.Semantic);
                    _eventRegisterCompleteFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the event unregister function.
        /// </summary>
        public string EventUnregisterFunction
        {
            get => _eventUnregisterFunction;
            set
            {
                // Assigning the name already held leaves the transaction without a new item.
                if (_eventUnregisterFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "EventUnregisterFunction",
                        _eventUnregisterFunction,
                        value,
                        (v, _) => _eventUnregisterFunction = v,
                        TransactionHints.Semantic);
                    _eventUnregisterFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the function to convert a name to compiled name.
        /// </summary>
        public string NameToCompiledNameFunction
        {
            get => _nameToCompiledNameFunction;
            set
            {
                // The getter used by NameToCompiledNameFunctionPropertySymbol reads the field
                // directly, but its setter comes through here, so loads from persistence are
                // enlisted like any other change.
                if (_nameToCompiledNameFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "NameToCompiledNameFunction",
                        _nameToCompiledNameFunction,
                        value,
                        (v, _) => _nameToCompiledNameFunction = v,
                        TransactionHints.Semantic);
                    _nameToCompiledNameFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the name of the function to register compiled name from provider.
        /// </summary>
        public string RegisterCompiledNameFunction
        {
            get => _registerCompiledNameFunction;
            set
            {
                // Writes from RegisterCompiledNameFromProviderFunctionPropertySymbol arrive here,
                // so a persisted value that differs from the current one is enlisted under
                // RegisterCompiledNameFunction.
                if (_registerCompiledNameFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "RegisterCompiledNameFunction",
                        _registerCompiledNameFunction,
                        value,
                        (v, _) => _registerCompiledNameFunction = v,
                        TransactionHints.Semantic);
                    _registerCompiledNameFunction = value;
                }
            }
        }

        /// <summary>
        /// Property holding the library name.
        /// </summary>
        public string LibraryName
        {
            get => _libraryName;
            set
            {
                // An empty library name is the default; nothing in this class checks that a
                // non-empty name refers to an existing file.
                if (_libraryName != value)
                {
                    // Enlisted and stored the same way as the function names, with text comparison
                    // deciding whether anything happens.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "LibraryName",
                        _libraryName,
                        value,
                        (v, _) => _libraryName = v,
                        TransactionHints.Semantic);
                    _libraryName = value;
                }
            }
        }

        /// <summary>
        /// Method called by the deserializer to create the element object.
        /// </summary>
        /// <param name="elementCreateInfo">Information used to create the element object.</param>
        /// <returns>The element object.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static UdrNativeRegistrationInformation Create(IElementCreateInfo elementCreateInfo)
        {
            // Builds the element with every field at its initializer default; the attribute above
            // registers this method under the same name and namespace that XmlElementName reports,
            // so reading and writing use one XML name.
            var target = new UdrNativeRegistrationInformation();
            // Passes the deserializer's creation info to Initialize before returning, so a caller
            // never receives an element that has skipped it.
            target.Initialize(elementCreateInfo);
            // Returns the element whose settings, unless the deserializer supplies others, are
            // still at their field defaults.
            return target;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
    }
}

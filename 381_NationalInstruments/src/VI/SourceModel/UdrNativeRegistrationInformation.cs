/*
 * Models the native registration information element of a UDR definition XML: a set of function
 * names, a library name, a cleanup mode and several flags. Each value is also exposed as a static
 * property symbol that pairs its name with a getter, a setter, a serializer and a default, and
 * those defaults match the field initializers. Every setter ignores a write of the current value;
 * otherwise it hands the old and new values, with a lambda that restores either one, to the
 * transaction recruiter before it stores the new value. Create builds instances for the parser.
 * The getters for the two compiled-name functions return an empty string unless an incomplete
 * feature is enabled or test code is running.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the element in a UDR definition XML corresponding to the "NativeRegistrationInformation" class
    /// </summary>
    public class UdrNativeRegistrationInformation : Element
    {
        /// <summary>
        /// Together with ElementName, this namespace keys both the parser factory on Create and the
        /// XmlElementName this element reports.
        /// </summary>
        private const string NamespaceId = "http://www.vendor.example/LabVIEW.VI";
        /// <summary>
        /// Feature name checked by the NameToCompiledNameFunction and RegisterCompiledNameFunction
        /// getters; while it is disabled outside tests, those getters return an empty string.
        /// </summary>
        private const string IONameConstantResourceRegistrationFeature = "NationalInstruments.VI.SourceModel.RcxStreamParser.IONameConstantResourceRegistrationFeature";

        /// <summary>
        /// The string fields start empty, matching the String.Empty defaults of their property
        /// symbols, so an element whose values were never set reads as empty rather than null.
        /// </summary>
        private string _flattenFunction = string.Empty;
        private string _unflattenFunction = string.Empty;
        private string _flattenDuplicateFunction = string.Empty;
        private string _libraryName = string.Empty;
        private string _openFunction = string.Empty;
        private string _openWithContextFunction = string.Empty;
        private string _closeFunction = string.Empty;
        /// <summary>
        /// Starts true, the same default passed to ScopeToProjectPropertySymbol; the two defaults
        /// must stay equal.
        /// </summary>
        private bool _scopeToProject = true;
        /// <summary>
        /// Starts at 8, the same default passed to CleanupModePropertySymbol; change both together.
        /// </summary>
        private int _cleanupMode = 8;
        private string _eventRegisterFunction = string.Empty;
        private string _eventRegisterCompleteFunction = string.Empty;
        private string _eventUnregisterFunction = string.Empty;
        /// <summary>
        /// The field holds whatever was last assigned, even while the feature gate makes the getter
        /// return an empty string.
        /// </summary>
        private string _nameToCompiledNameFunction = string.Empty;
        private string _registerCompiledNameFunction = string.Empty;
        /// <summary>
        /// Both flags start false, the defaults given to CaseSensitivePropertySymbol and
        /// DelayLoadLibraryPropertySymbol.
        /// </summary>
        private bool _caseSensitive = false;
        private bool _delayLoadLibrary = false;

        /// <summary>
        /// Name of the XML Element represented by this class
        /// </summary>
        public const string ElementName = "UdrNativeRegistrationInformation";

        /// <summary>
        /// Static symbol for the "CleanupMode" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol CleanupModePropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "CleanupMode",
                obj => obj.CleanupMode,
                (obj, value) => obj.CleanupMode = (int)value,
                PropertySerializers.IntegerSerializer, 8);

        /// <summary>
        /// Static symbol for the "CaseSensitive" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol CaseSensitivePropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "CaseSensitive",
                obj => obj.CaseSensitive,
                (obj, value) => obj.CaseSensitive = (bool)value,
                PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Static symbol for the "ScopeToProject" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol ScopeToProjectPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "ScopeToProject",
                obj => obj.ScopeToProject,
                (obj, value) => obj.ScopeToProject = (bool)value,
                PropertySerializers.BooleanSerializer, true, 0, UdrLocalizedStrings.ScopeToProject);

        /// <summary>
        /// Static symbol for the "CloseFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol CloseFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "CloseFunction",
                obj => obj.CloseFunction,
                (obj, value) => obj.CloseFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "DelayLoadLibrary" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol DelayLoadLibraryPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "DelayLoadLibrary",
                obj => obj.DelayLoadLibrary,
                (obj, value) => obj.DelayLoadLibrary = (bool)value,
                PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Static symbol for the "OpenFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol OpenFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "OpenFunction",
                obj => obj.OpenFunction,
                (obj, value) => obj.OpenFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "OpenWithContextFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol OpenWithContextFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "OpenWithContextFunction",
                obj => obj.OpenWithContextFunction,
                (obj, value) => obj.OpenWithContextFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "FlattenFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol FlattenFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "FlattenFunction",
                obj => obj.FlattenFunction,
                (obj, value) => obj.FlattenFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "UnflattenFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol UnflattenFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "UnflattenFunction",
                obj => obj.UnflattenFunction,
                (obj, value) => obj.UnflattenFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "FlattenDuplicateFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol FlattenDuplicateFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "FlattenDuplicateFunction",
                obj => obj.FlattenDuplicateFunction,
                (obj, value) => obj.FlattenDuplicateFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "LibraryName" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol LibraryNamePropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "LibraryName",
                obj => obj.LibraryName,
                (obj, value) => obj.LibraryName = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "EventRegisterFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol EventRegisterFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "EventRegisterFunction",
                obj => obj.EventRegisterFunction,
                (obj, value) => obj.EventRegisterFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "EventRegisterCompleteFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol EventRegisterCompleteFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "EventRegisterCompleteFunction",
                obj => obj.EventRegisterCompleteFunction,
                (obj, value) => obj.EventRegisterCompleteFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "EventUnregisterFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol EventUnregisterFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "EventUnregisterFunction",
                obj => obj.EventUnregisterFunction,
                (obj, value) => obj.EventUnregisterFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "NameToCompiledNameFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NameToCompiledNameFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "NameToCompiledNameFunction",
                obj => obj.NameToCompiledNameFunction,
                (obj, value) => obj.NameToCompiledNameFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// Static symbol for the "RegisterCompiledNameFromProviderFunction" property
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol RegisterCompiledNameFromProviderFunctionPropertySymbol =
            ExposeStaticProperty<UdrNativeRegistrationInformation>(
                "RegisterCompiledNameFromProviderFunction",
                obj => obj.RegisterCompiledNameFunction,
                (obj, value) => obj.RegisterCompiledNameFunction = (string)value,
                PropertySerializers.StringSerializer, String.Empty);

        /// <summary>
        /// The case sensitive property
        /// </summary>
        public bool CaseSensitive
        {
            get
            {
                return _caseSensitive;
            }

            set
            {
                // Comparing first keeps a write of the current value from enlisting a transaction
                // item. For example, assigning true twice enlists only the first change.
                if (_caseSensitive != value)
                {
                    // The recruiter is called while the field still holds the old value, so it
                    // receives the correct before value. The restore lambda writes the field
                    // directly rather than through this setter, so reapplying either value does
                    // not enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, "CaseSensitive", _caseSensitive, value, (v, _) => _caseSensitive = v, TransactionHints.Semantic);
                    // The new value is stored only after the old one has been handed to the
                    // recruiter, and the getter returns it at once.
                    _caseSensitive = value;
                }
            }
        }

        /// <summary>
        /// The scope to project property
        /// </summary>
        public bool ScopeToProject
        {
            get
            {
                return _scopeToProject;
            }

            set
            {
                // This uses the same compare, enlist and store order as CaseSensitive. A new
                // element starts with true here, so assigning true to a fresh element does
                // nothing.
                if (_scopeToProject != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "ScopeToProject", _scopeToProject, value, (v, _) => _scopeToProject = v, TransactionHints.Semantic);
                    _scopeToProject = value;
                }
            }
        }

        /// <summary>
        /// The cleanup mode property
        /// </summary>
        public int CleanupMode
        {
            get
            {
                return _cleanupMode;
            }

            set
            {
                // Any int is accepted, including zero and negative values; nothing here checks a
                // range before the value is enlisted and stored.
                if (_cleanupMode != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "CleanupMode", _cleanupMode, value, (v, _) => _cleanupMode = v, TransactionHints.Semantic);
                    _cleanupMode = value;
                }
            }
        }

        /// <summary>
        /// The close function property
        /// </summary>
        public string CloseFunction
        {
            get
            {
                return _closeFunction;
            }

            set
            {
                // String inequality compares contents, so assigning an equal string enlists
                // nothing. Assigning null differs from the empty default and is stored, after
                // which the getter returns null rather than an empty string.
                if (_closeFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "CloseFunction", _closeFunction, value, (v, _) => _closeFunction = v, TransactionHints.Semantic);
                    _closeFunction = value;
                }
            }
        }

        /// <summary>
        /// The delay load library property
        /// </summary>
        public bool DelayLoadLibrary
        {
            get
            {
                return _delayLoadLibrary;
            }

            set
            {
                if (_delayLoadLibrary != value)
                {
                    // The name given to the recruiter is the same literal, DelayLoadLibrary, as
                    // the name registered for DelayLoadLibraryPropertySymbol; keep the two in step
                    // when renaming.
                    TransactionRecruiter.EnlistPropertyItem(this, "DelayLoadLibrary", _delayLoadLibrary, value, (v, _) => _delayLoadLibrary = v, TransactionHints.Semantic);
                    _delayLoadLibrary = value;
                }
            }
        }

        /// <summary>
        /// The open with context function property
        /// </summary>
        public string OpenWithContextFunction
        {
            get
            {
                return _openWithContextFunction;
            }

            set
            {
                // This value is independent of OpenFunction; setting one never changes the other.
                // Assigning an empty string to a value that was never set matches the default and
                // enlists nothing.
                if (_openWithContextFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "OpenWithContextFunction", _openWithContextFunction, value, (v, _) => _openWithContextFunction = v, TransactionHints.Semantic);
                    _openWithContextFunction = value;
                }
            }
        }

        /// <summary>
        /// The open function property
        /// </summary>
        public string OpenFunction
        {
            get
            {
                return _openFunction;
            }

            set
            {
                // The new value is enlisted and stored without checking that it is non-empty or
                // names a real function; any string, including whitespace, is kept as given.
                if (_openFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "OpenFunction", _openFunction, value, (v, _) => _openFunction = v, TransactionHints.Semantic);
                    _openFunction = value;
                }
            }
        }

        /// <summary>
        /// The flatten function property
        /// </summary>
        public string FlattenFunction
        {
            get
            {
                return _flattenFunction;
            }

            set
            {
                // As with the other string setters, null is a distinct value from the empty
                // default: assigning null to a fresh element enlists a change from empty to null.
                if (_flattenFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "FlattenFunction", _flattenFunction, value, (v, _) => _flattenFunction = v, TransactionHints.Semantic);
                    _flattenFunction = value;
                }
            }
        }

        /// <summary>
        /// The unflatten function property
        /// </summary>
        public string UnflattenFunction
        {
            get
            {
                return _unflattenFunction;
            }

            set
            {
                // The comparison is ordinal and case-sensitive, so changing only the letter case
                // of the name counts as a change and is enlisted.
                if (_unflattenFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "UnflattenFunction", _unflattenFunction, value, (v, _) => _unflattenFunction = v, TransactionHints.Semantic);
                    _unflattenFunction = value;
                }
            }
        }

        /// <summary>
        /// The flatten duplicate function property
        /// </summary>
        public string FlattenDuplicateFunction
        {
            get
            {
                return _flattenDuplicateFunction;
            }

            set
            {
                // This setter follows the same compare, enlist and store order as FlattenFunction,
                // and it is independent of both FlattenFunction and UnflattenFunction.
                if (_flattenDuplicateFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "FlattenDuplicateFunction", _flattenDuplicateFunction, value, (v, _) => _flattenDuplicateFunction = v, TransactionHints.Semantic);
                    _flattenDuplicateFunction = value;
                }
            }
        }

        /// <summary>
        /// The event register function property
        /// </summary>
        public string EventRegisterFunction
        {
            get
            {
                return _eventRegisterFunction;
            }

            set
            {
                // The three event function names are stored separately; setting
                // EventRegisterFunction leaves EventRegisterCompleteFunction and
                // EventUnregisterFunction unchanged.
                if (_eventRegisterFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "EventRegisterFunction", _eventRegisterFunction, value, (v, _) => _eventRegisterFunction = v, TransactionHints.Semantic);
                    _eventRegisterFunction = value;
                }
            }
        }

        /// <summary>
        /// The event register complete function property
        /// </summary>
        public string EventRegisterCompleteFunction
        {
            get
            {
                return _eventRegisterCompleteFunction;
            }

            set
            {
                // The name given to the recruiter is the literal EventRegisterCompleteFunction,
                // matching the name registered for its property symbol.
                if (_eventRegisterCompleteFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "EventRegisterCompleteFunction", _eventRegisterCompleteFunction, value, (v, _) => _eventRegisterCompleteFunction = v, TransactionHints.Semantic);
                    _eventRegisterCompleteFunction = value;
                }
            }
        }

        /// <summary>
        /// The event unregister function property
        /// </summary>
        public string EventUnregisterFunction
        {
            get
            {
                return _eventUnregisterFunction;
            }

            set
            {
                // As with the other event setters, equal text enlists nothing and any other value,
                // including null, is enlisted and then stored.
                if (_eventUnregisterFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "EventUnregisterFunction", _eventUnregisterFunction, value, (v, _) => _eventUnregisterFunction = v, TransactionHints.Semantic);
                    _eventUnregisterFunction = value;
                }
            }
        }

        /// <summary>
        /// The name to compiled name function property
        /// </summary>
        public string NameToCompiledNameFunction
        {
            get
            {
                // The stored name is hidden only when both checks fail. If the feature is disabled
                // and the code is not under test, the getter returns an empty string whatever the
                // field holds; if either is true, it returns the field.
                // NameToCompiledNameFunctionPropertySymbol reads through this getter, so it gets
                // the same gated result.
                if (!PreferencesHelper.Instance.IsIncompleteFeatureEnabled(IONameConstantResourceRegistrationFeature) &&
                    !GlobalTestingState.IsInTestCode)
                {
                    return string.Empty;
                }
                
                return _nameToCompiledNameFunction;
            }

            set
            {
                // The setter is not gated and compares against the raw field, not the getter. A
                // write made while the getter shows empty is still enlisted and stored, and
                // writing an empty string over a stored name enlists a change.
                if (_nameToCompiledNameFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "NameToCompiledNameFunction", _nameToCompiledNameFunction, value, (v, _) => _nameToCompiledNameFunction = v, TransactionHints.Semantic);
                    _nameToCompiledNameFunction = value;
                }
            }
        }

        /// <summary>
        /// The register compiled name function property
        /// </summary>
        public string RegisterCompiledNameFunction
        {
            // RegisterCompiledNameFromProviderFunctionPropertySymbol reads through this getter, so
            // it also gets an empty string while the feature gate is closed.
            get
            {
                // Like NameToCompiledNameFunction, the stored value is hidden unless the feature
                // is enabled or test code is running.
                if (!PreferencesHelper.Instance.IsIncompleteFeatureEnabled(IONameConstantResourceRegistrationFeature) &&
                    !GlobalTestingState.IsInTestCode)
                {
                    return string.Empty;
                }
                
                return _registerCompiledNameFunction;
            }

            set
            {
                // Like NameToCompiledNameFunction, this setter is not gated and compares against
                // the raw field. The transaction item is named RegisterCompiledNameFunction, while
                // the matching property symbol is registered as
                // RegisterCompiledNameFromProviderFunction.
                if (_registerCompiledNameFunction != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "RegisterCompiledNameFunction", _registerCompiledNameFunction, value, (v, _) => _registerCompiledNameFunction = v, TransactionHints.Semantic);
                    _registerCompiledNameFunction = value;
                }
            }
        }

        /// <summary>
        /// The library name property
        /// </summary>
        public string LibraryName
        {
            get
            {
                return _libraryName;
            }

            set
            {
                // Any string is kept as given; nothing here checks that the library exists or that
                // the name is non-empty before it is enlisted and stored.
                if (_libraryName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "LibraryName", _libraryName, value, (v, _) => _libraryName = v, TransactionHints.Semantic);
                    _libraryName = value;
                }
            }
        }

        /// <summary> Creates an instance of UdrNativeRegistrationInformation </summary>
        [XmlParserFactoryMethod(ElementName, NamespaceId)]
        public static UdrNativeRegistrationInformation Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor leaves every field at its initializer default. Init
            // then receives the create info, and the element is returned only after Init has run.
            UdrNativeRegistrationInformation root = new UdrNativeRegistrationInformation();
            root.Init(elementCreateInfo);

            return root;
        }

        /// <summary>
        /// The XmlElementName property
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, NamespaceId);
    }
}

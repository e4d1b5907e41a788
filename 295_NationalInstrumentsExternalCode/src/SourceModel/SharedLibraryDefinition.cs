using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

#pragma warning disable 649

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// SharedLibraryDefinition is a ExternalLibraryDefinition extension that defines a static shared library.
    /// </summary>
    public class SharedLibraryDefinition : ExternalLibraryDefinition
    {
        /// <summary>
        /// The name of the element used to represent this type of definition in XML files.
        /// </summary>
        public const string ElementName = "SharedLibrary";
        
        /// <summary>
        /// Backing field for PlatformAgnosticPathToLibrary
        /// </summary>
        private NIPath _platformAgnosticPathToLibrary;

        /// <summary>
        /// Backing field for ThreadRequirements
        /// </summary>
        private ThreadingRestriction _threadRequirements;
        
        /// <summary>
        /// Backing field for ErrorChecking
        /// </summary>
        private ErrorCheckingLevel _errorChecking;

        /// <summary>
        /// Backing field for StringEncoding
        /// </summary>
        private StringEncoding _stringEncoding;
        
        /// <summary>
        /// Backing field for CallingConvention
        /// </summary>
        private CallingConvention _callingConvention;

        /// <summary>
        /// Backing field for IsPathOnDiagram
        /// </summary>
        private bool _isPathOnDiagram;

        /// <summary>
        /// Backing field for AllowInlining
        /// </summary>
        private bool _allowInlining;

        /// <summary>
        /// To get the name of the root element this component accepts.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>
        /// Standard file extension for the milestone
        /// </summary>
        public const string FileExtension = ".sli";

        /// <summary>
        /// It is used to uniquely identify the model definition type of SharedLibraryDefinition.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "SharedLibrary";

        /// <summary>
        /// It uniquely identifies support for Shared Library
        /// </summary>
        public const string MocIdentifierLocalName = ModelDefinitionTypeLocalName + ".Moc";

        /// <inheritdoc/>
        public override void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            //SharedLibraryEntryPoint does not have any custom properties that are dependent
            //on the type of the value.
        }

        /// <inheritdoc/>
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // Whatever symbol is asked for, the owned data type is always a path, because the only
            // value-typed custom property this definition exposes is the library path.
            return SolvaNia.Path;
        }

        /// <summary>
        /// This keyword is shared with ModelDefinitionTypeKeyword and the ModelDefinitionType
        /// override, so all three always report the same identity.
        /// </summary>
        private static readonly BindingKeyword _modelDefinitionType = new BindingKeyword(ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName);


        /// <summary>
        /// Creates a new shared library definition.
        /// </summary>
        public SharedLibraryDefinition() : base()
        {
            
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The base class must initialize first so that TransactionRecruiter and the rest of
            // the element state exist before the property setters below enlist with them.
            base.Initialize(info);

            // These defaults go through the setters, so each one is recorded as a transactional
            // change only when it differs from the current field value.
            FullyResolvedPath = string.Empty;
            PlatformAgnosticPathToLibrary = null;
            // CallingConvention is forced to StdCall here, which matches the default of
            // CallingConventionPropertySymbol, so a freshly created library and a parsed library
            // with no stored value agree.
            CallingConvention = CallingConvention.StdCall;
            AllowInlining = false;

            // The icon fixup is registered only when parsing, because a parsed file may have no
            // icon, and the fixup can only run after the whole element has been read.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, MutateLibrary);
            }
        }

        /// <summary>
        /// This is a post-parse fixup. It gives the library a new icon only when the parsed element
        /// has none, so an icon that was stored in the file is always kept.
        /// </summary>
        private void MutateLibrary(Element element, IElementServices elementServices)
        {
            if (((SharedLibraryDefinition)element).Icon == null)
            {
                Icon = Icon.Create(ElementCreateInfo.ForNew);
            }
        }
        
        /// <summary>
        /// Public accessor for the whole path being used to access the library. This is not used to load,
        /// purely as information. Setting this value can also be used to reset the path in the library. 
        /// For mobile devices, if this represents a remote path, it allows for special characters. If 
        /// for local paths, it has the same behavior as setting Path.
        /// </summary>
        public string PlatformSpecificPathToLibrary
        {
            get
            {
                // The stored platform-agnostic path is formatted with the current target's parser,
                // so the same stored path can read differently on different targets.
                return GetPathParserForCurrentTarget().ToString(_platformAgnosticPathToLibrary);
            }
            set
            {
                // An empty string, or any string with invalid path characters, clears the path to
                // null instead of throwing, so a caller can always assign this from free-form
                // text.
                if (string.IsNullOrEmpty(value) ||
                    value.IndexOfAny(LongPath.GetInvalidPathChars()) != -1)
                {
                    PlatformAgnosticPathToLibrary = null;
                }
                else
                {
                    NIPath newPath = GetPathParserForCurrentTarget().ParsePath(value);
                    // The comparison is done here as well as in the PlatformAgnosticPathToLibrary
                    // setter, so reparsing a string that is equal to the current path records no
                    // transaction.
                    if (_platformAgnosticPathToLibrary != newPath)
                    {
                        PlatformAgnosticPathToLibrary = newPath;
                    }
                }
            }
        }

        internal IPathParser GetPathParserForCurrentTarget()
        {
            // The parser is looked up from this element's target formatter on every call, so the
            // result follows the target the library is currently under.
            return PathParserFactory.CreateOrGetPathParser(this.GetTargetDisplayFormatter());
        }

        /// <summary>
        /// Returns the current value for the property PlatformAgnosticNIPathToSharedLibrary, as a path as it appears as a string on other platforms.
        /// Only reading this property will come back with a string complaint about path type being different
        /// </summary>
        public NIPath PlatformAgnosticPathToLibrary
        {
            get
            {
                return _platformAgnosticPathToLibrary;
            }
            set
            {
                // This value is only enlisted when it actually changes, so an assignment that
                // changes nothing adds no undo step. Unlike the other settings, it is marked with
                // a Semantic hint instead of re-analysing each entry point.
                if (_platformAgnosticPathToLibrary != value)
                {
                    // The undo lambda writes the backing field directly, so an undo or redo does
                    // not enlist itself again.
                    this.TransactionRecruiter.EnlistPropertyItem(this, "PlatformAgnosticPathToLibrary", _platformAgnosticPathToLibrary, value,
                        (f, _) => _platformAgnosticPathToLibrary = f, TransactionHints.Semantic);
                    _platformAgnosticPathToLibrary = value;
                }
            }
        }
        
        /// <summary>
        /// This is basically the same as PlatformSpecificPathToLibrary, but it doesn't do any path mutation before
        /// it's used to find the library. Therefore it will only differ from PlatformSpecificPathToLibrary in the event
        /// that a project-relative path can't be found as a project-relative path, and is successfully found as a non-project
        /// relative path. In this case PlatformSpecificPathToLibrary will return the updated path, while this will return the
        /// project relative path, and a path type of Relative.
        /// </summary>
        public string FullyResolvedPath
        {
            // This value is a plain auto-property and is not enlisted in the transaction, so an
            // undo does not restore it.
            get;
            set;
        }

        /// <summary>
        /// Get the path type of the external library file, this indicates if it relative to anything or if it's an absolute path.
        /// </summary>
        public SharedLibraryPathType PathType
        {
            // This value is not transactional either, and no static property symbol serializes it
            // here.
            get;
            set;
        }

        /// <summary>
        /// ThreadingRestriction property used for static libraries. It has been depricated
        /// but is useful for changing the threading restrictions at the library level. That 
        /// said, entry points under a library can have their own threading requirements.
        /// </summary>
        public ThreadingRestriction ThreadRequirements
        {
            get
            {
                return _threadRequirements;
            }
            set
            {
                // Only entry points without their own override depend on the library value, so
                // only those are enlisted to be analysed again.
                if (_threadRequirements != value)
                {
                    // The backing field is enlisted before it is assigned, so the transaction
                    // captures the old value.
                    TransactionRecruiter.EnlistPropertyItem(this, "ThreadRequirements", _threadRequirements, value,
                                        (f, _) => _threadRequirements = f);
                    _threadRequirements = value;

                    // We only want to enlist to trigger semantic analysis if the 
                    // entry point's threading requirements are not overridden. 
                    foreach (SharedLibraryEntryPoint entryPoint in LoadedEntryPoints)
                    {
                        if (!entryPoint.OverridingThreadRequirements.HasValue)
                        {
                            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(entryPoint, "ThreadRequirements");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// String encoding used for the strings passed to the library. String encoding has affects on ANSI characters.
        /// </summary>
        public StringEncoding StringEncoding
        {
            get
            {
                return _stringEncoding;
            }
            set
            {
                if (_stringEncoding != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "StringEncoding", _stringEncoding, value,
                                        (s, _) => _stringEncoding = s);
                    _stringEncoding = value;

                    // StringEncoding has no per-entry-point override here, so every loaded entry
                    // point is analysed again.
                    foreach (SharedLibraryEntryPoint entryPoint in LoadedEntryPoints)
                    {
                        TransactionRecruiter.EnlistToTriggerSemanticAnalysis(entryPoint, "StringEncoding");
                    }
                }
            }
        }

        /// <summary>
        /// The default error checking level for the static library.
        /// </summary>
        public ErrorCheckingLevel ErrorChecking
        {
            get
            {
                return _errorChecking;
            }
            set
            {
                if (_errorChecking != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "ErrorChecking", _errorChecking, value,
                                        (f, _) => _errorChecking = f);
                    _errorChecking = value;

                    // We only want to enlist to trigger semantic analysis if the 
                    // entry point's error checking is not overridden. 
                    foreach (SharedLibraryEntryPoint entryPoint in LoadedEntryPoints)
                    {
                        // Entry points that set OverridingErrorChecking ignore the library level,
                        // so re-analysing them would change nothing.
                        if (!entryPoint.OverridingErrorChecking.HasValue)
                        {
                            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(entryPoint, "ErrorChecking");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CallingConvention is normally StdCall for x86 Windows, otherwise, Cdecl is used. This impacts
        /// how the stack is cleaned up after a function call.
        /// </summary>
        public CallingConvention CallingConvention
        {
            get
            {
                return _callingConvention;
            }
            set
            {
                if (_callingConvention != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "CallingConvention", 
                                        _callingConvention, value, (f, _) => _callingConvention = f);
                    _callingConvention = value;
                    
                    // We only want to enlist to trigger semantic analysis if the 
                    // entry point's calling convention is not overriden.
                    foreach (SharedLibraryEntryPoint entryPoint in LoadedEntryPoints)
                    {
                        // Entry points that have their own calling convention are skipped, because
                        // the library default does not reach them.
                        if (!entryPoint.OverridingCallingConvention.HasValue)
                        {
                            TransactionRecruiter.EnlistToTriggerSemanticAnalysis(entryPoint, "CallingConvention");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsPathOnDiagram indicates if the PlatformAgnosticPathToLibrary value is hardcoded, or set by
        /// some other source like a wire or ExtendedOutProperty.
        /// </summary>
        public bool IsPathOnDiagram
        {
            get
            {
                return _isPathOnDiagram;
            }
            set
            {
                // Like the path, this value uses a Semantic hint on the library itself instead of
                // enlisting each entry point.
                if (_isPathOnDiagram != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem(this, "IsPathOnDiagram", _isPathOnDiagram, value,
                        (f, _) => _isPathOnDiagram = f, TransactionHints.Semantic);
                    _isPathOnDiagram = value;
                }
            }
        }

        /// <summary>
        /// Allows inlining of the specified SharedLibrary.
        /// </summary>
        public bool AllowInlining
        {
            get
            {
                return _allowInlining;
            }
            set
            {
                if (_allowInlining != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "AllowInlining",
                                        _allowInlining, value, (f, _) => _allowInlining = f);
                    _allowInlining = value;

                    // Enlist all of the Shared Library entry points to trigger semantic analysis.
                    foreach (SharedLibraryEntryPoint entryPoint in LoadedEntryPoints)
                    {
                        // Inlining affects every entry point and has no override, so all loaded
                        // entry points are enlisted.
                        TransactionRecruiter.EnlistToTriggerSemanticAnalysis(entryPoint, "AllowInlining");
                    }
                }
            }
        }

        /// <summary>
        /// Returns loaded entry points if loaded, otherwise it returns an empty list.
        /// </summary>
        public IEnumerable<SharedLibraryEntryPoint> LoadedEntryPoints => base.LoadedEntryPoints.OfType<SharedLibraryEntryPoint>();

        /// <summary>
        /// Indicates if the shared library support targets that support MC component linking.
        /// </summary>
        public override bool SupportsMCLinking => true;

        /// <summary>
        /// The entry point's model definition type for this external library definition must 
        /// be specific to the type of definition used.
        /// </summary>
        public override BindingKeyword EntryPointModelDefinitionType => SharedLibraryEntryPoint.ModelDefinitionTypeKeyword;

        /// <summary>
        /// This is the ModelDefinitionType for SharedLibraryDefinition. It is used to identify the
        /// type of file or source code.
        /// </summary>
        public readonly static BindingKeyword ModelDefinitionTypeKeyword = _modelDefinitionType;

        /// <summary>
        /// The path that is always in Platform Agnostic NIPath form.
        /// </summary>
        public readonly static PropertySymbol PlatformAgnosticPathToLibraryPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "PlatformAgnosticPathToLibrary",
            obj => obj.PlatformAgnosticPathToLibrary,
            (obj, value) => obj.PlatformAgnosticPathToLibrary = (NIPath)value,
            PropertySerializers.DataValueSerializer,
            null,
            NationalInstruments.DynamicProperties.PropertySymbolAttributes.Private);

        /// <summary>
        /// A static property to represent the thread requirments of the external library.
        /// </summary>
        public readonly static PropertySymbol ThreadRequirementsPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "ThreadRequirements",
            obj => obj.ThreadRequirements,
            (obj, value) => obj.ThreadRequirements = (ThreadingRestriction)value,
            PropertySerializers.CreateEnumSerializer<ThreadingRestriction>(),
            ThreadingRestriction.UserInterfaceThread);
        
        /// <summary>
        /// A static property to represent how error checking will be done when calling into the external library function.
        /// </summary>
        public readonly static PropertySymbol ErrorCheckingPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "ErrorChecking",
            obj => obj.ErrorChecking,
            (obj, value) => obj.ErrorChecking = (ErrorCheckingLevel)value,
            PropertySerializers.CreateEnumSerializer<ErrorCheckingLevel>(),
            ErrorCheckingLevel.Default);


        /// <summary>
        /// A static property to represent the way in which the Calling Convention will be
        /// done. This will only matter on the windows x86 target since it only supports 
        /// Cdecl and StdCall.
        /// </summary>
        public readonly static PropertySymbol CallingConventionPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "CallingConvention",
            obj => obj.CallingConvention,
            (obj, value) => obj.CallingConvention = (CallingConvention)value,
            PropertySerializers.CreateEnumSerializer<CallingConvention>(),
            CallingConvention.StdCall);


        /// <summary>
        /// A static property to represent the indicator for library name being defined by a constant or by a wire
        /// </summary>
        public readonly static PropertySymbol IsPathOnDiagramPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "IsPathOnDiagram",
            obj => obj.IsPathOnDiagram,
            (obj, value) => obj.IsPathOnDiagram = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);


        /// <summary>
        /// A static property to represent the String encoding scheme to use.
        /// </summary>
        public readonly static PropertySymbol StringEncodingPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "StringEncoding",
            obj => obj.StringEncoding,
            (obj, value) => obj.StringEncoding = (StringEncoding)value,
            PropertySerializers.CreateEnumSerializer<StringEncoding>(),
            StringEncoding.Utf8);

        /// <summary>
        /// A static property to represent whether to allow inlining of external library.
        /// </summary>
        public readonly static PropertySymbol AllowInliningPropertySymbol = Element.ExposeStaticProperty<SharedLibraryDefinition>(
            "AllowInlining",
            obj => obj.AllowInlining,
            (obj, value) => obj.AllowInlining = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// A convenience constructor for use by the parser and tests. Creates a definition from the given XmlElement.
        /// </summary>
        /// <param name="elementCreateInfo">Contains the needed creation information for a new CLFN.</param>
        /// <returns>The newly created definition</returns>
        [XmlParserFactoryMethod(ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords(MocIdentifierLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords("ExternalLibraryPaletteSupport")]

        public static SharedLibraryDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser and the export factory both come through here, so Initialize runs for
            // both parsed and new definitions.
            SharedLibraryDefinition definition = new SharedLibraryDefinition();
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        /// <summary>
        /// Gets the BindingKeyword for this model.
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            get { return _modelDefinitionType; }
        }

        /// <inheritdoc/>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // CoreBatchRule is added first and the unique-names rule after it. The unique-names
            // rule keeps entry-point names distinct within the library.
            rules.Add(new CoreBatchRule());
            rules.Add(new ExternalLibraryUniqueNamesBatchRule());
        }
    
        /// <summary>
        /// Indicate between what inclusive ranges namespaces are compatible.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // The base compatibilities are yielded first, and then the external-code namespace
                // is added as parsable from version zero onward.
                foreach (ParsableNamespaceVersionCompatibility compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }
                 yield return new ParsableNamespaceVersionCompatibility(ExternalCodeNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using System.Linq;
using NationalInstruments.CommonModel;
using ParameterCallUsage = NationalInstruments.Compiler.ParameterCallUsage;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// ExternalLibraryEntryPoint for SharedLibraries.
    /// </summary>
    public class SharedLibraryEntryPoint : ExternalLibraryEntryPoint
    {
        /// <summary>
        /// Moc associated with this external library entry point.
        /// </summary>
        public const string MocIdentifier = "NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc";

        /// <summary>
        /// The primary factory method for loading instances of this Element saved
        /// in native source code format (.vi files) on disk.
        /// </summary>
        [XmlParserFactoryMethod(SourceModel.SharedLibraryEntryPoint.ElementName, "http://www.ni.com/ExternalCode")]

        //Register so it can created for palette support
        [ExportDefinitionFactory(SourceModel.SharedLibraryEntryPoint.ElementName, "http://www.ni.com/ExternalCode")]
        [StaticBindingKeywords(SourceModel.SharedLibraryEntryPoint.MocIdentifier)]
        [StaticBindingKeywords("ExternalEntryPointPaletteSupport")]
        public static SharedLibraryEntryPoint Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Initialize are kept apart so that the element only enlists property
            // changes after the element creation info has been applied by the base class.
            SharedLibraryEntryPoint retval = new SharedLibraryEntryPoint();
            retval.Initialize(elementCreateInfo);
            return retval;
        }

        /// <summary>
        /// The element name of this Element.
        /// </summary>
        public const string ElementName = "SharedLibraryEntryPoint";

        /// <summary>
        /// Constructor
        /// </summary>
        public SharedLibraryEntryPoint()
            : base()
        {
            // The helper is created in the constructor so that AddFixedDiagramParameter and
            // RemoveFixedDiagramParameter always find it, even when they run before Initialize.
            ConnectorPaneAutoLayoutHelper = new SharedLibraryEntryPointConnectorPaneAutoLayoutHelper(this);
        }

        /// <summary>
        /// The XmlEntryName of this Element.
        /// </summary>
        public override XName XmlElementName
        {
            // This must match ElementName and the namespace given to the parser factory attribute
            // on Create, or saved elements will not be parsed back.
            get { return XName.Get(SharedLibraryEntryPoint.ElementName, "http://www.ni.com/ExternalCode"); }
        }

        private string _unmangledSymbol;

        /// <summary>
        /// Gets or sets unmangled symbol name of this entry point
        /// </summary>
        public string UnmangledSymbol
        {
            get
            {
                return _unmangledSymbol;
            }
            set
            {
                // Null, empty or whitespace values are dropped silently, so once a symbol has been
                // set it can never be cleared through this setter.
                if (_unmangledSymbol != value && !String.IsNullOrWhiteSpace(value))
                {
                    // The old value is enlisted before the field changes, so that undo restores it
                    // through the lambda.
                    this.TransactionRecruiter.EnlistPropertyItem<string>(this, "UnmangledSymbol", _unmangledSymbol, value, (f, _) => _unmangledSymbol = f, TransactionHints.Semantic);
                    _unmangledSymbol = value;
                }
            }
        }

        /// <summary>
        /// The PropertySymbol for the UnmangledSymbol property.
        /// </summary>
        public static readonly PropertySymbol UnmangledSymbolPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("UnmangledSymbol",
              o => o.UnmangledSymbol,
              (o, value) => { o.UnmangledSymbol = (String)value; },
              PropertySerializers.StringSerializer,
              String.Empty);
        private string _abortCallback;
        /// <summary>
        /// Gets or sets the abort callback for this entry point.
        /// </summary>
        public string AbortCallback
        {
            get
            {
                return _abortCallback;
            }
            set
            {
                // Unlike UnmangledSymbol, an empty or null callback name is accepted, because an
                // empty string means no callback.
                if (_abortCallback != value)
                {
                    // The enlisted lambda writes the field directly, so undo and redo skip this
                    // equality check.
                    this.TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        "AbortCallback",
                        _abortCallback,
                        value,
                        (f, _) => _abortCallback = f,
                        TransactionHints.Semantic);
                    _abortCallback = value;
                }
            }
        }

        /// <summary>
        /// The PropertySymbol for the AbortCallback property.
        /// </summary>
        public static readonly PropertySymbol AbortCallbackPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("AbortCallback",
              o => o.AbortCallback,
              (o, value) => { o.AbortCallback = (String)value; },
              PropertySerializers.StringSerializer,
              String.Empty);

        private string _reserveCallback;
        /// <summary>
        /// Gets or sets the reserve callback  for this entry point.
        /// </summary>
        public string ReserveCallback
        {
            get
            {
                return _reserveCallback;
            }
            set
            {
                if (_reserveCallback != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        "ReserveCallback",
                        _reserveCallback,
                        value,
                        (f, _) => _reserveCallback = f,
                        TransactionHints.Semantic);
                    _reserveCallback = value;
                }
            }
        }

        /// <summary>
        /// The PropertySymbol for the ReserveCallback property.
        /// </summary>
        public static readonly PropertySymbol ReserveCallbackPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("ReserveCallback",
              o => o.ReserveCallback,
              (o, value) => { o.ReserveCallback = (String)value; },
              PropertySerializers.StringSerializer,
              String.Empty);

        private string _unreserveCallback;
        /// <summary>
        /// Gets or sets the Unreserve callback for this entry point.
        /// </summary>
        public string UnreserveCallback
        {
            get
            {
                return _unreserveCallback;
            }
            set
            {
                if (_unreserveCallback != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        "UnreserveCallback",
                        _unreserveCallback,
                        value,
                        (f, _) => _unreserveCallback = f,
                        TransactionHints.Semantic);
                    _unreserveCallback = value;
                }
            }
        }

        /// <summary>
        /// The PropertySymbol for the UnreserveCallback property.
        /// </summary>
        public static readonly PropertySymbol UnreserveCallbackPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("UnreserveCallback",
              o => o.UnreserveCallback,
              (o, value) => { o.UnreserveCallback = (String)value; },
              PropertySerializers.StringSerializer,
              String.Empty);

        /// <summary>
        /// The ThreadRequirements for this entry point. If it's overriding thread requirements are
        /// null, then we inherit the value from the library.
        /// </summary>
        public ThreadingRestriction ThreadRequirements
        {
            get
            {
                // A null override means the value is inherited from the owning library, so the
                // library's current setting is read on every get.
                if (OverridingThreadRequirements == null)
                {
                    // This throws if the entry point has no SharedLibraryDefinition, because the
                    // cast in SharedLibraryDefinition yields null.
                    return SharedLibraryDefinition.ThreadRequirements;
                }
                return OverridingThreadRequirements.Value;
            }
        }

        /// <summary>
        /// The OverridingThreadRequirements for this entry point. Should be defined a
        /// the entry point if the Platform is not supporting the entry point or
        /// if the entry point needs a different threading mode.
        /// </summary>
        public ThreadingRestriction? OverridingThreadRequirements
        {
            get { return _overridingThreadRequirements; }
            set
            {
                // Comparing two nullable values treats null as equal only to null, so clearing an
                // override to null is recorded as a change.
                if (_overridingThreadRequirements != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem<ThreadingRestriction?>(
                        this,
                        "OverridingThreadRequirements",
                        _overridingThreadRequirements,
                        value,
                        (f, _) => _overridingThreadRequirements = f);
                    _overridingThreadRequirements = value;
                    // The effective ThreadRequirements value is derived from the override, so
                    // semantic analysis is triggered under the derived property name rather than
                    // the override's name.
                    this.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "ThreadRequirements");
                }
            }
        }
        private ThreadingRestriction? _overridingThreadRequirements;

        /// <summary>
        /// The PropertySymbol for the OverridingThreadRequirements property.
        /// </summary>
        public static readonly PropertySymbol OverridingThreadRequirementsPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("ThreadRequirements",
              o => o.OverridingThreadRequirements,
              (o, value) => { o.OverridingThreadRequirements = (ThreadingRestriction?)value; },
              PropertySerializers.CreateEnumSerializer<ThreadingRestriction>(),
              null);

        /// <summary>
        /// The ErrorChecking for this entry point. If it's OverridingErrorChecking are
        /// null, then we inherit the value from the library.
        /// </summary>
        public ErrorCheckingLevel ErrorChecking
        {
            get
            {
                if (OverridingErrorChecking == null)
                {
                    // As with ThreadRequirements, the library value is used only while no override
                    // is set.
                    return SharedLibraryDefinition.ErrorChecking;
                }
                return OverridingErrorChecking.Value;
            }
        }

        /// <summary>
        /// The OverridingErrorChecking for this entry point. Should be defined a
        /// the entry point if the Platform is not supporting the entry point or
        /// if the entry point needs a different error checking level.
        /// </summary>
        public ErrorCheckingLevel? OverridingErrorChecking
        {
            get { return _overridingErrorChecking; }
            set
            {
                if (_overridingErrorChecking != value)
                {
                    // The property name enlisted here matches this property's name, so
                    // anything that looks the item up by name will find
                    // "OverridingErrorChecking".
                    this.TransactionRecruiter.EnlistPropertyItem<ErrorCheckingLevel?>(
                        this,
                        "OverridingErrorChecking",
                        _overridingErrorChecking,
                        value,
                        (f, _) => _overridingErrorChecking = f);
                    _overridingErrorChecking = value;
                    // A semantic analysis is triggered for ErrorChecking, because its value comes
                    // from this override.
                    this.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "ErrorChecking");
                }
            }
        }
        private ErrorCheckingLevel? _overridingErrorChecking;

        /// <summary>
        /// The PropertySymbol for the OverridingErrorChecking property.
        /// </summary>
        public static readonly PropertySymbol OverridingErrorCheckingPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("ErrorChecking",
              o => o.OverridingErrorChecking,
              (o, value) => { o.OverridingErrorChecking = (ErrorCheckingLevel?)value; },
              PropertySerializers.CreateEnumSerializer<ErrorCheckingLevel>(),
              null);

        /// <summary>
        /// The CallingConvention for this entry point. If it's OverridingCallingConvention is
        /// null, then we inherit the value from the library.
        /// </summary>
        public CallingConvention CallingConvention
        {
            get
            {
                if (OverridingCallingConvention == null)
                {
                    // The calling convention falls back to the library's value whenever no
                    // override is set.
                    return SharedLibraryDefinition.CallingConvention;
                }
                return OverridingCallingConvention.Value;
            }
        }

        /// <summary>
        /// The OverridingCallingConvention for this entry point. Should be defined a
        /// the entry point if the Platform is not supporting the entry point or
        /// if the entry point needs a different calling convention.
        /// </summary>
        public CallingConvention? OverridingCallingConvention
        {
            get { return _overridingCallingConvention; }
            set
            {
                if (_overridingCallingConvention != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem<CallingConvention?>(
                        this,
                        "OverridingCallingConvention",
                        _overridingCallingConvention,
                        value,
                        (f, _) => _overridingCallingConvention = f);
                    _overridingCallingConvention = value;
                    // CallingConvention is derived from this override, so the analysis is
                    // triggered under the derived name.
                    this.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(this, "CallingConvention");
                }
            }
        }
        private CallingConvention? _overridingCallingConvention;

        /// <summary>
        /// The PropertySymbol for the OverridingCallingConvention property.
        /// </summary>
        public static readonly PropertySymbol OverridingCallingConventionPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("CallingConvention",
              o => o.OverridingCallingConvention,
              (o, value) => { o.OverridingCallingConvention = (CallingConvention?)value; },
              PropertySerializers.CreateEnumSerializer<CallingConvention>(),
              null);

        /// <summary>
        /// The PropertySymbol for the OverridingReentrancySetting property.
        /// </summary>
        public static readonly PropertySymbol OverridingReentrancySettingPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("IsReentrant",
              o => o.OverridingIsReentrant,
              (o, value) => { o.OverridingIsReentrant = (Boolean?)value; },
              PropertySerializers.BooleanSerializer,
              null);

        /// <summary>
        /// The ExecutionSetting for this entry point.
        /// </summary>
        public ExecutionSetting ExecutionSetting
        {
            get { return _executionSetting; }
            set
            {
                // No semantic analysis is triggered here; the Semantic transaction hint on the
                // enlisted item carries that instead.
                if (_executionSetting != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem<ExecutionSetting>(
                        this,
                        "ExecutionSetting",
                        _executionSetting,
                        value,
                        (f, _) => _executionSetting = f,
                        TransactionHints.Semantic);
                    _executionSetting = value;
                }
            }
        }

        private ExecutionSetting _executionSetting;

        /// <summary>
        /// The PropertySymbol for the ExecutionSetting property.
        /// </summary>
        public static readonly PropertySymbol ExecutionSettingPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("ExecutionSetting",
              o => o.ExecutionSetting,
              (o, value) => { o.ExecutionSetting = (ExecutionSetting)value; },
              PropertySerializers.CreateEnumSerializer<ExecutionSetting>(),
              ExecutionSetting.Default);

        /// <summary>
        /// The PropertySymbol for the OverloadGroup property.
        /// </summary>
        public static readonly PropertySymbol OverloadGroupPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("OverloadGroup",
             o => o.OverloadGroup,
             (o, value) => { o.OverloadGroup = (string)value; },
             PropertySerializers.StringSerializer,
             null);

        private bool _isMarked;

        /// <summary>
        /// Gets or sets if the entry point is marked.
        /// </summary>
        public bool IsMarked
        {
            get { return _isMarked; }
            set
            {
                // Initialize sets this flag to true, which matches the serializer default of true,
                // so a new entry point starts marked.
                if (_isMarked != value)
                {
                    this.TransactionRecruiter.EnlistPropertyItem<bool>(
                        this,
                        "IsMarked",
                        _isMarked,
                        value,
                        (f, _) => _isMarked = f,
                        TransactionHints.Semantic);
                    _isMarked = value;
                }
            }
        }

        /// <summary>
        /// The PropertySymbol for the IsMarked property.
        /// </summary>
        public static readonly PropertySymbol IsMarkedPropertySymbol = Element.ExposeStaticProperty<SharedLibraryEntryPoint>("IsMarked",
              o => o.IsMarked,
              (o, value) => { o.IsMarked = (bool)value; },
              PropertySerializers.BooleanSerializer,
              true);

        /// <summary>
        /// Validates that the entry point is no longer owned by the shared library.
        /// </summary>
        public override bool CheckModel(ValidationContext context)
        {
            // This asserts that the entry point's owner is not a SharedLibraryDefinition, whatever
            // the message says about the check after a mutation.
            context.Assert(!(Owner is SharedLibraryDefinition), "Mutation failed, EntryPoint still owned by SharedLibrary.");
            return base.CheckModel(context);
        }

        /// <summary>
        /// Element initializer
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The field is written directly because the UnmangledSymbol setter rejects empty
            // strings, so this is the only way to start from an empty symbol.
            _unmangledSymbol = String.Empty;            
            // These go through the setters, so each one enlists an undo item only if the value
            // differs from the null default.
            this.ReserveCallback = string.Empty;
            this.UnreserveCallback = string.Empty;
            this.AbortCallback = string.Empty;
            this.IsMarked = true;
            // The base initialization runs after the defaults are set, so it can overwrite them
            // with values from the create info.
            base.Initialize(info);
        }

        /// <summary>
        /// The shared library associated with this entry point
        /// </summary>
        public SharedLibraryDefinition SharedLibraryDefinition
        {
            get { return LibraryDefinition as SharedLibraryDefinition; }
        }

        /// <summary>
        /// Add an error SharedLibraryDiagramParameter to the data flow terminals of the entry point.
        /// </summary>
        public override void AddErrorDiagramParameter()
        {
            AddFixedDiagramParameter(SharedLibraryDiagramParameterCategory.Error);
        }

        private void AddFixedDiagramParameter(SharedLibraryDiagramParameterCategory category)
        {
            // The fixed terminals are created as an input and output pair that share one category,
            // so that RemoveFixedDiagramParameter can later remove both by category alone.
            SharedLibraryDiagramParameter input = SharedLibraryDiagramParameter.Create(category);
            SharedLibraryDiagramParameter output = SharedLibraryDiagramParameter.Create(category);
            input.CallDirection = ParameterCallDirection.Input;
            output.CallDirection = ParameterCallDirection.Output;
            // Only the Error and LibraryReference categories get names; any other category leaves
            // both terminals unnamed.
            if (category == SharedLibraryDiagramParameterCategory.Error)
            {
                input.Name = "error in";
                output.Name = "error out";
            }
            else if (category == SharedLibraryDiagramParameterCategory.LibraryReference)
            {
                input.Name = "library in";
                output.Name = "library out";
                // Only the library reference pair is given default usages; the error pair keeps
                // whatever usage Create assigns.
                input.CallUsage = ParameterCallUsage.DefaultInput;
                output.CallUsage = ParameterCallUsage.DefaultOutput;
            }
            // Both terminals are added inside the helper's Invoke, so that the connector pane is
            // laid out once for the pair.
            ConnectorPaneAutoLayoutHelper.Invoke(() =>
            {
                AddComponent(input);
                AddComponent(output);
            });
        }
        private void RemoveFixedDiagramParameter(SharedLibraryDiagramParameterCategory category)
        {
            // This query is lazy and runs inside Invoke while components are being removed; if
            // RemoveComponent alters Components, the enumeration reads a collection that is
            // changing.
            IEnumerable<SharedLibraryDiagramParameter> parameters = Components.OfType<SharedLibraryDiagramParameter>().Where(
p => p.Category == category);
            ConnectorPaneAutoLayoutHelper.Invoke(() =>
            {
                foreach (SharedLibraryDiagramParameter p in parameters)
                {
                    RemoveComponent(p);
                }
            });
        }

        /// <summary>
        /// Adds a new parameter to the signature.
        /// </summary>
        public override void AddParameter(string name, ParameterDataType dataType, bool isReturn)
        {
            var parameter = SharedLibraryParameter.Create(isReturn);
            parameter.Name = name;
            // This cast throws if dataType is not a SharedLibraryParameterDataType.
            parameter.ParameterDataType = (SharedLibraryParameterDataType)dataType;
            AddParameter(parameter);
        }

        /// <inheritdoc />
        public override ExternalLibraryParameter DuplicateParameter(ExternalLibraryParameter parameter)
        {
            // A new parameter of the same name and a copy of its data type; the unique names rule renames it.
            var duplicate = SharedLibraryParameter.Create(parameter.IsReturnParameter);
            duplicate.Name = parameter.Name;
            duplicate.ParameterDataType = (SharedLibraryParameterDataType)MergeScript.CloneElement(parameter.ParameterDataType);
            AddParameter(duplicate);
            return duplicate;
        }

        /// <summary>
        /// Gets the moc identifier string that identifies this Moc.
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            get
            {
                return ModelDefinitionTypeKeyword;
            }
        }

        /// <summary>
        /// Creates a documentation.
        /// </summary>
        /// <returns></returns>
        protected override IDocumentation CreateDocumentation()
        {
            return new SharedLibraryEntryPointDocumentation(this);
        }

        /// <summary>
        /// Gets the value specifying whether the Parameters collection supports full-named searches.
        /// </summary>
        public override bool AreParametersSearchable
        {
            get
            {
                // Whether parameters can be searched depends on a host setting, not on this entry
                // point.
                return (Host.IsSharedLibraryEditorEnabled());
            }
        }

        /// <summary>
        /// Gets whether or not there are other definitions with the same Moc that
        /// must have unique identifiers amongst themselves.
        /// </summary>
        protected override bool UsesUniqueIdentifier
        {
            get { return true; }
        }
        /// <summary>
        /// BindingKeyword which describes the model definition type
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(SharedLibraryEntryPoint.ElementName, "http://www.ni.com/ExternalCode");

        /// <summary>
        /// The SharedLibraryDiagramParameters of this entry point.
        /// </summary>
        public IEnumerable<SharedLibraryDiagramParameter> DiagramParameters
        {
            get
            {
                return base.DiagramParameters.OfType<SharedLibraryDiagramParameter>();
            }
        }

        /// <summary>
        /// The SharedLibraryDiagramParameter with category SharedLibraryDiagramParameterCategory.LibraryReference and
        /// and ParameterCallDirection of Input.
        /// </summary>
        public SharedLibraryDiagramParameter LibraryReferenceIn
        {
            get
            {
                // If several library reference inputs exist, only the first one in component order
                // is returned, and null is returned when there is none.
                return this.Components.OfType<SharedLibraryDiagramParameter>().FirstOrDefault(p =>
                    {
                        return (p.Category == SharedLibraryDiagramParameterCategory.LibraryReference) &&
                            (p.CallDirection == ParameterCallDirection.Input);
                    });
            }
        }

        /// <summary>
        /// The SharedLibraryDiagramParameter with category SharedLibraryDiagramParameterCategory.LibraryReference and
        /// and ParameterCallDirection of Output.
        /// </summary>
        public SharedLibraryDiagramParameter LibraryReferenceOut
        {
            get
            {
                return this.Components.OfType<SharedLibraryDiagramParameter>().FirstOrDefault(p =>
                {
                    return (p.Category == SharedLibraryDiagramParameterCategory.LibraryReference) &&
                        (p.CallDirection == ParameterCallDirection.Output);
                });
            }
        }

        /// <summary>
        /// The SharedLibraryParameters of this entry point.
        /// </summary>
        public IEnumerable<SharedLibraryParameter> Parameters
        {
            get
            {
                return base.Parameters.OfType<SharedLibraryParameter>();
            }
        }

        /// <summary>
        /// The base namespaces come first, followed by the ExternalCode namespace at version zero,
        /// so that files using that namespace can be parsed.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var value in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return value;
                }
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/ExternalCode", NamespaceSchema.VersionZero);
            }
        }
    }

    /// <summary>
    /// Extensions methods for the model diagram entry point
    /// </summary>
    public static class SharedLibraryEntryPointExtensions
    {
        /// <summary>
        /// Gets the entry point from a diagram reference.
        /// </summary>
        public static SharedLibraryEntryPoint GetEntryPointFromEnvoy(this NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // This is a direct cast, so an envoy whose reference definition is not a
            // SharedLibraryEntryPoint throws, and a null reference definition yields null.
            return (SharedLibraryEntryPoint)envoy.ReferenceDefinition;
        }
    }
}

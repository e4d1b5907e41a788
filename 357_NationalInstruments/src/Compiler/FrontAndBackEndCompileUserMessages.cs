using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.CommonModel;
using NationalInstruments.Linking;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// General front and back end messages that are used throughout MocBuildSupport.
    /// </summary>
    public class FrontOrBackEndCompilerMessage : Message, IFrontOrBackEndCompilerMessage
    {
        /// <summary>
        /// Gets the phase in which this message occurred.
        /// </summary>
        public CompilePhase Phase { get; protected set; }
        
        /// <summary>
        /// Gets the compile speficiation of the entity which contained a compile error (can be the top-level entity).
        /// </summary>
        public CompileSpecification CompileSpecification { get; protected set; }

        /// <summary>
        /// Gets the attributes for the message.
        /// </summary>
        public IEnumerable<IMessageAttribute> Attributes => _attributes;

        /// <summary>
        /// Gets the name of the entity that this message originated from. For messages originating from envoys
        /// this will add the relative path (from top) to the originating source name.
        /// </summary>
        public override string OriginatingSourceName
        {
            get
            {
                // A back-end warning replaces the source name with the deployment-warning category
                // text.
                var originatingSourceName = Severity == MessageSeverity.BackEndWarning
                    ? ErrorReflectionCommonStrings.DeploymentWarningErrorCategoryString
                    : base.OriginatingSourceName;

                // For envoy sources the relative dependency path is appended, for example "Name -
                // 'path'".
                if (OriginatingSource is Envoy envoy)
                {
                    // CurrentCulture is used because the result is text shown to the user.
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} - '{1}'", 
                            originatingSourceName, envoy.MakeRelativeDependencyName().ToUserVisibleString());
                }
                return originatingSourceName;
            }
        }

        /// <summary>
        /// Copy constructors share this list instead of cloning it, so attributes added through one
        /// message are visible in its copies.
        /// </summary>
        private readonly List<IMessageAttribute> _attributes = new List<IMessageAttribute>();

        /// <summary>
        /// When implemented by a derived class, initializes a new instance of the <see cref="FrontOrBackEndCompilerMessage"/> class,
        /// using provided severity, the category, descriptor and arguments.
        /// </summary>
        /// <param name="reportingElement">Source element</param>
        /// <param name="buildSpecSource">Build specification source</param>
        /// <param name="severity">The severity.</param>
        /// <param name="transformCategory">The transform category.</param>
        /// <param name="compilePhase">The phase of the compile when the message was encountered or created</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="arguments">The arguments.</param>
        /// <param name="attributes">The attributes we should create this message with</param>
        /// <param name="compileSpecification">The compile specification of the entity which contained a compile error (can be the top-level entity).</param>
        public FrontOrBackEndCompilerMessage(Element reportingElement, Element buildSpecSource, MessageSeverity severity, string transformCategory, CompilePhase compilePhase,
            MessageDescriptor descriptor, string arguments, IEnumerable<IMessageAttribute> attributes, CompileSpecification compileSpecification) 
            : base(reportingElement, severity, transformCategory, descriptor, new [] { arguments })
        {
            // This constructor's base call does not take buildSpecSource, so the originating
            // source is set afterwards.
            OriginatingSource = buildSpecSource;
            Phase = compilePhase;
            // Null attributes are treated as an empty set.
            if (attributes != null)
            {
                _attributes.AddRange(attributes);
            }
            CompileSpecification = compileSpecification;
        }

        /// <inheritdoc />
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            // Attributes are searched first, then the message itself, the reporting element, the
            // originating source and the hint element.
            return new QueryResult<T>(Attributes)
                .AppendedWith(QueryResult<T>.FromFour(this as T, ReportingElement, OriginatingSource, HintElement));
        }

        /// <summary>
        /// When implemented by a derived class, initializes a new instance of the <see cref="FrontOrBackEndCompilerMessage"/> class,
        /// using provided severity, the category, descriptor and arguments.
        /// </summary>
        /// <param name="reportingElement">Source element</param>
        /// <param name="buildSpecSource">Build specification source</param>
        /// <param name="severity">The severity.</param>
        /// <param name="transformCategory">The transform category.</param>
        /// <param name="compilePhase">The phase of the compile when the message was encountered or created</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="attributes">The attributes we should create this message with</param>
        /// <param name="arguments">The arguments.</param>
        /// <param name="compileSpecification">The compile specification of the entity which contained a compile error (can be the top-level entity).</param>
        public FrontOrBackEndCompilerMessage(Element reportingElement, Element buildSpecSource, MessageSeverity severity, string transformCategory,
            CompilePhase compilePhase, MessageDescriptor descriptor, IEnumerable<IMessageAttribute> attributes, string[] arguments, CompileSpecification compileSpecification)
            : base(reportingElement, buildSpecSource, severity, transformCategory, descriptor, arguments)
        {
            Phase = compilePhase;
            if (attributes != null)
            {
                _attributes.AddRange(attributes);
            }
            CompileSpecification = compileSpecification;
        }

        /// <summary>
        /// When implemented by a derived class, initializes a new instance of the <see cref="FrontOrBackEndCompilerMessage"/> class,
        /// using provided context information.
        /// </summary>
        /// <param name="modelReferenceIdentifier">The model reference the message was created on. Usually used when the reporting element has been deleted.</param>
        /// <param name="reportingElementEnvoy">The envoy this message should anchor on. Usually used because the reporting element has been deleted, and only the model reference id persists.</param>
        /// <param name="buildSpecSource">Build specification source</param>
        /// <param name="severity">The severity.</param>
        /// <param name="transformCategory">The transform category.</param>
        /// <param name="compilePhase">The phase of the compile when the message was encountered or created</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="attributes">The attributes we should create this message with</param>
        /// <param name="arguments">The arguments.</param>
        /// <param name="compileSpecification">The compile specification of the entity which contained a compile error (can be the top-level entity).</param>
        public FrontOrBackEndCompilerMessage(ModelReferenceIdentifier modelReferenceIdentifier, Envoy reportingElementEnvoy, Element buildSpecSource, MessageSeverity severity, string transformCategory,
            CompilePhase compilePhase, MessageDescriptor descriptor, IEnumerable<IMessageAttribute> attributes, CompileSpecification compileSpecification, params string[] arguments)
            : base(modelReferenceIdentifier, reportingElementEnvoy, buildSpecSource, severity, transformCategory, descriptor, arguments)
        {
            Phase = compilePhase; 
            if (attributes != null)
            {
                _attributes.AddRange(attributes);
            }
            CompileSpecification = compileSpecification;
        }

        /// <summary>
        /// When implemented by a derived class, initializes a new copy of <see cref="FrontOrBackEndCompilerMessage"/> class.
        /// </summary>
        /// <param name="other">The message to copy.</param>
        public FrontOrBackEndCompilerMessage(FrontOrBackEndCompilerMessage other)
            : base(other)
        {
            OriginatingSource = other.OriginatingSource;
            Phase = other.Phase;
            // This shares the attribute list with the source message instead of copying it.
            _attributes = other._attributes;
            CompileSpecification = other.CompileSpecification;
        }

        /// <summary>
        /// When implemented by a derived class, initializes a new copy of <see cref="FrontOrBackEndCompilerMessage"/> class, with specific severity.
        /// </summary>
        /// <param name="other">The message to copy.</param>
        /// <param name="severity">The severity for the new message)</param>
        public FrontOrBackEndCompilerMessage(FrontOrBackEndCompilerMessage other, MessageSeverity severity)
            : base(other, severity)
        {
            OriginatingSource = other.OriginatingSource;
            Phase = other.Phase;
            // This shares the attribute list with the source message instead of copying it.
            _attributes = other._attributes;
            CompileSpecification = other.CompileSpecification;
        }
    }
    
    /// <summary>
    /// General message for compiler type mismatch issues.
    /// </summary>
    public class TypeMismatchMessage : FrontOrBackEndCompilerMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeMismatchMessage"/> class.
        /// </summary>
        /// <param name="reportingElement">Reporting element.</param>
        /// <param name="buildSpecSource">Build specification source</param>
        /// <param name="severity">The severity.</param>
        /// <param name="transformCategory">The transform category.</param>
        /// <param name="phase">The phase of the compile when the message was encountered or created</param>
        /// <param name="descriptor">The descriptor.</param>
        /// <param name="attributes">The attributes we should create this message with</param>
        /// <param name="arguments">The arguments.</param>
        /// <param name="compileSpecification">The compile specification of the entity which contained a compile error (can be the top-level entity).</param>
        public TypeMismatchMessage(Element reportingElement, Element buildSpecSource, MessageSeverity severity, string transformCategory,
            CompilePhase phase, MessageDescriptor descriptor, string arguments, IEnumerable<IMessageAttribute> attributes, CompileSpecification compileSpecification)
            : base(reportingElement, buildSpecSource, severity, transformCategory, phase, descriptor, arguments, attributes, compileSpecification)
        {
            // The base constructor already sets this; assigning it again keeps the same value.
            OriginatingSource = buildSpecSource;
        }

        /// <summary>
        /// Gets the HintElement to be used for this message.
        /// </summary>
        public override Element HintElement
        {
            get
            {
                // The model read lock is held while terminals and wires are inspected. When there
                // is no reporting element, using(null) is allowed and takes no lock.
                using (ReportingElement?.AcquireModelReadLock())
                {
                    if (ReportingElement is WireTerminal wireTerminal)
                    {
                        return wireTerminal.Wire;
                    }
                    
                    // An unconnected terminal falls back to the base hint element.
                    if (ReportingElement is WireableTerminal wireableTerminal && wireableTerminal.ConnectedTerminal is WireTerminal connectedWireTerminal)
                    {
                        return connectedWireTerminal.Wire;
                    }
                    return base.HintElement;
                }
            }
        }
    }
}

/*
 * Wraps an ActiveX function type as a method-call target whose signature is fixed at construction.
 * Initialization completes at once, and the fixup and observer hooks do nothing. The layout, icon
 * and element queries return fixed defaults or null.
 */
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Describes a target ValriTor for Native ActiveX method call
    /// </summary>
    public class ActiveXMethodCallTarget : IMethodCallTarget, IDependencyTargetExport
    {
        private readonly ValriTor _signature;

        /// <summary>
        /// Constructor
        /// </summary>
        public ActiveXMethodCallTarget(ValriTor functionType)
        {
            // A type that is not a function is replaced by the placeholder method signature.
            _signature = functionType.IsFunction() ? ActiveXNITypeHelper.CreateActiveXMethodTypeForMethodCall(functionType) : ActiveXNITypeHelper.PlaceholderMethod;
        }

        public ValriTor Signature
        {
            get { return _signature; }
        }

        /// <summary>
        /// Completes at once, because Initialized is always true and nothing has to load.
        /// </summary>
        public Task InitializeAsync(InitializationToken progressToken)
        {
            return AsyncHelpers.CompletedTask;
        }

        public bool Initialized
        {
            get { return true; }
        }

        /// <summary>There is nothing to load: the callback is told at once that initialization succeeded.</summary>
        public void Initialize(InitializationToken token, System.Action<IMethodCallTarget, System.Exception> initializeComplete)
        {
            initializeComplete?.Invoke(this, null);
        }

        /// <summary>A method of an ActiveX class never calls back into the diagram that calls it.</summary>
        public NationalInstruments.SourceModel.Persistence.RecursionSupport Recursion => NationalInstruments.SourceModel.Persistence.RecursionSupport.DisallowsRecursion;

        /// <summary>
        /// Initialization never reports a failure, so no fixup is kept.
        /// </summary>
        public void RegisterFixupForFailedInitialization(object fixupRegistrant, System.Predicate<IDependencyTargetExport> canExecuteFixup, System.Action<IDependencyTargetExport> executeFixup)
        {
        }

        public void UnregisterFixupForFailedInitialization(object fixupRegistrant)
        {
        }

        /// <summary>
        /// Observers are not stored and never notified; no property of this target changes after
        /// construction.
        /// </summary>
        public void AddObserver(IDependencyTargetExportChanged observer, System.Collections.Generic.IEnumerable<string> propertyNames)
        {
        }

        public void RemoveObserver(IDependencyTargetExportChanged observer)
        {
        }

        /// <summary>
        /// Built fresh on each get from the signature's name.
        /// </summary>
        public QualifiedName Name
        {
            get { return new QualifiedName(Signature.GetName()); }
        }

        public Icon IconModel { get { return null; } }

        public Envoy QualifiedTarget
        {
            get { return null; }
        }

        public Element TargetElement
        {
            get { return null; }
        }

        public string OverloadGroup { get { return null; } }

        public PlatformImage GetIcon(ViewElementTemplate viewTemplate)
        {
            return PlatformImage.NullImage;
        }

        public SMSize GetSize(ViewElementTemplate viewTemplate)
        {
            // A fixed size of 30 by 0, whatever the template.
            return new SMSize(30, 0);
        }

        public SMPoint GetParameterHotspot(ValriTor parameter, ViewElementTemplate viewTemplate)
        {
            return IMethodCallTargetHelpers.DefaultHotspot;
        }

        public SideIndex GetParameterSideIndex(ValriTor parameter)
        {
            return SideIndex.Unknown;
        }

        public string GetParameterDescription(ValriTor parameter)
        {
            // A parameter is described by its name; any other type, such as the return value, gets
            // the text "return".
            return parameter.IsParameter() ? parameter.GetName() : "return";
        }
    }
}

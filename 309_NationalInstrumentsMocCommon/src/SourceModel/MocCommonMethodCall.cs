using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Segment of Source Model representing a language specific construct or data.
    /// </summary>
    public class MocCommonMethodCall : MethodCall, ICreateControls, ICreateLiteral
    {
        /// <summary>
        /// The element name and the namespace together must match the XmlParserFactoryMethod
        /// attribute on Create, or saved method calls will not be parsed back into this type.
        /// </summary>
        private const string ElementName = "MethodCall";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, MocCommonNamespaceSchema.ParsableNamespaceName);

        /// <summary>Gets the call's kind: its target's unique id (the test panel factories name the calls they serve by it).</summary>
        public override string SpecificKind => PaletteElement.CreateQualifiedNameIdentifier(Target);

        /// <summary>
        /// Create Method used by the Parser Factory
        /// Use CreateCore to create instances
        /// </summary>
        /// <param name="elementCreateInfo">The element create info</param>
        /// <returns>The created Method Call</returns>
        [XmlParserFactoryMethod(ElementName, MocCommonNamespaceSchema.ParsableNamespaceName)]
        public static MocCommonMethodCall Create(IElementCreateInfo elementCreateInfo)
        {
            var methodCall = new MocCommonMethodCall();
            // Initialize must run before the instance is returned, since the parser uses the
            // element straight away.
            methodCall.Initialize(elementCreateInfo);
            return methodCall;
        }

        /// <summary>
        /// Gets the namespace version compatibility info that this element can parse.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Base compatibilities come first, so this element still parses every namespace
                // its base accepts.
                foreach (var item in base.ParsableNamespaceVersionCompatibility)
                    yield return item;
                // MocCommon is added at version zero, so files in this namespace parse at any
                // version.
                yield return new ParsableNamespaceVersionCompatibility(
                    MocCommonNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Constructor for MocCommonMethodCall.
        /// </summary>
        protected MocCommonMethodCall()
        {
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A MoC visitor gets the specific VisitMethodCall callback; any other visitor falls
            // back to the generic base dispatch.
            if (visitor is IMocVisitor mocVisitor)
            {
                mocVisitor.VisitMethodCall(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override ITargetScopeService TargetScopeForOverload => base.TargetScopeForOverload;

        /// <summary>
        /// True if the given <paramref name="overloadTarget"/> can overload this method call.
        /// </summary>
        /// <param name="overloadTarget">The overload target</param>
        /// <returns>True if the given <paramref name="overloadTarget"/> can overload this method call</returns>
        public override bool IsValidOverloadTarget(Envoy overloadTarget)
        {
            return OverloadHasValidTarget(overloadTarget, TargetScopeForOverload);
        }

        /// <summary>
        /// True if the given <paramref name="overloadTarget"/> has the same target as <paramref name="targetScopeForOverload"/> or a null target; otherwise false.
        /// </summary>
        /// <param name="overloadTarget">The overload target <see cref="Envoy"/></param>
        /// <param name="targetScopeForOverload">The <see cref="ITargetScopeService"/> for the overload target.</param>
        /// <returns>True if <paramref name="overloadTarget"/> has the same target as <paramref name="targetScopeForOverload"/> or a null target; otherwise false.</returns>
        public static bool OverloadHasValidTarget(Envoy overloadTarget, ITargetScopeService targetScopeForOverload)
        {
            // Target is read under the model read lock, so it cannot change between the two
            // checks.
            using (overloadTarget.AcquireModelReadLock())
            {
                // This control was dropped onto an envoy that was a valid target for this child definition.
                // Allow this drop.
                if (overloadTarget.Target == targetScopeForOverload)
                    return true;

                // If the node was dropped target-less, then allow it anyway.
                if (overloadTarget.Target.IsNullTarget())
                    return true;
            }

            return false;
        }

        /// <inheritdoc />
        public virtual Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
            // The work is delegated to the selected target; when it cannot create controls, an
            // empty result is returned rather than null.
            var createControlObject = SelectedMethodCallTarget as ICreateControls;
            if (createControlObject == null)
            {
                return Task.FromResult<IEnumerable<MergeScriptBuildResult>>(Enumerable.Empty<MergeScriptBuildResult>());
            }

            // The terminal may be missing, so the new context takes a null parent scope and a null
            // terminal service.
            var oldTerminal = context.QueryService<Terminal>().FirstOrDefault();
            // The palette identifier is swapped for this node's panel palette, while host, type
            // and directionality are kept from the caller.
            var newContext = new CreateControlContext(context.Host, this.GetPanelPaletteIdentifier(), oldTerminal?.ParentScope, context.Type, context.Directionality);
            newContext.SetService<Terminal>(oldTerminal);
            return createControlObject.CreateControlAsync(newContext);
        }

        /// <inheritdoc />
        public bool UseValuesFromUIModel => false;

        /// <inheritdoc />
        public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
        {
            // Unlike CreateControlAsync, a target that cannot create literals gives a null result,
            // not an empty one.
            var createLiteralObject = SelectedMethodCallTarget as ICreateLiteral;
            if (createLiteralObject == null)
            {
                return Task.FromResult<MergeScriptBuildResult>(null);
            }

            return createLiteralObject.CreateLiteralAsync(context);
        }
    }
}

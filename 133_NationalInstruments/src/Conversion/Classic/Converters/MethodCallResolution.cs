using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Label = NationalInstruments.Conversion.Classic.Heap.Label;
using Diagram = NationalInstruments.SourceModel.Diagram;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class to resolve a <see cref="MethodCall"/> given all necessary information.
    /// </summary>
    public abstract class MethodCallResolution
    {
        /// <summary>
        /// Class that sets up the conversion of a new <see cref="MethodCall"/> for an instrument use.
        /// </summary>
        /// <param name="context">Represents the current conversion context.</param>
        /// <param name="oldNode">The old node.</param>
        /// <param name="diagram">The instrument use diagram.</param>
        protected MethodCallResolution(BasicObjectConversionContext context, BasicObject oldNode, Diagram diagram)
        {
            Context = context;
            OldBasicObject = oldNode;
            Diagram = diagram;

            // This is the default domain. Callers may replace it through DomainName before
            // resolving.
            DomainName = "NI.LabVIEW.VI";
        }

        /// <summary>
        /// Creates a <see cref="NationalInstruments.SourceModel.MethodCall"/> node that has been resolved.
        /// </summary>
        /// <param name="asyncEnvoy">Method to call to get the correct envoy to create a method call for.</param>
        /// <returns>A <see cref="NationalInstruments.SourceModel.MethodCall"/> node that has been resolved if it could be resolved.</returns>
        public async Task<MethodCall> CreateMethodCallAsync(Func<Task<Envoy>> asyncEnvoy)
        {
            // Commit the transaction (virtual instrument has an open tx at this point) because we can't guarantee no reentrancy on the VI and this may
            // trigger data access.
            Context.VirtualInstrument.CommitTransaction();

            // No transaction is held during this await. A null envoy ends in a placeholder and a
            // null result.
            var envoy = await asyncEnvoy();

            Context.VirtualInstrument.BeginTransaction();

            if (envoy != null)
            {
                return await SetUpMethodCallAsync(envoy); ;
            }

            CreatePlaceholder();
            return null;
        }

        private async Task<MethodCall> SetUpMethodCallAsync(Envoy envoy)
        {
            // An override that returns null also ends in a placeholder, before anything is added
            // to the diagram.
            var methodCall = CreateMethodCall(envoy);
            if (methodCall == null)
            {
                CreatePlaceholder();
                return null;
            }

            // The call is laid out once for its initial signature and again only if the template
            // actually changes.
            Context.VirtualInstrument.AddNode(methodCall, MethodCallBounds, MethodCallLabel);
            methodCall.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);

            var newNodeTemplate = UseListView ? ViewElementTemplate.ListView : ViewElementTemplate.Default;
            if (methodCall.Template != newNodeTemplate)
            {
                methodCall.Template = newNodeTemplate;
                methodCall.LayoutMethodCall(MethodCallSignatureChangeReason.TemplateChange);
            }

            var instrumentUse = OldBasicObject as InstrumentUse;
            if (instrumentUse != null)
            {
                ClassicConversionHelpers.SetConversionErrorIfCallingPolyVIWithManualSelection(Context, instrumentUse, envoy);
            }

            // We have to read all the dependencies and save them as variable here because we can't call ResolveAndInitialize during
            // read access
            List<IQualifiedDependency> qaulifiedDependencies = new List<IQualifiedDependency>();
            // Dependencies are copied under the read lock and resolved only after it is released,
            // because resolution cannot run during read access.
            using (methodCall.AcquireModelReadLock())
            {
                foreach (IQualifiedDependency dependency in methodCall.Dependencies)
                {
                    qaulifiedDependencies.Add(dependency);
                }
            }

            // There is an await in this loop. This means we should not be holding a transaction lock during it.
            Context.VirtualInstrument.CommitTransaction();

            foreach (var dependency in qaulifiedDependencies)
            {
                await dependency.ResolveAndInitializeAsync();
            }

            // The transaction is reopened so ConfigureMethodCall runs inside one, as the rest of
            // the conversion expects.
            Context.VirtualInstrument.BeginTransaction();

            // Subclasses configure the call only after all its dependencies are resolved.
            ConfigureMethodCall(envoy, methodCall);
            return methodCall;
        }

        /// <summary>
        /// Gets the network context that the conversion is taking place in.
        /// </summary>
        protected BasicObjectConversionContext Context { get; private set; }

        /// <summary>
        /// Gets the node being converted.
        /// </summary>
        protected BasicObject OldBasicObject { get; private set; }

        /// <summary>
        /// Gets the diagram the node being converted resides in.
        /// </summary>
        protected Diagram Diagram { get; private set; }

        /// <summary>
        /// Gets/sets the domain name used when resolving the method call.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Create the actual method call. Override this to customize method call creation.
        /// </summary>
        /// <param name="envoy">The envoy the method call is based on.</param>
        /// <returns>Newly created <see cref="MethodCall"/> or null if failed.</returns>
        protected virtual MethodCall CreateMethodCall(Envoy envoy)
        {
            // The target is stored as a dependency name relative to the envoy.
            var methodCall = (MethodCall)Context.VirtualInstrument.CreateNode<MocCommonMethodCall>();
            methodCall.Target = envoy.MakeRelativeDependencyName();
            return methodCall;
        }

        /// <summary>
        /// Gets the old node's <see cref="System.Drawing.Rectangle"/>.
        /// </summary>
        protected abstract Rectangle MethodCallBounds { get; }

        /// <summary>
        /// Gets the old node's <see cref="Label"/>.
        /// </summary>
        protected abstract Label MethodCallLabel { get; }

        /// <summary>
        /// Apply the relevant properties to the created methodCall.
        /// </summary>
        /// <param name="envoy">The envoy the method call is based on.</param>
        /// <param name="methodCall">The method call created in the resolution.</param>
        protected virtual void ConfigureMethodCall(Envoy envoy, MethodCall methodCall)
        {
            // base impl is intentionally empty
        }

        /// <summary>
        /// Create a <see cref="NationalInstruments.SourceModel.Node"/> indicating the method call failed conversion.
        /// </summary>
        protected virtual void CreatePlaceholder()
        {
            // base impl is intentionally empty
        }

        /// <summary>
        /// Gets or sets whether the created method call uses the alternate (list view) <see cref="NationalInstruments.SourceModel.ViewElementTemplate"/>.
        /// </summary>
        public bool UseListView { get; set; }
    }
}

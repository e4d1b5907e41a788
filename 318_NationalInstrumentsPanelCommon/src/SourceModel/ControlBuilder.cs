using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exposes control builded pipeline extensibility for third party
    /// controls.
    /// </summary>
    [StableApi]
    [Export(typeof(ControlBuilder))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ControlBuilder : IReentrantControlBuilder
    {
        /// <summary>
        /// Returns the shared instance, so all callers on one host use the same factories.
        /// </summary>
        public static ControlBuilder GetControlBuilder(ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            return host.GetSharedExportedValue<ControlBuilder>();
        }

        /// <summary>
        /// Host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Acquires a list of imports representing all available control factories (from extension SDKs).
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<IControlFactory, IControlFactoryInfo>> ControlFactories { get; set; }

        /// <summary>
        /// Creates the JSON source for the control that represents the specified model within a rectangle of the specified
        /// size.  Uses all control factories in sequence until some factory can provide a result.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>An new task whose result is the merge scripts that represent the new control.</returns>
        public Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
        {
            return CreateControlCoreAsync(context, null);
        }

        /// <summary>
        /// Creates the JSON source for the control that represents the specified model within a rectangle of the specified
        /// size.  Uses all control factories in sequence until some factory can provide a result.  Raises the onControlCreated
        /// event before the merge scripts have been created, allowing for the post-processing of the control creation.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="onControlCreated">Action that allows post-processing of the control creation.</param>
        /// <returns>An new task whose result is the merge scripts that represent the new control.</returns>
        public Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context, Action<UIModel> onControlCreated)
        {
            return CreateControlCoreAsync(context, onControlCreated);
        }

        /// <summary>
        /// Used for nested controls: returns the models of the first factory, in weight order, that
        /// produces any, without binding or merge scripts.
        /// </summary>
        async Task<IEnumerable<UIModel>> IReentrantControlBuilder.CreateControlAsync(ICreateControlContext context)
        {
            // Gives an empty result if any matching factory vetoes the type.
            if (IsControlAllowedForType(context))
            {
                foreach (var controlFactory in GetOrderedControlFactories(context))
                {
                    // Later factories are not asked once one returns a model.
                    var models = await controlFactory.CreateControlAsync(context);
                    if (models.Any())
                    {
                        return models;
                    }
                }
            }

            return Enumerable.Empty<UIModel>();
        }

        async Task IReentrantControlBuilder.OnAnyControlCreatedAsync(ICreateControlContext context, UIModel controlModel)
        {
            foreach (var controlFactory in GetOrderedControlFactories(context))
            {
                await controlFactory.OnAnyControlCreatedAsync(context, controlModel);
            }
        }

        /// <summary>
        /// Unlike the reentrant path, every factory is tried and each one that yields a VisualModel
        /// adds its own merge script.
        /// </summary>
        private async Task<IEnumerable<MergeScriptBuildResult>> CreateControlCoreAsync(ICreateControlContext context, Action<UIModel> onControlCreated)
        {
            List<MergeScriptBuildResult> mergeScripts = new List<MergeScriptBuildResult>();
            if (IsControlAllowedForType(context))
            {
                // Constructed only for its constructor's effects; the instance is discarded.
                new ElementCreateInfo(Host);

                // Falls back to the default binder when no ControlBinder is exported.
                var binder = Host.GetSharedExportedValueOrDefault<ControlBinder>() ?? new DefaultControlBinder(Host);

                var bindingContext = binder.CreateBindingContext(context.PanelPaletteIdentifier);

                var scope = new ControlBuilderScope(this, bindingContext, bindingContext.Panel);

                // The scope lets factories add child controls under the scratch panel and create
                // nested controls through this builder.
                context.InitializeScope(scope);

                foreach (var controlFactory in GetOrderedControlFactories(context))
                {
                    // Only the first VisualModel is used; other models returned by the factory are
                    // ignored.
                    var visualModel = (await controlFactory.CreateControlAsync(context)).OfType<VisualModel>().FirstOrDefault();
                    if (visualModel != null)
                    {
                        using (bindingContext.AcquireWriteLock())
                        {
                            bindingContext.ApplyBinding(visualModel, context.Type);
                            // The callback runs while recording is disabled, so its edits also
                            // stay out of undo history.
                            onControlCreated?.Invoke(visualModel);
                        }

                        MergeScriptBuilder mergeScriptBuilder = new(Host, MergeScriptType.Ordinary);
                        mergeScriptBuilder.AddElement(new MergeElementInfo(visualModel));
                        MergeScriptBuildResult buildResult = mergeScriptBuilder.CreateResult(true);
                        mergeScripts.Add(buildResult);
                    }

                    // Runs for every factory, even when it produced nothing, so the next factory
                    // always sees an empty panel.
                    bindingContext.Reset();
                }
            }
            return mergeScripts;
        }

        private IEnumerable<IControlFactory> GetOrderedControlFactories(ICreateControlContext context)
        {
            // Lower Weight runs first; factories for other palette identifiers are never
            // consulted.
            return ControlFactories
                .Where(factory => factory.Metadata.PanelPaletteIdentifier == context.PanelPaletteIdentifier)
                .OrderBy(factory => factory.Metadata.Weight)
                .Select(factory => factory.Value);
        }

        /// <summary>
        /// Every matching factory must allow the type; with no matching factories the answer is
        /// true.
        /// </summary>
        private bool IsControlAllowedForType(ICreateControlContext context)
        {
            foreach (var controlFactory in GetOrderedControlFactories(context))
            {
                if (!controlFactory.IsControlAllowedForType(context))
                {
                    return false;
                }
            }

            return true;
        }

        private sealed class ControlBuilderScope : IScopedControlBuilder, IReentrantControlBuilder, IDisposable
        {
            private ControlBuilder _rootControlBuilder;
            private IControlBindingContext _bindingContext;
            public ControlBuilderScope(ControlBuilder rootControlBuilder, IControlBindingContext bindingContext, UIModel scopeControlModel)
            {
                _rootControlBuilder = rootControlBuilder;
                _bindingContext = bindingContext;
                ParentControl = scopeControlModel;
            }

            public UIModel ParentControl { get; private set; }

            public IDisposable AcquireWriteLock()
            {
                return _bindingContext.AcquireWriteLock();
            }

            public IScopedControlBuilder AddControlContainer(UIModel controlContainerModel)
            {
                AddControl(controlContainerModel);
                // The new scope shares the same binding context, so all nested controls stay in
                // one scratch file.
                return new ControlBuilderScope(_rootControlBuilder, _bindingContext, controlContainerModel);
            }

            /// <summary>
            /// Adds specified control model to the current scope's parent element.
            /// </summary>
            /// <param name="controlModel">Control to be added.</param>
            public void AddControl(UIModel controlModel)
            {
                using (_bindingContext.AcquireWriteLock())
                {
                    controlModel.ReparentUnder(ParentControl);
                }
            }

            public void AddControls(IEnumerable<UIModel> controlModels)
            {
                using (_bindingContext.AcquireWriteLock())
                {
                    // All controls are reparented under a single write lock rather than one lock
                    // per control.
                    controlModels.ForEach(controlModel => controlModel.ReparentUnder(ParentControl));
                }
            }

            /// <summary>
            /// Creates a control for target model.
            /// </summary>
            /// <param name="context">The context.</param>
            public Task<IEnumerable<UIModel>> CreateControlAsync(ICreateControlContext context)
            {
                return ((IReentrantControlBuilder)_rootControlBuilder).CreateControlAsync(context);
            }

            /// <summary>
            /// Specifies the default implementation for the IReentrantControlBuilder.OnAnyControlCreatedAsync
            /// </summary>
            /// <param name="context">The context.</param>
            /// <param name="controlModel">The control model.</param>
            public Task OnAnyControlCreatedAsync(ICreateControlContext context, UIModel controlModel)
            {
                return ((IReentrantControlBuilder)_rootControlBuilder).OnAnyControlCreatedAsync(context, controlModel);
            }

            /// <summary>
            /// Removes control binding.
            /// </summary>
            /// <param name="bindable">The bindable.</param>
            /// <param name="propertySymbol">The property symbol.</param>
            public void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol)
            {
                _bindingContext.RemoveBinding(bindable, propertySymbol);
            }

            /// <summary>
            /// Only drops references; the binding context and its scratch file are not disposed
            /// here.
            /// </summary>
            public void Dispose()
            {
                _bindingContext = null;
                _rootControlBuilder = null;
                ParentControl = null;
            }
        }
    }
}

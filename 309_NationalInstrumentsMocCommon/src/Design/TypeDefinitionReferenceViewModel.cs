using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A reference view model for a type definition connection. Type definition reference view models can redirect queries to
    /// themselves from elements in the type definition that match their type to provide the correct properties and localization strings.
    /// </summary>
    public abstract class TypeDefinitionReferenceViewModel : SecondaryElementViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDefinitionReferenceViewModel"/> class.
        /// </summary>
        /// <param name="model">The client model which must connect to a <see cref="GTypeDefinition"/></param>
        /// <param name="primaryViewModel">The primary view model which is bound to the client model.</param>
        protected TypeDefinitionReferenceViewModel(Element model, IElementViewModel primaryViewModel) : base(model, primaryViewModel)
        {
            // If the element is not connected, do nothing.
            if (!primaryViewModel.Element.IsConnectedToTypeDefinition()) return;
            
            // Only the first registered panel service is consulted.
            var panelService = primaryViewModel.Element.QueryService<ITypeDefinitionPanelService>().FirstOrDefault();
            
            // If the type def panel service doesn't exist or supports type def localization, attach the localization service.
            // If we do not attach this service, then strings should be localized per instance. (e.g. user control definitions).
            if (panelService == null || panelService.SupportsTypeDefinitionLocalization)
            {
                // Attached to the primary view model so its text lookups are redirected to the
                // type definition's strings.
                primaryViewModel.AttachService(new TypeDefinitionLocalizableContentService());
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // If the target type changed, this may mean that the reference icon's text, target, etc. changed.

            // there are some circumstances while the configuration pane is loading where these conditions are met but we don't want to refresh:
            // 1. The reference will be explicitly refreshed with "TypeDefinitionSwitchCommand.PerformSwitch" if it becomes visible again later,
            //    rather than when it is created.
            // 2. The refresh command visibility may not know if all the references are valid yet.
            // We can solve this by checking the transaction item instead of checking a checkbox visibility on "TypeDefinitionSwitchCommand.PerformSwitch".
            //   This accomplishes the following two objectives:
            //   1. Avoid deleting the reference when the target is being deleted. (Only refresh when we switch to another target and STILL have another reference)
            //   2. Avoid a large refactor including updates to project GVI
            if (propertyName == "TypeDefinitionTargets" && (PrimaryViewModel.EditSite != null) && modelElement.State == ElementState.Active)
            {
                // Skip this if we are controlling visibility of the CommandVisibilityContext via the ControlReplacementTag
                // because the last usage has been or being deleted as its artificial replacement was being created
                if (transactionItem.ParentTransaction == null || !((ITagCollectionOwner)transactionItem.ParentTransaction).HasTag(typeof(ControlReplacementTag)))
                {
                    // Note: there is no need to check CanSwitch because ProvidedActions already does this.
                    // This check would never be false.
                    // The context menu has already been constructed so we need to refresh.
                    PrimaryViewModel.EditSite.RefreshCommandContent();
                    // Adorners are refreshed along with the command content because the target
                    // switch can change what they show.
                    SelectionToolViewModel.RefreshAdorners(PrimaryViewModel.View);
                }
            }
            // The base always runs, whether or not the refresh above happened.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>() where T : class
        {
            if (typeof(T) == typeof(IForwardSelection))
            {
                // CreateIfNeeded may return null; the query then falls through to the
                // IDesignerParent check and the base.
                var selectionForwarder = TypeDefinitionSelectionForwarder.CreateIfNeeded(PrimaryViewModel);
                if (selectionForwarder != null)
                {
                    return new QueryResult<T>(selectionForwarder as T);
                }
            }
            if (typeof(T) == typeof(IDesignerParent))
            {
                var typeDefinitionDesignerParent = TypeDefinitionDesignerParent.CreateIfNeeded(PrimaryViewModel);
                // If we have a type def designer parent, stop overriding configuration and redirect to the type def config desc.
                if (typeDefinitionDesignerParent != null)
                {
                    // Returning the type definition parent stops this reference from supplying its
                    // own configuration and uses the type definition's instead.
                    return new QueryResult<T>(typeDefinitionDesignerParent as T);
                }
            }
            return base.QueryService<T>();
        }

        /// <inheritdoc />
        public override double GetWeight<T>()
        {
            // if this reference is connected, we will have weight=0.1 at highest
            if (typeof(T) == typeof(IProvideCommandContent) && Element.IsConnectedToStrictTypeDefinition())
            {
                // Kept low so other providers can outweigh this one; it still claims the query
                // through GetHandled.
                return 0.1;
            }
            return base.GetWeight<T>();
        }

        /// <inheritdoc />
        public override bool GetHandled<T>()
        {
            // For references to type definitions, we will continue to be the result of QueryController
            // if we return handled=true for IProvideCommandContent and have provided any content.
            if (typeof(T) == typeof(IProvideCommandContent) && Element.IsConnectedToStrictTypeDefinition())
            {
                // Handled only for strict connections, matching GetWeight, so both agree on when
                // this reference owns command content.
                return true;
            }
            return base.GetHandled<T>();
        }

        /// <summary>
        /// When this reference is connected to a type definition, we always need to have a custom header and instance UI.
        /// This method runs whenever we have any content (even another <see cref="IProvideCommandContent"/> instance, e.g. the documentation pane)
        /// </summary>
        /// <param name="context">The context in which the commands will be shown. See the derived classes for notes on how each
        /// context gets access to this method.</param>
        public sealed override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The header is built in its own scope before the pane content, so header and body
            // land in separate sections.
            using (context.AddConfigurationPaneHeaderContent())
            {
                // wrapped in a method because it's the only content we need for multi-select
                // (since it's a block anyway, and not a node)
                AddConfigurationPanelHeaderContent(context);
            }

            using (context.AddConfigurationPaneContent())
            {
                // If this reference is connecting to a node or control (instance of a type def), add the TD Instance UI.
                if (ShouldAddTypeDefinitionInstanceCommandContent())
                {
                    // The type definition branch wins; instance content is added only when it does
                    // not apply.
                    AddConfigurationPaneContentForTypeDefinitionInstance(context);
                }
                // If this is a multi-select selection or the selected element is not a TD instance, call the base.
                // Note: the base will still call this virtual method.
                // Note: The condition of !TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element) is omitted from the base because
                // the base does run in exactly the cases where we're connected to a type definition.
                // (ImportDllReferenceViewModel and PolymorphicNodeViewModel override QueryService, so these will have more content here.)
                // Therefore, calling base in this scenario is equivalent to saying "call the base documentation commands".
                else if (ShouldAddInstanceCommandContent(context))
                {
                    AddConfigurationPaneContentForInstance(context);
                }
            }
        }

        /// <summary>
        /// Handles the logic for attaching the default type def command header content for type def instances.
        /// </summary>
        /// <param name="context">The command content presentation context.</param>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            // A single selection gets the type definition header; several selected items get the
            // generic header.
            if (context.Selection.HasExactly(1))
            {
                // added for NFC -- override the normal instance header for control locals.
                // Note that the name editing command for the "supplement" models needs to go to the main model, so pass that rather than this model
                AddTypeDefinitionHeaderIfApplicable(context, ElementViewModel.HeaderInstanceNameCommand);
            }
            else
            {
                // multi-select: just show the same header content with whatever type and icon happens to be there.
                context.AddConfigurationHeaderContent();
            }
        }

        /// <summary>
        /// Can be used from several injection points (e.g. AddConfigurationPanelHeaderContent) to build a type def header, but only when
        /// connected to a parent type definition. If there is no parent type defn, this method does nothing.
        /// </summary>
        /// <param name="context">The command content presentation context.</param>
        /// <param name="typeDefinitionTopCommand">The name editing command invoked by clicking on the name text of this control. The commands that
        /// either show a full-info header or a no-error header. (most derived classes will provide a type-editing command here so that when not connected
        /// to a type definition, we get the full instance header.)</param>
        protected void AddTypeDefinitionHeaderIfApplicable(ICommandPresentationContext context, ICommandEx typeDefinitionTopCommand)
        {
            // Note: it's a little weird to pass around an element here when the top command already has an element, but since we're overriding GetDataObject
            // to return the parent typedef's model, this is important.
            var topLevelNodeOrControl = context.Selection.OfType<ElementViewModel>().FirstOrDefault();
            // A selection with no ElementViewModel adds no header.
            if (topLevelNodeOrControl != null)
            {
                if (topLevelNodeOrControl.Element.CanConnectToTypeDefinition())
                {
                    var typeDef = topLevelNodeOrControl.Element.GetTypeDefinitionElement();
                    // This could be null when opening corrupt or invalid projects
                    if (typeDef != null)
                    {
                        // A missing panel service is treated the same as one that supports user
                        // type definitions.
                        var panelService = typeDef.GetTypeDefinitionPanelService();
                        if (panelService == null || panelService.SupportsUserTypeDefinitions)
                        {
                            // The default header is removed first so the type definition header
                            // does not appear alongside it.
                            context.Remove(ConfigurationPaneCommands.HeaderCommand);
                            // The target model is the selected element, not this reference's
                            // model, so name edits go to the selected element.
                            this.AddConfigurationTypedefHeaderContent(context, ElementViewModel.IconCommand, typeDefinitionTopCommand, 
                            ElementViewModel.TypeNameCommand, targetModel: topLevelNodeOrControl.Element);
                        }
                        else  if (typeDef.IsConnectedToStrictTypeDefinition())
                        {
                            // PanelService select the typedefs from the list is supposed to be read-only.
                            // Repalce display value of 'Name' & 'Type' using 'Instance Name' & 'Type Name' commands.
                            context.AddConfigurationHeaderContent(ElementViewModel.IconCommand, PanelCommonCommands.HeaderInstanceNameCommand,
                            PanelCommonCommands.HeaderTypeNameCommand);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines if instance configuration UI should be added for <see cref="IProvideCommandContent.CreateCommandContent"/>. This
        /// is typically used on type def references (components in the type def), e.g. memoryless function methods.
        /// </summary>
        /// <param name="context">The command presentation context</param>
        /// <returns></returns>
        protected virtual bool ShouldAddInstanceCommandContent(ICommandPresentationContext context)
        {
            // Returns true by default, so unless a derived class overrides this, the else branch
            // of CreateCommandContent always adds instance content.
            return true;
        }

        /// <summary>
        /// If the element is connected, or the element is a GObject, this determines whether we should add instance command content.
        /// </summary>
        /// <returns></returns>
        protected virtual bool ShouldAddTypeDefinitionInstanceCommandContent()
        {
            // A GObject type gets the type definition instance content even when not strictly
            // connected.
            return Element.IsConnectedToStrictTypeDefinition() || Element.GetTypeForNodeOrControl().IsGObject();
        }

        /// <summary>
        /// Adds command content appropriate when the selection is an instance of a type definition.
        /// </summary>
        /// <param name="context">The context to which to add content.</param>
        protected virtual void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            // don't show the error command for a multi-select
            if (context.Selection.HasExactly(1))
            {
                // Only the first selected model is checked; the guard above ensures there is
                // exactly one.
                if ((context.Selection.Select(item => (object)item.Model).First() as Element).GetTypeForNodeOrControl().IsError())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                    {
                        context.Add(TypeDefinitionCommands.ExplainErrorCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Adds command content for this instance of a type definition.
        /// </summary>
        /// <param name="context">The context to which to add content.</param>
        protected virtual void AddConfigurationPaneContentForInstance(ICommandPresentationContext context)
        {
            // show the ctx help command for the instance
            // note: the base just masks the visibility variables in this group for multi-select, so this is consistent.
            using (context.AddGroup(ConfigurationPaneCommands.DocumentationGroupCommand, WrapPanelLayoutFactory.ForConfigurationPane))
            {
                // no need for the toggles because these are structural nodes.
                // don't offer the option or element help switch
                context.Add(HelpCommonHelpers.ContextHelpNoToggleCommand);
                // show the reference help option
                context.Add(HelpCommonHelpers.ReferenceHelpCommand);
            }
        }

        /// <summary>
        /// Provides access to a parent type definition that is managed by this reference.
        /// </summary>
        private sealed class TypeDefinitionLocalizableContentService : IRedirectLocalizableContentService
        {
            /// <inheritdoc />
            public object GetLocalizedValue(IViewModel viewModel, PropertySymbol symbol, object fallbackValue)
            {
                // When any lookup below fails, the caller's fallback value is returned unchanged.
                var localizedValue = fallbackValue;
                var sourceElement = GetTypeDefinitionConnectedElement(viewModel.Model as Element);
                if (sourceElement != null)
                {
                    // Only the first type definition target is used for redirection.
                    var targetDependency = sourceElement.GetTypeDefinitionTargets().FirstOrDefault();
                    if (targetDependency != null)
                    {
                        var typeDefinitionEnvoy = targetDependency.SelectedTargetEnvoy;

                        // An unresolved target defers to the async path and returns the fallback
                        // now; the view property is updated later.
                        if (typeDefinitionEnvoy == null || typeDefinitionEnvoy.ReferenceDefinition == null)
                        {
                            // this code path will generally occur when the type def can't be loaded. There is not
                            // much value in doing this synchronously in that case, so just move out to the async path.
                            AsyncHelpers.IgnoreAwait(ResolveTypeDefinitionEnvoyAsync(sourceElement, targetDependency, viewModel, symbol, fallbackValue),
                                "GetLocalizedValue");
                        }
                        else
                        {
                            // There are two models to lock here, because they belong to two different source files.
                            using (typeDefinitionEnvoy.AcquireModelReadLock())
                            {
                                Element instrumentationTarget = null;
                                var viewModelElement = viewModel.Model as Element;
                                // The reference definition gets its own read lock because it
                                // belongs to a different source file than the envoy.
                                using (typeDefinitionEnvoy.ReferenceDefinition.AcquireModelReadLock())
                                {
                                    // Try and find a child in the type definition that matches the property being localized.
                                    foreach (var child in typeDefinitionEnvoy.ReferenceDefinition.Components)
                                    {
                                        // The search stops at the first component with a matching
                                        // localizable property; later matches are ignored.
                                        instrumentationTarget = child.FindChildElementWithMatchingLocalizableProperty(viewModelElement, symbol, fallbackValue);
                                        if (instrumentationTarget != null)
                                        {
                                            break;
                                        }
                                    }
                                }

                                if (instrumentationTarget != null)
                                {
                                    var dictionary = typeDefinitionEnvoy.EnvoyManager.GetLocalizedStringsDictionaryAttachIfNecessary();
                                    if (dictionary != null)
                                    {
                                        var resourceKey = instrumentationTarget.GetLocalizedAttributeResourceKey(symbol);
                                        // Attempt to find a localized value using the converted resource key.
                                        if (dictionary.TryGetValue(resourceKey, out var localizedString))
                                        {
                                            // A key missing from the dictionary leaves the
                                            // fallback value in place.
                                            localizedValue = localizedString;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return localizedValue;
            }

            private async Task ResolveTypeDefinitionEnvoyAsync(Element sourceElement, TypeDefinitionDependency dependency, IViewModel viewModel, PropertySymbol symbol, object fallbackValue)
            {
                // Starts empty so the finally block has nothing to iterate if resolution throws.
                var typeDefinitionEnvoys = Enumerable.Empty<Envoy>();
                try
                {
                    // An EnvoyLoadException leaves the list empty and no update happens; other
                    // exceptions still reach the caller after finally.
                    typeDefinitionEnvoys = await ResolveTypeDefinitionEnvoyAsync(sourceElement);
                }
                catch (EnvoyLoadException)
                {
                    // Do nothing.
                }
                finally
                {
                    // Try and update the view model if we can resolve the type def envoy.
                    foreach (var typeDefinitionEnvoy in typeDefinitionEnvoys)
                    {
                        FinishRedirectedUpdate(typeDefinitionEnvoy, viewModel, symbol, fallbackValue);
                    }
                }
            }

            private static async Task<IEnumerable<Envoy>> ResolveTypeDefinitionEnvoyAsync(Element sourceElement)
            {
                // Might return null and does not need to be IDependencyProvider here.
                var source = sourceElement.GetTypeDefinitionElement() as IQualifiedSource;
                // Inactive elements are not resolved, so work started on a deleted element stops
                // here.
                if (source == null || sourceElement.State != ElementState.Active)
                {
                    return Enumerable.Empty<Envoy>();
                }

                var initializationTasks = new List<Task>();

                foreach (var dependency in source.Dependencies)
                {
                    // Attempt to resolve and initialize the unresolved dependencies.
                    var task = dependency.ResolveAndInitializeAsync(DependencyInitializationOptions.Default);

                    // Add the task to the list of initializing dependency tasks.
                    initializationTasks.Add(task);
                }

                // All dependencies are awaited before reading the selected targets, which are set
                // by initialization.
                await Task.WhenAll(initializationTasks);

                // Targets with no selected envoy or file are dropped instead of returned as nulls.
                return source.Dependencies
                             .OfType<TypeDefinitionDependency>(source)
                             .Select(d => d.SelectedTargetEnvoy?.ElementServices.File?.ReferencingEnvoy)
                             .WhereNotNull();
            }

            private void FinishRedirectedUpdate(Envoy typeDefinitionEnvoy, IViewModel viewModel, PropertySymbol identifier, object defaultValue)
            {
                // Check if there's an additional redirect service further up the chain. This is possible because of the nested struct scenario.
                var viewModelHasRedirectServiceAbove = viewModel.QueryInheritedService<IRedirectLocalizableContentService>().FirstOrDefault() != null;
                if (viewModel is IElementViewModel elementViewModel && !viewModelHasRedirectServiceAbove)
                {
                    // Attach this redirect service to the top-level element view model if applicable.
                    elementViewModel.AttachService(this);
                }

                if (viewModel is IUIViewModel uiViewModel)
                {
                    // We need to guarantee synchronous availability of the localized strings before we transfer it to UpdateViewProperty.
                    // Otherwise we deadlock trying to perform a synchronous GetLocalizedValue with outstanding asynchronous work.
                    typeDefinitionEnvoy.GetLocalizedStringsDictionaryAttachIfNecessary();

                    // Update the property in the view model.
                    uiViewModel.UpdateViewProperty(identifier, defaultValue);
                }
            }

            /// <summary>
            /// Starting at the given model, searches up the ownership chain for the first model that is connected to a type definition.
            /// </summary>
            /// <param name="model">The model from which to begin the search.</param>
            /// <returns>The first element in the ownership chain that is connected to a type definition, or null if there is none.</returns>
            private static Element GetTypeDefinitionConnectedElement(Element model)
            {
                // The loop ends at the first connected element or at the root, where Owner is
                // null.
                Element searchModel = model, lastModel = null;
                while (lastModel == null && searchModel != null)
                {
                    // Stop at the first element that is connected to a type definition.
                    lastModel = searchModel.IsConnectedToTypeDefinition() ? searchModel : null;
                    searchModel = searchModel.Owner;
                }
                return lastModel;
            }
        }
    }
}

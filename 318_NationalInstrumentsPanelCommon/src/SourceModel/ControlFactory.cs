using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    #region ControlFactory class

    /// <summary>
    /// Creates controls. Role interface for a component that provides type-specific behavior to the control creation service.
    /// </summary>
    /// <remarks>
    /// An implementation of this role is transitory and should not be assumed to persist in between uses.
    /// Strong references to instances of this role by the SM will be cleared once the control creation service is disposed.
    /// </remarks>
    [StableApi]
    public abstract class ControlFactory : IControlFactory
    {
        /// <summary>
        /// Composition host.
        /// </summary>
        
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Each built-in control or type kind maps to one shared info object, so a later mapping
        /// for the same key overwrites the earlier delegates for the directions it covers.
        /// </summary>
        private readonly Dictionary<BuiltInControl, ControlCreationInfo> _builtInToControlCreatorInfos = new Dictionary<BuiltInControl, ControlCreationInfo>();
        private readonly Dictionary<ValriTorKind, ControlCreationInfo> _typeKindToControlCreatorInfos = new Dictionary<ValriTorKind, ControlCreationInfo>();
        /// <summary>
        /// Predicate mappings are kept in registration order, and that order decides which
        /// predicate is tried first.
        /// </summary>
        private readonly List<ControlCreationInfo> _predicateToControlCreatorInfos = new List<ControlCreationInfo>();
        /// <summary>
        /// This list stays null until the first predicate is added, so factories that never prevent
        /// anything allocate nothing.
        /// </summary>
        private List<System.Predicate<ICreateControlContext>> _preventControlForTypePredicates;

        /// <summary>
        /// Checks whether a particular <paramref name="context"/> is allowed by this control factory typically
        /// to indicate that a control cannot be created.
        /// </summary>
        /// <param name="context">The context to check.</param>
        /// <returns><see langword="true"/> if the control is allowed; otherwise, <see langword="false"/>.</returns>
        public virtual bool IsControlAllowedForType(ICreateControlContext context)
        {
            if (_preventControlForTypePredicates != null)
            {
                // A single matching prevent predicate is enough to disallow the control.
                foreach (var predicate in _preventControlForTypePredicates)
                {
                    if (predicate(context))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <inheritdoc />
        public virtual async Task<IEnumerable<UIModel>> CreateControlAsync(ICreateControlContext context)
        {
            // At most one tier is consulted; a built-in or type-kind hit means the predicate
            // mappings are never evaluated.
            var creators = GetControlCreatorInfos(context);

            // creators are enumerated in priority order - we return on the first to create
            foreach (var creator in creators)
            {
                var result = await creator.CreateControlAsync(context);
                // An empty result moves on to the next creator, and if every creator comes back
                // empty the result is empty.
                if (result.Any())
                {
                    return result;
                }
            }

            return Enumerable.Empty<UIModel>();
        }

        /// <inheritdoc />
        public virtual Task OnAnyControlCreatedAsync(ICreateControlContext context, UIModel controlModel)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Adds a mapping from a BuiltInControl to a control creator delegate and a control configurator delegate.
        /// </summary>
        /// <param name="builtInControl">The built-in control to map.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="controlCreator">The delegate that will do the control creation.</param>
        protected void AddBuiltInMapping(BuiltInControl builtInControl, string baseName, AsyncControlCreator controlCreator)
        {
            var info = CreateBuiltInControlCreationInfo(builtInControl);
            // The async overload clears both creators and both configurators for the two
            // directions, so only the async creator stays in effect.
            info.Update(Directionality.Both, baseName, controlCreator);
        }

        /// <summary>
        /// Adds a mapping from a BuiltInControl to a control creator delegate and a control configurator delegate.
        /// </summary>
        /// <param name="builtInControl">The built-in control to map.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="controlCreator">The delegate that will do the control creation.</param>
        /// <param name="controlConfigurator">The delegate that will do the control configuration.</param>
        protected void AddBuiltInMapping(BuiltInControl builtInControl, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var info = CreateBuiltInControlCreationInfo(builtInControl);
            info.Update(Directionality.Both, baseName, controlCreator, controlConfigurator);
        }

        /// <summary>
        /// Prevents a control from being created for a type.
        /// </summary>
        /// <param name="predicate">A function that determines if the type should be prevented.</param>
        protected void PreventControlForType(System.Predicate<ICreateControlContext> predicate)
        {
            // The list is created on first use.
            _preventControlForTypePredicates ??= new List<System.Predicate<ICreateControlContext>>();

            _preventControlForTypePredicates.Add(predicate);
        }

        /// <summary>
        /// Adds a mapping from a predicate to an asynchronous control creator delegate.
        /// Predicate is evaluated during a call to <see cref="CreateControlAsync"/>.
        /// </summary>
        /// <param name="predicate">The predicate to evaluate.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="asyncControlCreator">The delegate that will do the control creation.</param>
        protected void AddPredicateMapping(System.Predicate<ICreateControlContext> predicate, string baseName, AsyncControlCreator asyncControlCreator)
        {
            var info = new ControlCreationInfo();
            // The sync creator and configurator are null here, so the async creator receives null
            // delegates for both.
            info.AddPredicate(predicate, baseName, asyncControlCreator, null, null);
            _predicateToControlCreatorInfos.Add(info);
        }

        /// <summary>
        /// Adds a mapping from a predicate to an asynchronous control creator delegate and a control configurator delegate.
        /// Predicate is evaluated during a call to <see cref="CreateControlAsync"/>.
        /// </summary>
        /// <param name="predicate">The predicate to evaluate.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="asyncControlCreator">The delegate that will do the control creation.</param>
        /// <param name="controlCreator">The delegate that will do the control creation.</param>
        /// <param name="controlConfigurator">The delegate that will do the control configuration.</param>
        protected void AddPredicateMapping(System.Predicate<ICreateControlContext> predicate, string baseName, AsyncControlCreator asyncControlCreator, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var info = new ControlCreationInfo();
            info.AddPredicate(predicate, baseName, asyncControlCreator, controlCreator, controlConfigurator);
            _predicateToControlCreatorInfos.Add(info);
        }

        /// <summary>
        /// Adds a mapping from a predicate to a control creator delegate and a control configurator delegate.
        /// Predicate is evaluated during a call to <see cref="CreateControlAsync"/>.
        /// </summary>
        /// <param name="predicate">The predicate to evaluate.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="controlCreator">The delegate that will do the control creation.</param>
        /// <param name="controlConfigurator">The delegate that will do the control configuration.</param>
        protected void AddPredicateMapping(System.Predicate<ICreateControlContext> predicate, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var info = new ControlCreationInfo();
            info.AddPredicate(predicate, baseName, controlCreator, controlConfigurator);
            _predicateToControlCreatorInfos.Add(info);
        }

        /// <summary>
        /// Adds a mapping from an ValriTorKind to a control creator and controller configurator.
        /// </summary>
        /// <param name="typeKind">The ValriTorKind to map.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="controlCreator">The delegate that will do the control creation.</param>
        /// <param name="controlConfigurator">The delegate that will do the control configuration.</param>
        protected void AddTypeKindMapping(ValriTorKind typeKind, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var info = CreateTypeKindControlCreationInfo(typeKind);
            info.Update(Directionality.Both, baseName, controlCreator, controlConfigurator);
        }

        /// <summary>
        /// Adds a mapping from an ValriTorKind to a control creator and controller configurator.
        /// </summary>
        /// <param name="typeKind">The ValriTorKind to map.</param>
        /// <param name="directionality">The directionality to map.</param>
        /// <param name="baseName">The default name of the control.</param>
        /// <param name="controlCreator">The delegate that will do the control creation.</param>
        /// <param name="controlConfigurator">The delegate that will do the control configuration.</param>
        protected void AddTypeKindMapping(ValriTorKind typeKind, Directionality directionality, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
        {
            var info = CreateTypeKindControlCreationInfo(typeKind);
            info.Update(directionality, baseName, controlCreator, controlConfigurator);
        }

        /// <summary>
        /// Utility method to set the base name of a control, only if it is not explicitly set.
        /// </summary>
        /// <param name="controlModel">The control model for which the base name should be set, if not already set.</param>
        /// <param name="baseName">The base name to set</param>
        protected static void SetBaseName(UIModel controlModel, string baseName)
        {
            // A base name that is already set, for example by a configurator, is never
            // overwritten.
            if (!controlModel.IsSet(UIModel.BaseNameSymbol))
            {
                controlModel.SetPropertyExpression(UIModel.BaseNameSymbol, new ValueExpression(baseName));
            }
        }

        private ControlCreationInfo CreateBuiltInControlCreationInfo(BuiltInControl builtInControl)
        {
            ControlCreationInfo info = null;
            if (!_builtInToControlCreatorInfos.TryGetValue(builtInControl, out info))
            {
                info = new ControlCreationInfo();
                _builtInToControlCreatorInfos[builtInControl] = info;
            }

            return info;
        }

        private ControlCreationInfo CreateTypeKindControlCreationInfo(ValriTorKind typeKind)
        {
            ControlCreationInfo info = null;
            if (!_typeKindToControlCreatorInfos.TryGetValue(typeKind, out info))
            {
                info = new ControlCreationInfo();
                _typeKindToControlCreatorInfos[typeKind] = info;
            }

            return info;
        }

        private IEnumerable<ControlCreationInfo> GetControlCreatorInfos(ICreateControlContext context)
        {
            // Priority order:
            // 1. BuiltInControl identification
            // 2. ValriTorKind identification
            // 3. predicates
            // 4. fails to find a creator
            if (context.BuiltInControl.HasValue)
            {
                // When a BuiltInControl is given, the type is ignored, even if no mapping exists
                // for that built-in control; the result is then empty.
                var info = GetBuiltInControlCreationInfo(context.BuiltInControl.Value);
                return info == null ? Enumerable.Empty<ControlCreationInfo>() : info.ToEnumerable();
            }

            var typeKind = context.Type.GetKind();
            var typeKindInfo = GetTypeKindControlCreationInfo(typeKind);
            if (typeKindInfo != null)
            {
                return typeKindInfo.ToEnumerable();
            }

            // The sequence is lazy: predicates run only while CreateControlAsync enumerates it,
            // and they stop at the first creator that produces controls.
            return _predicateToControlCreatorInfos.Where(info => info.AppliesToType(context));
        }

        private ControlCreationInfo GetBuiltInControlCreationInfo(BuiltInControl builtInControl)
        {
            ControlCreationInfo info = null;
            if (_builtInToControlCreatorInfos.TryGetValue(builtInControl, out info))
            {
                return info;
            }

            return null;
        }

        private ControlCreationInfo GetTypeKindControlCreationInfo(ValriTorKind typeKind)
        {
            ControlCreationInfo info = null;
            if (_typeKindToControlCreatorInfos.TryGetValue(typeKind, out info))
            {
                return info;
            }

            return null;
        }

        private sealed class ControlCreationInfo
        {
            private string _baseName;
            private System.Predicate<ICreateControlContext> _predicate;
            private AsyncControlCreator _asyncControlCreator;
            private ControlCreator _controlCreatorDelegate;
            private ControlConfigurator _controlConfiguratorDelegate;
            private ControlCreator _indicatorCreatorDelegate;
            private ControlConfigurator _indicatorConfiguratorDelegate;

            public void AddPredicate(System.Predicate<ICreateControlContext> predicate, string baseName, AsyncControlCreator asyncControlCreator, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
            {
                _predicate = predicate;
                _asyncControlCreator = asyncControlCreator;
                this.Update(Directionality.Both, baseName, controlCreator, controlConfigurator);
            }

            public void AddPredicate(System.Predicate<ICreateControlContext> predicate, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
            {
                _predicate = predicate;
                this.Update(Directionality.Both, baseName, controlCreator, controlConfigurator);
            }

            public bool AppliesToType(ICreateControlContext context)
            {
                // Built-in and type-kind infos never set a predicate; this method is called only
                // for infos made by AddPredicate.
                return _predicate(context);
            }

            public void Update(Directionality directionality, string baseName, AsyncControlCreator controlCreator)
            {
                _asyncControlCreator = controlCreator;
                // clear previous delegates
                Update(directionality, baseName, null, null);
            }

            /// <summary>
            /// Every call replaces the base name, even when it updates only one direction.
            /// </summary>
            public void Update(Directionality directionality, string baseName, ControlCreator controlCreator, ControlConfigurator controlConfigurator)
            {
                _baseName = baseName;
                // Input and Both write to the control slots, and Indicator and Both write to the
                // indicator slots, so two calls can give each direction different delegates.
                if (directionality == Directionality.Input || directionality == Directionality.Both)
                {
                    _controlCreatorDelegate = controlCreator;
                    _controlConfiguratorDelegate = controlConfigurator;
                }

                if (directionality == Directionality.Indicator || directionality == Directionality.Both)
                {
                    _indicatorCreatorDelegate = controlCreator;
                    _indicatorConfiguratorDelegate = controlConfigurator;
                }
            }

            public async Task<IEnumerable<UIModel>> CreateControlAsync(ICreateControlContext context)
            {
                var createdControls = Enumerable.Empty<UIModel>();

                // When an async creator exists, the sync path is not used; the sync delegates are
                // passed to it to use or ignore.
                if(_asyncControlCreator != null)
                {
                    var controlCreator = GetControlCreator(context);
                    var controlConfigurator = GetControlConfigurator(context);
                    createdControls = await _asyncControlCreator(context, controlCreator, controlConfigurator);
                }
                else
                {
                    var controlCreator = GetControlCreator(context);
                    if (controlCreator != null)
                    {
                        var createdModel = controlCreator();
                        if (createdModel != null)
                        {
                            // The model is added to the builder before it is configured, so the
                            // configurator sees it in place.
                            context.ScopedControlBuilder.AddControl(createdModel);

                            var controlConfigurator = GetControlConfigurator(context);
                            if (controlConfigurator != null)
                            {
                                using (context.ScopedControlBuilder.AcquireWriteLock())
                                {
                                    controlConfigurator(context, createdModel);
                                }

                                // In the sync path, a model without a configurator is still added
                                // to the builder but is not returned, so the next creator is
                                // tried.
                                createdControls = Enumerable.Repeat(createdModel, 1);

                                if (createdModel is ILeaderControl leader)
                                {
                                    // Followers of a leader come after the leader, so the first
                                    // item is always the main control.
                                    createdControls = createdControls.Concat(leader.FollowerControls.Select(follower => follower.Model));
                                }
                            }
                        }
                    }
                }

                // Only the first control gets the base name and the created notification;
                // followers get neither.
                var control = createdControls.FirstOrDefault();
                if (control != null)
                {
                    using (context.ScopedControlBuilder.AcquireWriteLock())
                    {
                        SetBaseName(control, _baseName);
                    }
                    await context.ScopedControlBuilder.OnAnyControlCreatedAsync(context, control);
                }

                return createdControls;
            }

            private ControlCreator GetControlCreator(ICreateControlContext context)
            {
                // Every direction other than Indicator uses the control delegates.
                return context.Directionality == Directionality.Indicator
                    ? _indicatorCreatorDelegate
                    : _controlCreatorDelegate;
            }

            private ControlConfigurator GetControlConfigurator(ICreateControlContext context)
            {
                return context.Directionality == Directionality.Indicator
                    ? _indicatorConfiguratorDelegate
                    : _controlConfiguratorDelegate;
            }
        }
    }
    #endregion
}

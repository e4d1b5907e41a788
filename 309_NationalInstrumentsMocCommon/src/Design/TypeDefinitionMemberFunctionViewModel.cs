/*
 * Presents one member function of a type definition in the editor and keeps it in sync with the
 * underlying TypeDefinitionMemberFunction model. Property setters wrap model edits in user
 * transactions and raise change notifications, and ModelPropertyChanged forwards model changes to
 * the derived display properties. Static relay commands build the configuration pane and header:
 * name, type and icon in the header, then access-scope radio buttons and the must-override and
 * must-call-parent check boxes. The two override check boxes are enabled only when every selected
 * function resolves to a dynamic dispatch method. Rename, delete and open go through the
 * function's call-target envoy.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// LabVIEW type definition member function view model.
    /// </summary>
    public sealed class TypeDefinitionMemberFunctionViewModel : TypeDefinitionMemberViewModel, IProvideIconData
    {
        #region Constructors
        /// <summary>
        /// Cache behind IconDataSource. It is built on the first read and reused afterward, and
        /// nothing shown here resets it.
        /// </summary>
        private RenderDataCollection _iconDataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDefinitionMemberFunctionViewModel"/> class.
        /// </summary>
        /// <param name="memberFunction">Type definition member function.</param>
        public TypeDefinitionMemberFunctionViewModel(TypeDefinitionMemberFunction memberFunction)
            : base(memberFunction)
        {
            // The property is get-only, so this is its only assignment. It starts empty, and
            // IsMemberExpanded reports false for functions.
            MemberChildViewModels = new ObservableCollection<TypeDefinitionMemberFunctionViewModel>();
        }
        #endregion

        #region Properties and Commands

        /// <summary>
        /// Prefix for the UniqueId of every command below. Static initializers run in textual
        /// order, so this field must stay above the command fields that concatenate it. If it were
        /// moved below them, their ids would be built while it was still null.
        /// </summary>
        private static readonly string UniqueIdPrefix = "NI.TypeDefinitionMemberFunctionViewModel:";

        /// <summary>
        /// Gets the allowed member functions model in the view model.
        /// </summary>
        public TypeDefinitionMemberFunction MemberFunction
        {
            get
            {
                // The constructor passes a TypeDefinitionMemberFunction to the base, and this cast
                // assumes Element still holds that type. Any other element type would throw
                // InvalidCastException here.
                return (TypeDefinitionMemberFunction)Element;
            }
        }

        /// <summary>
        /// Gets the target of the IMethodCallTarget.
        /// </summary>
        public IMethodCallTarget Target
        {
            get
            {
                // May be null, for example when no call target has been selected for the function.
                // Every member below that uses Target checks for null first.
                return MemberFunction.SelectedMethodCallTarget;
            }
        }

        /// <summary>
        /// Gets or sets the Access Scope associated with this TypeDefinitionMemberFunctionViewModel's TypeDefinitionMemberFunction.
        /// </summary>
        public NIAccessScope AccessScope
        {
            get
            {
                return MemberFunction.AccessScope;
            }

            set
            {
                // Assigning the current value is a no-op, so it neither opens a transaction nor
                // raises a notification.
                if (MemberFunction.AccessScope != value)
                {
                    // The model is changed inside a named user transaction. The notification is
                    // raised afterward, so listeners read the already-updated model value.
                    TransactionManager.TransactUser("Set member access scope", () =>
                    {
                        MemberFunction.AccessScope = value;
                    });

                    // Only AccessScope is raised here. AccessScopeName is refreshed when the model
                    // reports its AccessScope change through ModelPropertyChanged.
                    NotifyPropertyChanged("AccessScope");
                }
            }
        }

        /// <summary>
        /// Gets the Localized name of the Access Scope associated with this TypeDefinitionMemberFunctionViewModel's TypeDefinitionMemberFunction.
        /// </summary>
        public string AccessScopeName
        {
            get
            {
                // Recomputed on every read from the current scope, so it follows AccessScope
                // without a backing field.
                return AccessScope.GetLocalizedString();
            }
        }

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.MemberName"/>
        public override string MemberName
        {
            // With a target whose name parts are A, B and Foo, this returns "Foo". Without a
            // target it falls back to the last part of the name stored on the model.
            get
            {
                // In the expansion view, MemberName should be the function name only and not the full qualified name,
                // so display LAST name part instead of the full qualified name.
                return Target is object
                    ? Target.Name.Last
                    : MemberFunction.Target.Last;
            }

            set
            {
                // The rename is attempted only when a target exists and its envoy is in a valid
                // state. Otherwise the assignment is silently ignored.
                if (Target is object && Target.QualifiedTarget.IsValidState())
                {
                    // Compares against the model's stored name rather than the target's name.
                    // Assigning the name already stored therefore does nothing.
                    if (MemberFunction.Target.Last != value)
                    {
                        SetMemberNameIfValid(value);
                    }
                }
            }
        }

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.SetMemberName"/>
        protected override void SetMemberName(string name)
        {
            // Envoy has a name for member function too, we have to handle this envoy to actually change the member name
            AsyncHelpers.IgnoreAwait(
                RenameHelpers.AskUserToConfirmAndPerformRenameOperationAsync(
                    ProjectExplorerViewModelUtilities.GetProjectItemViewModel(Target.QualifiedTarget, EditSite),
                    name),
                nameof(SetMemberName));
        }

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.MemberChildViewModels"/>
        public override ObservableCollection<TypeDefinitionMemberFunctionViewModel> MemberChildViewModels { get; }

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.IsMemberExpanded"/>
        public override bool IsMemberExpanded
        {
            get
            {
                // Functions have no children to show, so they always report collapsed. The setter
                // discards any value it is given.
                return false;
            }
            set
            {
                // Member functions cannot record their expanded state, nor contain child members as of now.
            }
        }

        /// <summary>
        /// Expands the parent property view model when this item is selected.
        /// </summary>
        protected override void OnItemSelected()
        {
            // If the parent is not a property view model, selecting the item has no effect on
            // expansion.
            if (ParentViewModel is TypeDefinitionMemberPropertyViewModel parentPropertyViewModel)
            {
                parentPropertyViewModel.IsMemberExpanded = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this member function must be overriden by child types.
        /// </summary>
        [EditingProperty(Cloneable = false)]
        [Exportable(false)]
        public bool MustOverride
        {
            get
            {
                return MemberFunction.MustOverride;
            }

            set
            {
                // Same pattern as AccessScope: there is no work on an unchanged value, the edit is
                // made in a user transaction, and the notification follows it.
                if (MemberFunction.MustOverride != value)
                {
                    TransactionManager.TransactUser("Set member must override", () =>
                    {
                        MemberFunction.MustOverride = value;
                    });

                    NotifyPropertyChanged("MustOverride");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether overrides of this member function must call the parent implementation.
        /// </summary>
        [EditingProperty(Cloneable = false)]
        [Exportable(false)]
        public bool OverridesMustCallParent
        {
            get
            {
                return MemberFunction.OverridesMustCallParent;
            }

            set
            {
                // Same guard-then-transact-then-notify pattern as MustOverride, applied to the
                // call-parent flag.
                if (MemberFunction.OverridesMustCallParent != value)
                {
                    TransactionManager.TransactUser("Set member overrides must call parent", () =>
                    {
                        MemberFunction.OverridesMustCallParent = value;
                    });

                    NotifyPropertyChanged("OverridesMustCallParent");
                }
            }
        }

        /// <summary>
        /// Gets the icon image of the target, or null if there is none.
        /// </summary>
        public PlatformImage ImageSource
        {
            get
            {
                // Returns null when either the target or its icon model is missing. Otherwise it
                // calls CreateImage on every read rather than caching the result.
                if (Target is object)
                {
                    if (Target.IconModel is object)
                    {
                        return Target.IconModel.CreateImage();
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Used only by AreAllMemberFunctionsDynamicDispatchMethods to gate the two override check
        /// boxes. Each missing link in the chain from model to envoy to signature cache yields
        /// false.
        /// </summary>
        internal bool IsDynamicDispatch()
        {
            // A model that is detached or detaching is no longer part of a type definition, so it
            // cannot be treated as dispatchable.
            if (MemberFunction is null || MemberFunction.IsDetachedOrDetaching())
            {
                return false;
            }

            var typeDefinition = MemberFunction.TypeDefinition;
            var target = MemberFunction.Target;

            // Requires an owning type definition and a non-empty target name before the
            // dependency's envoy is consulted.
            if (typeDefinition is null || target.IsEmpty)
            {
                return false;
            }

            var targetEnvoy = MemberFunction.MemberDependency.SelectedTargetEnvoy;
            // A deleted envoy has no usable signature, so it counts as not dynamic dispatch.
            if (targetEnvoy is null || targetEnvoy.IsDeleted)
            {
                return false;
            }

            // Without a signature cache the signature cannot be inspected, and the result is false
            // rather than an error.
            var functionSignatureCache = targetEnvoy.GetFunctionSignatureCache();

            return functionSignatureCache is object
                ? functionSignatureCache.Signature.IsDynamicDispatchMethod()
                : false;
        }

        #endregion

        #region IDesignerItemViewModel Implementation

        /// <summary>
        /// Called when the view model is initialized. Defers to service provider.
        /// </summary>
        protected override void OnInitialized()
        {
            // Base initialization runs first, so EditControl is available before this view model
            // registers itself against the model element.
            base.OnInitialized();

            // register the member function viewmodel to the EditControlCore, so that the member function viewmodel is able to
            // referenced by other child para viewmodels using QueryForBinding by DesignerItemRef
            EditControl.RegisterDesignerItem(this, MemberFunction);
        }

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.ModelPropertyChanged"/>
        public override void ModelPropertyChanged(
            Element modelElement,
            string propertyName,
            TransactionItem transactionItem)
        {
            // Only two model properties map to derived display properties here. Every property
            // change, including these two, is still passed to the base afterward.
            if (propertyName == nameof(TypeDefinitionMemberFunction.Target))
            {
                // This class has caching logic involving the target, so consider name property changed.
                NotifyPropertyChanged(nameof(MemberName));
            }
            else if (propertyName == nameof(TypeDefinitionMemberFunction.AccessScope))
            {
                NotifyPropertyChanged(nameof(AccessScopeName));
            }

            // Runs for every property name, so the base's own handling is never skipped.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Deletes this view model.
        /// </summary>
        /// <param name="context">Context of the deletion.</param>
        public override void Delete(IDeleteContext context)
        {
            // It's still possible for a member to be created, but not assigned an envoy.
            // There's no simple way to determine if that's the case, so we'll try to delete the
            // envoy, and if it's not available, delete just the dependency.
            if (Target is object && Target.QualifiedTarget.IsValidState() && EditSite is object)
            {
                // When the envoy is valid and an edit site exists, the project item is deleted
                // asynchronously and not awaited, and the base Delete is not run in this branch.
                // The context argument is used only by the base path.
                AsyncHelpers.IgnoreAwait(ProjectItemFileHelpers.DeleteAsync(new[] { Target.QualifiedTarget }, Enumerable.Empty<string>(), EditSite), nameof(Delete));
            }
            else
            {
                // This branch covers a member with no target, an invalid envoy or no edit site.
                // The base deletion removes just the dependency.
                base.Delete(context);
            }
        }

        /// <inheritdoc cref="IQueryForBinding.QueryService"/>
        public override QueryResult<T> QueryService<T>()
        {
            // The type test is exact. QueryService<TypeDefinitionMemberFunction>() returns the
            // model, while a query for a base type of it falls through to base.QueryService.
            if (typeof(T) == typeof(TypeDefinitionMemberFunction))
            {
                return new QueryResult<T>(MemberFunction as T);
            }

            return base.QueryService<T>();
        }
        #endregion

        #region Design Capabilities

        /// <summary>
        /// Gets a value indicating whether this view model is re-parentable.
        /// </summary>
        public override bool Reparentable => true;

        /// <summary>
        /// Gets a value indicating whether this view model is movable.
        /// </summary>
        public override bool Moveable => true;
        #endregion

        #region Command Handlers

        /// <summary>
        /// Command handler to open the document for the underlying TypeDefinitionMemberFunction.
        /// </summary>
        public void OpenDocument()
        {
            var callTarget = this.Target;
            // Opening needs both a call target and its envoy. A missing one makes the command
            // return quietly.
            if (callTarget is null)
            {
                return;
            }

            var envoy = callTarget.QualifiedTarget;
            if (envoy is null)
            {
                return;
            }

            // Asks the envoy to open its own editor, marking the request as user-initiated.
            envoy.Edit(EditDocumentInfo.UserRequested);
        }
        #endregion

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.AddConfigurationPanelHeaderContent"/>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            // Header entries are the icon, then the name box, then the read-only type label, in
            // that order.
            ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, TypedefMemberFunctionIconCommand, MemberFunctionNameCommand, MemberFunctionTypeNameCommand);
        }

        /// <inheritdoc cref="TypeDefinitionMemberViewModel.CreateCommandContent"/>
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // Base content is added first. This override then appends a Behavior group to the
            // configuration pane holding the access-scope radios, a separator and the override
            // check boxes.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    using (context.AddGroup(AccessScopeRadioGroup, RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        // Add order runs Public, Community, Protected, Private, matching the
                        // command Weights of 0.1 to 0.4.
                        context.Add(PublicAccessScopeCommand, RadioButtonFactory.ForConfigurationPane);
                        context.Add(CommunityAccessScopeCommand, RadioButtonFactory.ForConfigurationPane);
                        context.Add(ProtectedAccessScopeCommand, RadioButtonFactory.ForConfigurationPane);
                        context.Add(PrivateAccessScopeCommand, RadioButtonFactory.ForConfigurationPane);
                    }

                    context.Add(CommandHelpers.SeparatorItem);

                    using (context.AddGroup(OverrideGroup))
                    {
                        context.Add(MustOverrideCommand, CheckBoxFactory.ForConfigurationPane);
                        context.Add(OverrideMustCallParentCommand, CheckBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }

        private static bool TypeDefinitionIsClass(DocumentEditSite site)
        {
            // False when the edit site's type definition is not a GTypeDefinition or is not a
            // class. This keeps the scope and override commands limited to classes.
            return TypeDefinitionDocument.GetTypeDefinitionFromEditSite(site) is GTypeDefinition typedef
                && typedef.IsClass;
        }

        private static bool CanExecuteClassCommand(DocumentEditSite site)
        {
            // A missing EditControl short-circuits to false through the null-conditional. The type
            // definition must also be editable and be a class.
            return site.EditControl?.DataContext is TypeDefinitionViewModel vm
                && vm.CanEditTypeDefinition()
                && TypeDefinitionIsClass(site);
        }

        private static bool CanExecuteMemberFunctionNameChange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The checks run left to right. The name box is enabled only if the base check passes,
            // the type definition is editable, and the first selected function has a call target.
            return TypeDefinitionMemberViewModel.CanExecuteMemberNameChange(parameter, selection) &&
                site.EditControl?.DataContext is TypeDefinitionViewModel vm &&
                vm.CanEditTypeDefinition() &&
                selection.OfType<TypeDefinitionMemberFunctionViewModel>().First().Target is object;
        }

        private static bool CanExecuteTypeName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Forwards only the parameter and the localized type label to the base, so the type
            // entry shows the fixed member-function type text.
            return TypeDefinitionMemberViewModel.CanExecuteMemberTypeName(
                parameter,
                LocalizedStrings.TypeDefinitionMemberFunction_TypeName);
        }

        /// <summary>
        /// Command to edit name of type definition member function
        /// </summary>
        public static readonly ICommandEx MemberFunctionNameCommand = new ShellSelectionRelayCommand(TypeDefinitionMemberViewModel.ExecuteMemberNameChange, CanExecuteMemberFunctionNameChange)
        {
            UniqueId = UniqueIdPrefix + "MemberFunctionNameChangeCommand",
            LabelTitle = LocalizedStrings.TypeDefinitionMemberFunction_Name,
            UIType = "textBox"
        };

        /// <summary>
        /// Command to edit type of type definition member function
        /// </summary>
        public static readonly ICommandEx MemberFunctionTypeNameCommand = new ShellSelectionRelayCommand(null, CanExecuteTypeName)
        {
            LabelTitle = LocalizedStrings.TypeDefinitionMemberFunction_Type,
            UniqueId = UniqueIdPrefix + "MemberFunctionTypeNameCommand"
        };

        /// <summary>
        /// Supplies the base helper with a callback that copies this view model's icon image into
        /// the render data, casting it to the WPF ImageSource.
        /// </summary>
        private static bool CanEditIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return TypeDefinitionMemberViewModel.CanEditMemberIcon(
                parameter,
                selection,
                (viewModel, renderData) => renderData.ImageSource = (ImageSource)((TypeDefinitionMemberFunctionViewModel)viewModel).ImageSource);
        }

        /// <summary>
        /// Command to edit icon of type definition member function
        /// </summary>
        public static readonly ICommandEx TypedefMemberFunctionIconCommand = new ShellSelectionRelayCommand(null, CanEditIcon)
        {
            UniqueId = UniqueIdPrefix + "IconCommand"
        };

        /// <summary>
        /// Header for the radio group. Its execute delegate is null, so it only carries the group
        /// label.
        /// </summary>
        private static readonly ICommandEx AccessScopeRadioGroup = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = NationalInstruments.MocCommon.Resources.LocalizedStrings.TypeDefinitionMemberFunction_AccessScope,
            UniqueId = UniqueIdPrefix + "AccessScopeRadioGroup"
        };

        private static void ExecuteAccessScopeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The scope value is the enum bound to each radio command through SetParameter.
            var accessScope = (NIAccessScope)parameter.Parameter;
            // Each selected function goes through the AccessScope setter, so each one whose value
            // differs gets its own transaction and notification.
            foreach (var memberFunctionVm in selection.OfType<TypeDefinitionMemberFunctionViewModel>())
            {
                memberFunctionVm.AccessScope = accessScope;
            }
        }

        private static bool CanExecuteAccessScopeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The check state is computed from the whole selection, with each function compared to
            // this button's scope. It is set even when the command ends up disabled.
            var memberFunctions = selection.OfType<TypeDefinitionMemberFunctionViewModel>();
            var accessScope = (NIAccessScope)parameter.Parameter;

            CheckableCommandParameter.SetChecked(
                parameter,
                memberFunctions.GetCommonValue(
                    viewModel => viewModel.AccessScope == accessScope));

            // Enabled only for an editable class type definition with at least one member function
            // selected.
            return CanExecuteClassCommand(site) && memberFunctions.Any();
        }

        /// <summary>
        /// The Weight values order the four scope radios in the same order they are added in
        /// CreateCommandContent.
        /// </summary>
        internal static readonly ICommandEx PublicAccessScopeCommand = new ShellSelectionRelayCommand(ExecuteAccessScopeCommand, CanExecuteAccessScopeCommand)
        {
            UIType = "radioButton",
            LabelTitle = NIAccessScope.Public.GetLocalizedEnumString(),
            UniqueId = UniqueIdPrefix + "PublicAccessScopeCommand",
            Weight = 0.1,
        }.SetParameter(NIAccessScope.Public);

        internal static readonly ICommandEx CommunityAccessScopeCommand = new ShellSelectionRelayCommand(ExecuteAccessScopeCommand, CanExecuteAccessScopeCommand)
        {
            UIType = "radioButton",
            LabelTitle = NIAccessScope.Community.GetLocalizedEnumString(),
            UniqueId = UniqueIdPrefix + "CommunityAccessScopeCommand",
            Weight = 0.2,
        }.SetParameter(NIAccessScope.Community);

        internal static readonly ICommandEx ProtectedAccessScopeCommand = new ShellSelectionRelayCommand(ExecuteAccessScopeCommand, CanExecuteAccessScopeCommand)
        {
            UIType = "radioButton",
            LabelTitle = NIAccessScope.Protected.GetLocalizedEnumString(),
            UniqueId = UniqueIdPrefix + "ProtectedAccessScopeCommand",
            Weight = 0.3,
        }.SetParameter(NIAccessScope.Protected);

        internal static readonly ICommandEx PrivateAccessScopeCommand = new ShellSelectionRelayCommand(ExecuteAccessScopeCommand, CanExecuteAccessScopeCommand)
        {
            UIType = "radioButton",
            LabelTitle = NIAccessScope.Private.GetLocalizedEnumString(),
            UniqueId = UniqueIdPrefix + "PrivateAccessScopeCommand",
            Weight = 0.4,
        }.SetParameter(NIAccessScope.Private);

        /// <summary>
        /// Group header for the two override check boxes, carrying only a label and an id.
        /// </summary>
        private static readonly ICommandEx OverrideGroup = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.TypeDefinitionMemberFunction_OverrideGroup,
            UniqueId = UniqueIdPrefix + "OverrideGroup"
        };

        internal static readonly ICommandEx MustOverrideCommand = new ShellSelectionRelayCommand(ExecuteMustOverrideCommand, CanExecuteMustOverrideCommand)
        {
            UniqueId = UniqueIdPrefix + "MustOverride",
            LabelTitle = LocalizedStrings.TypeDefinitionMemberFunction_MustOverride,
            UIType = "checkBox"
        };

        private static void ExecuteMustOverrideCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // An indeterminate check box (IsChecked null) is treated as false, so executing from a
            // mixed state clears the flag on every selected function.
            var mustOverrideParameter = (bool)(((CheckableCommandParameter)parameter).IsChecked ?? false);
            foreach (var memberFunctionVm in selection.OfType<TypeDefinitionMemberFunctionViewModel>())
            {
                memberFunctionVm.MustOverride = mustOverrideParameter;
            }
        }

        private static bool CanExecuteMustOverrideCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var memberFunctions = selection.OfType<TypeDefinitionMemberFunctionViewModel>();

            // This also catches an empty selection. In that case the command is disabled, and an
            // undetermined check state is forced to false so the box does not show as
            // indeterminate.
            if (!AreAllMemberFunctionsDynamicDispatchMethods(memberFunctions))
            {
                var checkableParameter = parameter as CheckableCommandParameter;
                // An existing true or false check state is left as it is. Only a null state gets
                // replaced.
                if (!checkableParameter.IsChecked.HasValue)
                {
                    CheckableCommandParameter.SetChecked(parameter, false);
                }

                return false;
            }

            // Reached only when every selected function is dynamic dispatch. The box reflects
            // their common MustOverride value before the class check decides whether it is
            // enabled.
            CheckableCommandParameter.SetChecked(
                parameter,
                memberFunctions.GetCommonValue(
                    viewModel => viewModel.MustOverride));

            return CanExecuteClassCommand(site);
        }

        internal static readonly ICommandEx OverrideMustCallParentCommand = new ShellSelectionRelayCommand(ExecuteOverridesMustCallParentCommand, CanExecuteOverridesMustCallParentCommand)
        {
            UniqueId = UniqueIdPrefix + "OverrideMustCallParent",
            LabelTitle = LocalizedStrings.TypeDefinitionMemberFunction_OverridesMustCallParent,
            UIType = "checkBox"
        };

        private static void ExecuteOverridesMustCallParentCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // As with MustOverride, an indeterminate state maps to false and is applied to each
            // selected function.
            var overridesMustCallParentParameter = (bool)(((CheckableCommandParameter)parameter).IsChecked ?? false);
            foreach (var memberFunctionVm in selection.OfType<TypeDefinitionMemberFunctionViewModel>())
            {
                memberFunctionVm.OverridesMustCallParent = overridesMustCallParentParameter;
            }
        }

        private static bool CanExecuteOverridesMustCallParentCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var memberFunctions = selection.OfType<TypeDefinitionMemberFunctionViewModel>();

            // The same gating as MustOverride: a non-dispatch or empty selection disables the box
            // and turns an unset check state into false.
            if (!AreAllMemberFunctionsDynamicDispatchMethods(memberFunctions))
            {
                var checkableParameter = parameter as CheckableCommandParameter;
                if (!checkableParameter.IsChecked.HasValue)
                {
                    CheckableCommandParameter.SetChecked(parameter, false);
                }

                return false;
            }

            // The check state comes from the selection's common OverridesMustCallParent value.
            CheckableCommandParameter.SetChecked(
                parameter,
                memberFunctions.GetCommonValue(
                    viewModel => viewModel.OverridesMustCallParent));

            return CanExecuteClassCommand(site);
        }

        private static bool AreAllMemberFunctionsDynamicDispatchMethods(IEnumerable<TypeDefinitionMemberFunctionViewModel> memberFunctionViewModels)
        {
            // Enumerable.All returns true for an empty sequence. Without this guard, selecting no
            // member functions would enable both override check boxes.
            if (!memberFunctionViewModels.Any())
            {
                return false;
            }

            return memberFunctionViewModels.All(m => m.IsDynamicDispatch());
        }

        /// <summary>
        /// Implementation of <see cref="IProvideIconData.IconDataSource"/>.
        /// </summary>
        public RenderDataCollection IconDataSource
        {
            get
            {
                if (_iconDataSource is null)
                {
                    // The icon is centred in a single nine-grid entry. ImageSource is read once,
                    // at the moment the cache is built.
                    NineGridData newRenderData = new NineGridData()
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center,
                        ImageSource = (ImageSource)ImageSource
                    };

                    // MakeEnumerable wraps the single render data into the sequence the collection
                    // expects.
                    _iconDataSource = new RenderDataCollection(newRenderData.MakeEnumerable());
                }

                return _iconDataSource;
            }
        }

        /// <summary>
        /// Implementation of <see cref="IProvideIconData.Name"/>.
        /// </summary>
        public string Name
        {
            get
            {
                // Reuses MemberName, so the icon provider gets the short last name part rather
                // than the full qualified name.
                return MemberName;
            }
        }
    }
}

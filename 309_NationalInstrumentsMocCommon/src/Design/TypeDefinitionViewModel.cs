using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// The view model for <see cref="GTypeDefinition"/>
	/// </summary>
	/// <seealso cref="ElementViewModel"/>
	public class TypeDefinitionViewModel : ElementViewModel, IDesignerParent
	{
		private bool _isReadOnly;
		private readonly ObservableCollection<TypeDefinitionMemberFunctionViewModel> _memberFunctionViewModels;
		private readonly ObservableCollection<TypeDefinitionMemberPropertyViewModel> _memberPropertyViewModels;
		private readonly ObservableCollection<TypeDefinitionFriendViewModel> _friendViewModels;
		private Lazy<TypeDefinitionMemberSourceTableViewModel> _sourceTableViewModel;
		
		private TypeDefinitionAncestorMemberItemDataSource _ancestorMemberItemDataSource;
		private Lazy<TypeDefinitionAncestorMemberSourceTableViewModel> _ancestorSourceTableViewModel;
		private bool _showAncestorMemberTable;
		private bool _showEditButtons = true;
		private bool _showMemberTable = true;
		private readonly double _smallIconDimension = 16;

		/// <summary>
		/// Create a new TypeDefinitionViewModel
		/// </summary>
		/// <param name="element">The model element being wrapped by this view model</param>
		public TypeDefinitionViewModel(GTypeDefinition element)
			:base(element)
		{
			_memberFunctionViewModels = new ObservableCollection<TypeDefinitionMemberFunctionViewModel>();
			_memberPropertyViewModels = new ObservableCollection<TypeDefinitionMemberPropertyViewModel>();
			_friendViewModels = new ObservableCollection<TypeDefinitionFriendViewModel>();
			
			ToggleMemberTableVisibilityCommand = new RelayCommand(_ => ShowMemberTable = !ShowMemberTable);
			ToggleAncestorMemberTableVisibilityCommand = new RelayCommand(_ => ShowAncestorMemberTable = !ShowAncestorMemberTable);
		}

		/// <summary>
		/// The class model that this view model is representing.
		/// </summary>
		public GTypeDefinition TypeDefinition
		{
			get { return (GTypeDefinition) Element; }
		}
		
		/// <summary>
		/// Gets or sets whether the document is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get => _isReadOnly;
			set 
			{
				if (_isReadOnly != value)
				{
					_isReadOnly = value;
					NotifyPropertyChanged(nameof(IsReadOnly));
				}
			}
		}
		
		/// <summary>
		/// Gets or sets whether the add, delete, and reorder buttons should be visible
		/// </summary>
		public bool ShowEditButtons
		{
			get => _showEditButtons;
			set
			{
				if (_showEditButtons != value)
				{
					_showEditButtons = value;
					NotifyPropertyChanged(nameof(ShowEditButtons));
				}
			}
		}
		
		/// <summary>
		/// Gets or sets whether the member table should show its contents 
		/// </summary>
		public bool ShowMemberTable
		{
			get => _showMemberTable;
			set
			{
				if (_showMemberTable != value)
				{
					_showMemberTable = value;
					NotifyPropertyChanged(nameof(ShowMemberTable));
					// The visibility of the empty message depends on both the toggle and the
					// member count, so it is raised together with the toggle.
					NotifyPropertyChanged(nameof(ShowNoMembersMessage));
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the ancestor member table should show its contents
		/// </summary>
		public bool ShowAncestorMemberTable
		{
			get => _showAncestorMemberTable;
			set
			{
				if (_showAncestorMemberTable != value)
				{
					_showAncestorMemberTable = value;
					NotifyPropertyChanged(nameof(ShowAncestorMemberTable));
					NotifyPropertyChanged(nameof(ShowNoInheritedMembersMessage));
				}
			}
		}

		/// <summary>
		/// Indicates whether the type definition has any members of its ancestors that have not be overridden and must, 
		/// and members that have not be overridden and must, until all such members in the inheritance hierarchy are overridden by this type definition.
		/// </summary>
		public bool HasRequiredOverrideInheritedMembers => _ancestorMemberItemDataSource.HasRequiredOverrideInheritedMembers;

		/// <summary>
		/// Indicates the member table visibility
		/// </summary>
		public ICommand ToggleMemberTableVisibilityCommand { get; protected set; }

		/// <summary>
		/// Indicates the ancestor member table visibility
		/// </summary>
		public ICommand ToggleAncestorMemberTableVisibilityCommand { get; protected set; }

		/// <summary>
		/// View model representing a collection of member functions
		/// </summary>
		public ObservableCollection<TypeDefinitionMemberFunctionViewModel> MemberFunctionViewModels => _memberFunctionViewModels;

		/// <summary>
		/// View model representing a collection of member properties
		/// </summary>
		public ObservableCollection<TypeDefinitionMemberPropertyViewModel> MemberPropertyViewModels => _memberPropertyViewModels;

		internal bool CanEditTypeDefinition()
		{
			var envoy = TypeDefinition.ReferencingEnvoy;
			// Unrooted definitions, and definitions without a referencing envoy, can never be
			// edited, whatever the read-only state.
			if (!TypeDefinition.Rooted || envoy is null)
			{
				return false;
			}

			return !IsReadOnly && !envoy.IsLocked;
		}

		internal TypeDefinitionMemberSourceTableViewModel TypeDefinitionMemberSourceTableViewModel => _sourceTableViewModel?.Value;

		internal TypeDefinitionAncestorMemberSourceTableViewModel TypeDefinitionAncestorMemberSourceTableViewModel => _ancestorSourceTableViewModel?.Value;

		private IEnumerable<TypeDefinitionMemberFunction> MemberFunctions => TypeDefinition.MemberFunctions;

		private IEnumerable<TypeDefinitionMemberProperty> MemberProperties => TypeDefinition.MemberProperties;

		/// <summary>
		/// The friend view models associated with this type definition
		/// </summary>
		public ObservableCollection<TypeDefinitionFriendViewModel> FriendViewModels => _friendViewModels;

		/// <summary>
		/// The qualified names of the user-described types that are permitted to have access to internal members of this type definition
		/// </summary>
		private IEnumerable<QualifiedName> Friends => TypeDefinition.Friends;

		/// <summary>
		/// Adds the specified friend names to the type definition
		/// </summary>
		/// <param name="friendNames">The qualified names to add as friends of this type definition</param>
		/// <seealso cref="QualifiedName"/>
		public void AddFriends(IEnumerable<QualifiedName> friendNames)
		{
			// All friends are added in one user transaction, so they are undone as a single step.
			TypeDefinition.TransactionManager.TransactUser("Add Friends", () =>
			{
				foreach (var friendName in friendNames)
				{
					TypeDefinition.AddFriend(friendName);
				}
			});
		}

		/// <summary>
		/// Adds the specified friend name to the type definition
		/// </summary>
		/// <param name="friendName">The qualified name to add as a friend of this type definition</param>
		/// <seealso cref="QualifiedName"/>
		public void AddFriend(QualifiedName friendName)
		{
			TypeDefinition.TransactionManager.TransactUser("Add Friend", () =>
			{
				TypeDefinition.AddFriend(friendName);
			});
		}

		/// <summary>
		/// Removes the specified friend name from the type definition
		/// </summary>
		/// <param name="friendName">The qualified name to remove from the friend list for this type definition</param>
		/// <seealso cref="QualifiedName"/>
		public void RemoveFriend(QualifiedName friendName)
		{
			TypeDefinition.TransactionManager.TransactUser("Remove Friend", () =>
			{
				TypeDefinition.RemoveFriend(friendName);
			});
		}

		private void InitializeFriendViewModels()
		{
			_friendViewModels.Clear();
			foreach (var friend in Friends.OrderBy((t) => t.ToUserVisibleString()))
			{
				_friendViewModels.Add(new TypeDefinitionFriendViewModel(friend) { ParentViewModel = this });
			}
		}

		/// <summary>
		/// Indicates whether the class model contains any members of its own.
		/// </summary>
		public bool HasMembers
		{
			get
			{
				return MemberFunctions.Any() || MemberProperties.Any();
			}
		}

		/// <summary>
		/// Indicates whether the class model contains any members of its ancestors until the encapsulating class Object
		/// </summary>
		public bool HasInheritedMembers
		{
			get
			{
				// This must not be read before OnInitialized runs, because the data source is
				// created there. HasRequiredOverrideInheritedMembers has the same requirement.
				return _ancestorMemberItemDataSource.UnderlyingRows.Any();
			}
		}

		/// <summary>
		/// Gets whether the NoMembersMessage for the type definition editor should be visible
		/// </summary>
		public bool ShowNoMembersMessage
		{
			get
			{
				return ShowMemberTable && !HasMembers;
			}
		}

		/// <summary>
		/// Gets whether the NoInheritedMembersMessage for the type definition editor should be visible.
		/// </summary>
		public bool ShowNoInheritedMembersMessage
		{
			get
			{
				return ShowAncestorMemberTable && !HasInheritedMembers;
			}
		}

		/// <summary>
		/// Gets or sets whether the must-override settings of this type definition's ancestors carry over to its derived classes.
		/// </summary>
		public bool TransferOverrides
		{
			get { return TypeDefinition.TransferOverrides; }
			set
			{
				if (value != TypeDefinition.TransferOverrides)
				{
					// When the definition cannot be edited, the change is dropped silently and no
					// notification is raised. Bindings then keep the old model value.
					if (CanEditTypeDefinition())
					{
						TypeDefinition.TransactionManager.TransactUser("Set Transfer Override.",
							() =>
							{
								TypeDefinition.TransferOverrides = value;
							});
					}
				}
			}
		}

		/// <summary>
		/// Gets the image source for the class documentation icon
		/// </summary>
		public ImageSource ClassDocumentIconImageSource =>
			(ImageSource)NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(this,
				"Resources/ClassIcon.xml"), new SMSize(_smallIconDimension, _smallIconDimension), null);

		/// <summary>
		/// Gets the display name of this base class(without the namespace it is in)
		/// </summary>
		public string BaseClassDisplayName => IsNotImmediateDescendantOfGObject
			? LongPath.GetFileNameWithoutExtension(TypeDefinition.BaseTypeQualifiedName.Last)
			: string.Empty;

		/// <summary>
		/// Gets the fully qualified name of this base class
		/// </summary>
		public string BaseClassFullyQualifiedName =>
			IsNotImmediateDescendantOfGObject
				? TypeDefinition.BaseTypeQualifiedName.ToUserVisibleString()
				: string.Empty;

		/// <summary>
		/// Returns true if the base class is not Object
		/// </summary>
		public bool IsNotImmediateDescendantOfGObject => TypeDefinition.BaseTypeQualifiedName != TargetCommonTypes.GObjectQualifiedName;
		
		/// <summary>
		/// Called when the view model is initialized.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			
			EditControl.RegisterDesignerItem(this, TypeDefinition);
			
			if (EditControl.DocumentEditor != null)
			{
				IsReadOnly = EditControl.DocumentEditor.IsReadOnly;
			}

			//Initialize views model for member functions and properties on the type definition
			InitializeMemberFunctionViewModels();
			InitializeMemberPropertyViewModels();
			InitializeFriendViewModels();

			// The data sources are created now, but the table view models are built lazily, on
			// first access. The internal table properties return null before initialization.
			var memberDataSource = new TypeDefinitionMemberItemDataSource(this);
			_sourceTableViewModel = new Lazy<TypeDefinitionMemberSourceTableViewModel>(() =>
				new TypeDefinitionMemberSourceTableViewModel(memberDataSource));

			_ancestorMemberItemDataSource =
				new TypeDefinitionAncestorMemberItemDataSource(this);
			_ancestorSourceTableViewModel =
				new Lazy<TypeDefinitionAncestorMemberSourceTableViewModel>(
					() => new TypeDefinitionAncestorMemberSourceTableViewModel(_ancestorMemberItemDataSource)
					{
						FrozenColumnCount = 0
					});
		}
		
		/// <summary>
		/// Called when the viewmodel is removed from its parent
		/// </summary>
		public override void Removed()
		{
			// Only tables that were actually built are uninitialized. Reading Value here would
			// otherwise create a table just to tear it down.
			if (_sourceTableViewModel.IsValueCreated)
			{
				_sourceTableViewModel.Value.Uninitialize();
			}

			if (_ancestorSourceTableViewModel.IsValueCreated)
			{
				_ancestorSourceTableViewModel.Value.Uninitialize();
			}

			base.Removed();
		}

		/// <inheritdoc />
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			// Both add helpers are called for every component. Each one ignores elements that are
			// not of its own member type, so a component is added to at most the matching
			// collection.
			AddMemberFunctionViewModelForModel(newComponent);
			AddMemberPropertyViewModelForModel(newComponent);

			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
			NotifyPropertyChanged(nameof(HasMembers));
			NotifyPropertyChanged(nameof(ShowNoMembersMessage));
		}
		
		/// <inheritdoc />
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			RemoveMemberFunctionViewModelForModel(oldComponent);
			RemoveMemberPropertyViewModelForModel(oldComponent);

			base.ComponentRemoved(owner, oldComponent, transactionItem);
			NotifyPropertyChanged(nameof(HasMembers));
			NotifyPropertyChanged(nameof(ShowNoMembersMessage));
		}
		
		/// <inheritdoc />
		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Friends are rebuilt in full, sorted by their user-visible name, rather than patched
			// one by one.
			if (propertyName == nameof(TypeDefinition.Friends))
			{
				InitializeFriendViewModels();
			}
			
			// BaseType changed - update class documentation visibility and related properties
			if (propertyName == nameof(TypeDefinition.BaseType))
			{
				NotifyPropertyChanged(nameof(BaseClassDisplayName));
				NotifyPropertyChanged(nameof(BaseClassFullyQualifiedName));
				NotifyPropertyChanged(nameof(IsNotImmediateDescendantOfGObject));
			}
			
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
		}

		internal void OnAncestorTableUpdated()
		{
			NotifyPropertyChanged(nameof(ShowNoInheritedMembersMessage));
			NotifyPropertyChanged(nameof(HasRequiredOverrideInheritedMembers));
		}

		private void OnPropertyChangedOnMemberFunction(object sender, PropertyChangedEventArgs e)
		{
			UpdateMemberFunctionViewModelsOnPropertyChanged(e);
		}
		
		private void OnPropertyChangedOnMemberProperty(object sender, PropertyChangedEventArgs e)
		{
			UpdateMemberPropertyViewModelsOnPropertyChanged(e);
		}
		
		private void InitializeMemberFunctionViewModels()
		{
			InitializeMemberViewModels(
				_memberFunctionViewModels,
				MemberFunctions,
				(m) => (TypeDefinitionMemberFunctionViewModel) FindOrCreateChildViewModel(m),
				OnPropertyChangedOnMemberFunction);
		}
		
		private void InitializeMemberPropertyViewModels()
		{
			InitializeMemberViewModels(
				_memberPropertyViewModels,
				MemberProperties,
				(m) => (TypeDefinitionMemberPropertyViewModel) FindOrCreateChildViewModel(m),
				OnPropertyChangedOnMemberProperty);
		}
		
		private void AddMemberFunctionViewModelForModel(Element element)
		{
			AddViewModelForModel(element, _memberFunctionViewModels,
				(TypeDefinitionMemberFunction m) => (TypeDefinitionMemberFunctionViewModel) FindOrCreateChildViewModel(m),
				OnPropertyChangedOnMemberFunction);
		}
		
		private void AddMemberPropertyViewModelForModel(Element element)
		{
			AddViewModelForModel(element, _memberPropertyViewModels,
				(TypeDefinitionMemberProperty m) => (TypeDefinitionMemberPropertyViewModel) FindOrCreateChildViewModel(m),
				OnPropertyChangedOnMemberProperty);
		}
		
		private void RemoveMemberFunctionViewModelForModel(Element element)
		{
			RemoveViewModelForModel<TypeDefinitionMemberFunctionViewModel, TypeDefinitionMemberFunction>(
				element, _memberFunctionViewModels, OnPropertyChangedOnMemberFunction);
		}
		
		private void RemoveMemberPropertyViewModelForModel(Element element)
		{
			RemoveViewModelForModel<TypeDefinitionMemberPropertyViewModel, TypeDefinitionMemberProperty>(
				element, _memberPropertyViewModels, OnPropertyChangedOnMemberProperty);
		}
		
		private void UpdateMemberFunctionViewModelsOnPropertyChanged(PropertyChangedEventArgs arguments)
		{
			UpdateViewModelsOnPropertyChanged(_memberFunctionViewModels, MemberFunctions,
				(m) => (TypeDefinitionMemberFunctionViewModel) FindOrCreateChildViewModel(m), nameof(TypeDefinitionMemberFunctionViewModel.MemberName), arguments);
		}
		
		private void UpdateMemberPropertyViewModelsOnPropertyChanged(PropertyChangedEventArgs arguments)
		{
			UpdateViewModelsOnPropertyChanged(_memberPropertyViewModels, MemberProperties,
				(m) => (TypeDefinitionMemberPropertyViewModel) FindOrCreateChildViewModel(m), nameof(TypeDefinitionMemberPropertyViewModel.MemberName), arguments);
		}
		
		internal static void InitializeMemberViewModels<T, U>(ObservableCollection<T> viewModels, IEnumerable<U> models,
			Func<U, T> findViewModel, PropertyChangedEventHandler propertyChanged)
			where T : TypeDefinitionMemberViewModel where U : Content
		{
			// Handlers are attached after the reset. Handlers from an earlier call are not
			// detached here, so calling this method more than once subscribes the same view models
			// again.
			ResetMemberViewModels(viewModels, models, findViewModel);
			foreach (var viewModel in viewModels)
			{
				viewModel.PropertyChanged += propertyChanged;
			}
		}
		
		internal static void AddViewModelForModel<T, U>(Element element, ObservableCollection<T> viewModels, Func<U, T> findViewModel, 
			PropertyChangedEventHandler propertyChanged) where T : TypeDefinitionMemberViewModel where U : Content
		{
			{
				var content = element as U;
				if (content != null)
				{
					var viewModel = findViewModel(content);
					
					// Edit name after creation
					viewModel.IsMemberNameFocusedOnCreated = true;
					
					viewModel.PropertyChanged += propertyChanged;
					viewModels.Add(viewModel);
				}
			}
		}
		
		internal static void RemoveViewModelForModel<T,U>(Element element, ObservableCollection<T> viewModels, PropertyChangedEventHandler propertyChanged) where T : TypeDefinitionMemberViewModel where U : Content
		{
			{
				var typeDefinitionMember = element as U;
				if (typeDefinitionMember != null)
				{
					viewModels.RemoveWhere((viewModel) =>
					{
						// Matching is by reference to the model, and the handler is detached only
						// from the entries that are removed, so view models that stay keep their
						// subscription.
						var matches = typeDefinitionMember == viewModel.Model;
						if (matches)
						{
							viewModel.PropertyChanged -= propertyChanged;
						}
						return matches;
					});
				}
			}
		}
		
		internal static void UpdateViewModelsOnPropertyChanged<T, U>(ObservableCollection<T> viewModels, IEnumerable<U> models,
			Func<U, T> findViewModel, string propertyName, PropertyChangedEventArgs arguments) where T : TypeDefinitionMemberViewModel where U : Content
		{
			if (arguments.PropertyName.Equals(propertyName))
			{
				UpdateViewModels(viewModels, models, findViewModel);
			}
		}
		
		internal static void UpdateViewModels<T, U>(ObservableCollection<T> viewModels, IEnumerable<U> models,
			Func<U, T> findViewModel) where T : TypeDefinitionMemberViewModel where U : Content
		{
			// Only the first selected view model is remembered. Any other selection is lost,
			// because clearing and rebuilding the collection drops selection in the tree view.
			var selectedViewModel = viewModels.FirstOrDefault((vm) => vm.ItemSelected);
			
			ResetMemberViewModels(viewModels, models, findViewModel);
			
			// UI selection is lost when the MembersTreeView is updated.
			//   Ensure we preserve this selection.
			if (selectedViewModel != null)
			{
				selectedViewModel.ItemSelected = true;
			}
		}
		
		private static void ResetMemberViewModels<T, U>(ObservableCollection<T> viewModels, IEnumerable<U> models,
			Func<U, T> findViewModel) where T : TypeDefinitionMemberViewModel where U : Content
		{
			viewModels.Clear();
			
			// Ensure view model collections are always in alphabetical order
			viewModels.AddRange(models.Select(m => findViewModel(m)).OfType<T>().OrderBy(vm => vm.MemberName));
		}

		/// <summary>
		/// Asynchronously gets a collection of methods that this type definition can override
		/// </summary>
		/// <param name="typeDefinition"></param>
		internal static Task<IEnumerable<TypeDefinitionOverridableMethod>> GetOverridableMethodsAsync(GTypeDefinition typeDefinition)
		{
			return GetOverridableMethodsCoreAsync(typeDefinition, computeForChildClass: false);
		}

		/// <summary>
		/// Asynchronously gets a collection of methods that a child type definition of this type definition can override
		/// </summary>
		/// <param name="typeDefinition"></param>
		internal static Task<IEnumerable<TypeDefinitionOverridableMethod>> GetOverridableMethodsForChildClassAsync(GTypeDefinition typeDefinition)
		{
			return GetOverridableMethodsCoreAsync(typeDefinition, computeForChildClass: true);
		}

		/// <summary>
		/// Asynchronously gets a collection of methods that a child or this type definition can override
		/// </summary>
		/// <param name="typeDefinition"></param>
		/// <param name="computeForChildClass"><c>true</c> indicates methods should be computed for a child class of
		/// <paramref name="typeDefinition"/>, <c>false</c> indicates methods should be computed for <paramref name="typeDefinition"/> </param>
		internal static async Task<IEnumerable<TypeDefinitionOverridableMethod>> GetOverridableMethodsCoreAsync(GTypeDefinition typeDefinition, bool computeForChildClass)
		{
			var overridableMethods = new List<TypeDefinitionOverridableMethod>();
			// Names are matched by the last segment of the target only. Because ancestors are
			// visited from nearest to furthest, the nearest declaration of a name wins, and a
			// matching name further up the chain is skipped, even when it has a different
			// must-override setting.
			var visited = new HashSet<string>();

			var currentClassEnvoy = typeDefinition.ReferencingEnvoy;
			
			if (!computeForChildClass)
			{
				// If caller wants overridable methods for this class object, start with its members
				visited.AddRange(typeDefinition.GetAllMemberFunctionsAndAccessors().Select(mf => mf.Target.Last));
				currentClassEnvoy = typeDefinition.GetParentTypeDefinitionEnvoy();
			}

			// Iterate through ancestors up to GObject to find transferred, overridable methods
			var mustOverrideSettingApplies = true;
			// Walk the ancestor chain one class at a time until a class reports no parent envoy.
			// When the caller asked for this class, the walk starts at its parent; when it asked
			// for a child class, the walk starts at this class itself, so this class's own
			// functions and accessors are offered as overridable.
			while (currentClassEnvoy is not null)
			{
				using (var currentClassLockedSourceFile = await currentClassEnvoy.LoadAsync())
				{
					// The envoy loaded here is held only inside this using block, so currentClass
					// must not be used after the block ends. The parent envoy is read before the
					// block exits for that reason.
					var currentClass = (GTypeDefinition) currentClassLockedSourceFile.Envoy.ReferenceDefinition;
					// Ancestor methods...
					foreach (var memberFunction in currentClass.MemberFunctions)
					{
						await AddMemberFunctionIfEligibleAsync(typeDefinition, memberFunction, parentPropertyName: null, mustOverrideSettingApplies, visited, overridableMethods);
					}

					// Ancestor properties...
					foreach (var memberProperty in currentClass.MemberProperties)
					{
						foreach (var accessor in memberProperty.Accessors)
						{
							await AddMemberFunctionIfEligibleAsync(typeDefinition, accessor, memberProperty.MemberPropertyName, mustOverrideSettingApplies, visited, overridableMethods);
						}
					}
					
					// The must-override flag stops applying once any class on the path does not
					// transfer overrides, and it stays false for every class above it. For
					// example, with this class, a parent P whose TransferOverrides is false, and a
					// grandparent G, a MustOverride method on P is still required, but one on G is
					// only optional. The flag is updated after the class's members are visited, so
					// a class's own TransferOverrides value affects only its ancestors, never its
					// own methods.
					mustOverrideSettingApplies &= currentClass.TransferOverrides;
					currentClassEnvoy = currentClass.GetParentTypeDefinitionEnvoy();
				}
			}

			return overridableMethods;
		}

		/// <summary>
		/// Given a member function check if it can be overridden outside the derived TypeDefinition and if it can then construct a 
		/// <see cref="TypeDefinitionOverridableMethod"/> for the member function and add it to <paramref name="overridableMethods"/>
		/// </summary>
		private static async Task AddMemberFunctionIfEligibleAsync(GTypeDefinition typeDefinition, 
			TypeDefinitionMemberFunction memberFunction, 
			string parentPropertyName, 
			bool mustOverrideSettingApplies,
			ISet<string> visited, 
			IList<TypeDefinitionOverridableMethod> overridableMethods)
		{
			// If the member function shares its name with a member property or member function declared on the derived TypeDefinition, 
			// or the member function of an ancestor has already been considered, skip it
			if (visited.Contains(memberFunction.Target.Last))
			{
				return;
			}

			// The name is marked as visited before it is resolved or checked. A member that fails
			// to resolve, fails to load its signature, is not dynamic dispatch, or is deleted
			// still hides any ancestor member with the same name further up the chain.
			visited.Add(memberFunction.Target.Last);

			// Check if the member function has been deleted
			var memberEnvoy = TargetScopeServiceHelpers.GetDependencyResolutionScope(typeDefinition).Resolve(memberFunction.Target).FirstOrDefault();
			// A member that cannot be resolved in this class's dependency scope is logged and left
			// out. It does not stop the search.
			if (memberEnvoy is null)
			{
				Log.ReportError(3840430684u, $"Could not resolve base member {memberFunction.Target} of class {typeDefinition.Name}");
				return;
			}

			if (!await memberEnvoy.GetFunctionSignatureCacheService().TryInitializeAsync())
			{
				return;
			}

			var functionSignatureCache = memberEnvoy.GetFunctionSignatureCache();
			// Only dynamic dispatch methods can be overridden. Static or non-dispatch functions,
			// and envoys marked deleted, are skipped silently.
			if (!functionSignatureCache.Signature.IsDynamicDispatchMethod() || memberEnvoy.IsDeleted)
			{
				return;
			}
			
			// If OverrideSettingApplies is false then even if member function has a MustOverride setting of true, it can still be overridden by the derived TypeDefinition
			//        If true, then a derived type definition must override the member function if it is marked as a MustOverride method
			var group = mustOverrideSettingApplies && memberFunction.MustOverride
				? TypeDefinitionOverridableMethodGroup.OverrideRequired
				: TypeDefinitionOverridableMethodGroup.OverrideNotRequired;

			overridableMethods.Add(new TypeDefinitionOverridableMethod(memberFunction.Target,
				parentPropertyName,
				functionSignatureCache.Title,
				group));
		}

		/// <summary>
		/// Returns the names of ni-type fields from the datatype of this TypeDefinition
		/// </summary>
		public IEnumerable<String> DataMembers
			=> TypeDefinition.GetDataTypeFromCacheOrCreate().GetFields().Select(@field => @field.GetUserDefinedName());

		/// <summary>
		/// Excludes the member functions
		/// </summary>
		/// <param name="functionsToExclude"></param>
		internal async Task ExcludeMemberFunctionsAsync(IEnumerable<TypeDefinitionMemberFunctionViewModel> functionsToExclude)
		{
			var functions = functionsToExclude.ToList();

			// With an edit site, the functions' files are removed through the project. Without
			// one, each function view model is deleted in a single transaction. The two paths are
			// not equivalent.
			if (EditSite is not null)
			{
				using (EditSite.SetBusy())
				{
					await ProjectItemFileHelpers.RemoveAsync(functions.Select(function => function.Target.QualifiedTarget), EditSite);
				}
			}
			else
			{
				using (var transaction = TransactionManager.BeginTransaction("exclude member functions"))
				{
					foreach (var function in functions)
					{
						function.Delete(new DeleteContext(function.ToEnumerable<IViewModel>()));
					}
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Deletes the specified member functions and member properties. If there are any member functions being deleted, the user will be prompted to confirm.
		/// </summary>
		/// <param name="functionsToDelete"></param>
		/// <param name="propertiesToDelete"></param>
		/// <param name="editSite"></param>
		/// <returns>Returns true if the deletion was confirmed by the user, otherwise false </returns>
		internal async Task<bool> DeleteMembersWithConfirmationPromptAsync(IEnumerable<TypeDefinitionMemberFunctionViewModel> functionsToDelete,
			IEnumerable<TypeDefinitionMemberPropertyViewModel> propertiesToDelete, DocumentEditSite editSite)
		{
			// Both inputs are copied into lists before the prompt and the await. This way a lazy
			// sequence is enumerated only once, and it cannot change while the prompt is open or
			// the delete is running.
			var envoysForDeletedFunctions = functionsToDelete.Select(function => function.Target.QualifiedTarget).ToList();
			var propertiesToDeleteCopy = propertiesToDelete.ToList();

			// Only deleting functions asks the user, because it deletes files through the project
			// helpers. Properties are deleted inside that same operation for each target scope.
			// When only properties are being deleted, nothing is asked and they are removed in a
			// single undoable transaction in this definition's own scope.
			if (envoysForDeletedFunctions.Any())
			{
				if (!PromptToDeleteMemberFunctions())
				{
					return false;
				}

				var ancestorRepoPaths = new List<string>();
				using (editSite.SetBusy())
				{
					await ProjectItemFileHelpers.DeleteAsync(envoysForDeletedFunctions, ancestorRepoPaths,
						targetScope => DoDeleteProperties(propertiesToDeleteCopy, targetScope), editSite);
				}
			}
			else
			{
				TransactionManager.TransactUser("delete properties", () =>
				{
					DoDeleteProperties(propertiesToDeleteCopy, TypeDefinition.ReferencingEnvoy.Target);
				});
			}
			// True is also returned when both lists are empty, even though nothing was deleted.
			return true;
		}

		/// <summary>
		/// Displays the prompt to confirm member function deletion.
		/// </summary>
		private static bool PromptToDeleteMemberFunctions()
		{
			return NIMessageBox.Show(LocalizedStrings.TypeDefinitionMemberEditor_PromptToDeleteMemberFunction,
				LocalizedStrings.TypeDefinitionCommands_DeleteMemberCommandName,
				NIMessageBoxButton.YesNo) == MessageBoxResult.Yes;
		}

		/// <summary>
		/// Deletes the specified property view models.
		/// </summary>
		private static void DoDeleteProperties(IList<TypeDefinitionMemberPropertyViewModel> propertyViewModelsToDelete, ITargetScopeService targetScope)
		{
			var deleteContext = new DeleteContext(propertyViewModelsToDelete);
			GTypeDefinition typeDefinition = null;
			foreach (var propertyViewModelToDelete in propertyViewModelsToDelete)
			{
				// The type definition is resolved once, from the first property, and then reused
				// for all the others. This assumes every property in the list belongs to the same
				// type definition. With an empty list nothing is resolved and nothing is deleted.
				if (typeDefinition is null)
				{
					typeDefinition = GetTypeDefinitionInTargetScope(propertyViewModelToDelete, targetScope);
				}
				// First throws if no property with the view model's name exists on the type
				// definition in the target scope. Matching is by member name, not by the model
				// reference, so this works on linked copies of the definition.
				var propertyToDelete = typeDefinition.MemberProperties.First((property) => property.MemberPropertyName == propertyViewModelToDelete.MemberName);
				propertyViewModelToDelete.DeletePropertyAndUpdateViewModel(propertyToDelete);
			}
		}

		private static GTypeDefinition GetTypeDefinitionInTargetScope(TypeDefinitionMemberPropertyViewModel viewModel, ITargetScopeService targetScope)
		{
			var typeDefinition = viewModel.MemberPropertyModel.TypeDefinition;
			// When the target scope differs from the one this definition lives in, the linked
			// definition in that scope is used instead. First throws if no linked definition has
			// that target. A null scope keeps the original definition.
			if (targetScope is not null && typeDefinition.ReferencingEnvoy.Target != targetScope)
			{
				typeDefinition = (GTypeDefinition)typeDefinition.LinkedDefinitions.First((definition) => definition.ReferencingEnvoy.Target == targetScope);
			}
			return typeDefinition;
		}

		#region IDesignerParent members

		/// <summary>
		/// Returns the manner in which reparenting is done in this designer.
		/// </summary>
		public ReparentingStyle ReparentingStyle => ReparentingStyle.Lists;

		/// <summary>
		/// Checks to see whether the designer can add one or more new child view model objects.
		/// </summary>
		/// <param name="infos">The information about the children to add.</param>
		/// <returns>Whether the designer can add one or more new child view model objects.</returns>
		public bool CanAddChildren(IEnumerable<ReparentingInformation> infos) => true;

		/// <summary>
		/// Checks to see whether the designer can remove one or more child view model objects.
		/// </summary>
		/// <param name="infos">The information about the children to remove.</param>
		/// <returns>Whether the designer can remove one or more child view model objects.</returns>
		public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos) => false;

		/// <summary>
		/// Adds a new child view model object to this designer.
		/// </summary>
		/// <param name="infos">The information about the children to add.</param>
		public void AddChildren(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <summary>
		/// Removes a child view model object from this designer.
		/// </summary>
		/// <param name="infos">The information about the children to remove.</param>
		public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <summary>
		/// Update the positions of the children given new positions for them.
		/// </summary>
		/// <param name="infos">The information about the children to update.</param>
		public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <summary>
		/// Update the model with the new positions of the children.
		/// </summary>
		/// <param name="infos">The information about the children to update.</param>
		public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <summary>
		/// Gets an offset to slightly position pasted content at.
		/// </summary>
		public SMPoint PastePositionOffset { get; private set; }

		/// <summary>
		/// Gets the size of the model that is used in calculating an offset on paste operations.
		/// </summary>
		public SMRect ModelBoundingRect
		{
			get
			{
				var verticalSpan = 0.0;
				var firstMemberFunction = MemberFunctionViewModels.FirstOrDefault();
				if (firstMemberFunction != null)
				{
					var memberEditControl = firstMemberFunction.DocumentEditor as TypeDefinitionMemberEditControl;
					if (memberEditControl != null)
					{
						verticalSpan = memberEditControl.MembersTreeView.ActualHeight;
					}
				}

				// The width is fixed at 300. The height is the tree view's current height, or 0
				// when there are no member functions or the editor is a different kind of control.
				return new SMRect(0, 0, 300, verticalSpan);
			}
		}

		#endregion
		
		/// <summary>
		/// Called when a drop occurs on the ClassEditorControl ItemContainer to see if a reparenting dialog is needed.
		/// </summary>
		/// <param name="gtypeDefinition">The dropped on class</param>
		/// <param name="envoys">The list of code file envoys that were dragged by the user.</param>
		/// <param name="editSite">The edit sit </param>
		/// <returns>A task object indicating this code is being done asynchronously.</returns>
		internal static Task HandleDropAsync(GTypeDefinition gtypeDefinition, List<Envoy> envoys, DocumentEditSite editSite)
		{
			var refactorOperation = new ReparentAndRefactorOperation(gtypeDefinition.Scope, envoys, string.Empty);
			return HandleDropAsync(gtypeDefinition, envoys, editSite, refactorOperation);
		}
		
		/// <summary>
		/// Called when a drop occurs on the ClassEditorControl ItemContainer to see if a reparenting dialog is needed.
		/// </summary>
		/// <param name="gtypeDefinition">The dropped on class</param>
		/// <param name="envoys">The list of code file envoys that were dragged by the user.</param>
		/// <param name="editSite">The edit sit </param>
		/// <param name="refactorOperation">Provides context for the reparenting and refactoring.</param>
		/// <returns>A task object indicating this operation is being done asynchronously.</returns>
		internal static Task HandleDropAsync(GTypeDefinition gtypeDefinition, List<Envoy> envoys, DocumentEditSite editSite, ReparentAndRefactorOperation refactorOperation)
		{
			// With an empty drop, no reparent prompt is shown.
			if (!envoys.Any())
			{
				return Task.CompletedTask;
			}

			return ReparentAndRefactorProjectItemHelper.PromptToReparentAndRefactorAsync(gtypeDefinition.Scope, envoys, refactorOperation, editSite);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// This is a <see cref="TypeDefinitionMemberViewModel"/> that represents a user facing
	/// property member of a user defined type (as represented by a
	/// <see cref="TypeDefinitionMemberProperty"/>).
	/// </summary>
	public class TypeDefinitionMemberPropertyViewModel : TypeDefinitionMemberViewModel, IProvideIconData
	{
		/// <summary>
		/// Constructor. Sets up the collection of accessor view models.
		/// </summary>
		/// <param name="element"></param>
		public TypeDefinitionMemberPropertyViewModel(TypeDefinitionMemberProperty element)
			: base(element)
		{
			// The collection is created empty here and filled in OnInitialized.
			this.MemberChildViewModels =
				new ObservableCollection<TypeDefinitionMemberFunctionViewModel>();
		}

		private const string UniqueIdPrefix = "NI.TypeDefinitionMemberPropertyViewModel:";
		
		private bool _isMemberExpanded;

		internal TypeDefinitionMemberProperty MemberPropertyModel
		{
			get { return Element as TypeDefinitionMemberProperty; }
		}

		private IEnumerable<TypeDefinitionMemberFunction> Accessors
		{
			get { return MemberPropertyModel.Accessors; }
		}

		/// <summary>
		/// Gets the view models of the accessor functions of this property
		/// </summary>
		public override ObservableCollection<TypeDefinitionMemberFunctionViewModel> MemberChildViewModels { get; }

		/// <summary>
		/// Gets or sets whether member should be expanded
		/// </summary>
		public override bool IsMemberExpanded
		{
			get { return _isMemberExpanded; }
			set
			{
				if (_isMemberExpanded != value)
				{
					_isMemberExpanded = value;
					this.NotifyPropertyChanged("IsMemberExpanded");
				}
			}
		}

		private NationalInstruments.Core.RenderDataCollection _iconDataSource;
		
		/// <inheritdoc/>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			// The backing field is set directly, so no change notification is raised while the
			// view model is initialized; the member starts expanded.
			_isMemberExpanded = true;
			// The accessor view models are built here rather than in the constructor, after base
			// initialization has finished.
			InitializeMemberFunctionViewModels();
		}

		/// <summary>
		/// Gets the property name of the underlying model, or sets it if the new name is valid
		/// </summary>
		public override string MemberName
		{
			get { return MemberPropertyModel.MemberPropertyName; }
			// An invalid name is dropped without error, so reading MemberName afterwards still
			// returns the model's current name.
			set { SetMemberNameIfValid(value); }
		}

		/// <summary>
		/// Sets the MemberName on the Element in a transaction
		/// </summary>
		/// <param name="name"></param>
		protected override void SetMemberName(string name)
		{
			// The rename runs as a user transaction so it can be undone.
			TransactionManager.TransactUser(
				"Changing user facing property name",
				() => MemberPropertyModel.MemberPropertyName = name);
		}

		/// <summary>
		/// Deletes the property from the underlying model
		/// </summary>
		/// <param name="context"></param>
		public override void Delete(IDeleteContext context)
		{
			DeletePropertyAndUpdateViewModel(MemberPropertyModel);
		}

		/// <summary>
		/// VM notification that something was added to the underlying Model
		/// </summary>
		/// <param name="owner">Parent in the SrcML hierarchy</param>
		/// <param name="newComponent">element added to the hierarchy</param>
		/// <param name="insertedAtIndex">Index at which where element was added</param>
		/// <param name="transactionItem">TransactionItem</param>
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
			TransactionItem transactionItem)
		{
			// The child view model is added before the base notification runs, so base handling
			// already sees the new accessor in MemberChildViewModels.
			AddMemberFunctionViewModelForModel(newComponent);
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
		}

		/// <summary>
		/// VM notification that something was removed from the underlying Model
		/// </summary>
		/// <param name="owner">Parent in the SrcML hierarchy</param>
		/// <param name="oldComponent">element removed from the hierarchy</param>
		/// <param name="transactionItem">TransactionItem</param>
		public override void ComponentRemoved(Element owner, Element oldComponent,
			TransactionItem transactionItem)
		{
			// The child view model is removed before the base notification runs, so base handling
			// no longer sees the accessor in MemberChildViewModels.
			RemoveMemberFunctionViewModelForModel(oldComponent);
			base.ComponentRemoved(owner, oldComponent, transactionItem);
		}

		/// <summary>
		/// VM notification that a property was changed in the underlying Model
		/// </summary>
		/// <param name="modelElement">owner of the property</param>
		/// <param name="propertyName">Changed property</param>
		/// <param name="transactionItem"></param>
		public override void ModelPropertyChanged(Element modelElement, string propertyName,
			TransactionItem transactionItem)
		{
			base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			// The model raises changes under MemberPropertyName, but bindings listen to
			// MemberName, so the model name is forwarded under the view model name.
			if (propertyName == "MemberPropertyName")
			{
				this.NotifyPropertyChanged("MemberName");
			}
		}
		
		internal void DeletePropertyAndUpdateViewModel(TypeDefinitionMemberProperty propertyInstanceToDelete)
		{
			// The check throws only when both the instance and the name differ, so a different
			// instance carrying the same property name is accepted.
			if (MemberPropertyModel != propertyInstanceToDelete && propertyInstanceToDelete.MemberPropertyName != MemberPropertyModel.MemberPropertyName)
				throw new ArgumentException("Deleted property must match this view model instance", nameof(propertyInstanceToDelete));
			
			// The transaction is only begun when none is already open; when one is, tran is null
			// and the caller's transaction commits the change.
			using (var tran = TransactionManager.BeginTransactionIfNecessary("re-parenting accessors and deleting property"))
			{
				propertyInstanceToDelete.ReparentAccessorsAndDelete();
				tran?.Commit();
			}

			// The view models are rebuilt after the transaction has closed, so the child
			// collection reflects the accessors left on the model once the property is gone.
			UpdateMemberFunctionViewModels();
		}

		private void OnPropertyChangedOnAccessor(object sender, PropertyChangedEventArgs e)
		{
			// Any property change on an accessor view model resyncs the whole child collection
			// against the model accessors, keyed on the MemberName property.
			UpdateMemberFunctionViewModelsOnPropertyChanged(e);
		}

		private void InitializeMemberFunctionViewModels()
		{
			TypeDefinitionViewModel.InitializeMemberViewModels(this.MemberChildViewModels,
				this.Accessors,
				m => (TypeDefinitionMemberFunctionViewModel)FindOrCreateChildViewModel(m),
				OnPropertyChangedOnAccessor);
		}

		private void AddMemberFunctionViewModelForModel(Element element)
		{
			TypeDefinitionViewModel.AddViewModelForModel<TypeDefinitionMemberFunctionViewModel, TypeDefinitionMemberFunction>(element,
				this.MemberChildViewModels,
				m => (TypeDefinitionMemberFunctionViewModel)FindOrCreateChildViewModel(m),
				OnPropertyChangedOnAccessor);
		}

		private void RemoveMemberFunctionViewModelForModel(Element element)
		{
			TypeDefinitionViewModel.RemoveViewModelForModel<TypeDefinitionMemberFunctionViewModel, TypeDefinitionMemberFunction>(element, this.MemberChildViewModels, OnPropertyChangedOnAccessor);
		}

		private void UpdateMemberFunctionViewModelsOnPropertyChanged(PropertyChangedEventArgs arguments)
		{
			TypeDefinitionViewModel.UpdateViewModelsOnPropertyChanged(
				this.MemberChildViewModels, this.Accessors,
				m => (TypeDefinitionMemberFunctionViewModel)FindOrCreateChildViewModel(m), "MemberName",
				arguments);
		}

		private void UpdateMemberFunctionViewModels()
		{
			TypeDefinitionViewModel.UpdateViewModels(
				this.MemberChildViewModels, this.Accessors,
				m => (TypeDefinitionMemberFunctionViewModel)FindOrCreateChildViewModel(m));
		}
		
		#region Configuration Panel
		/// <inheritdoc/>
		public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
		{
			ConfigurationHeaderHelpers.AddConfigurationHeaderContent(
				context,
				GTypeMemberPropertyIconCommand,
				MemberPropertyNameCommand,
				MemberPropertyTypeNameCommand);
		}

		/// <summary>
		/// Command for changing the name of the user facing property
		/// </summary>
		public static readonly ICommandEx MemberPropertyNameCommand =
			new ShellSelectionRelayCommand(ExecuteMemberNameChange, CanExecuteMemberPropertyNameChange)
			{
				UniqueId = UniqueIdPrefix + "MemberPropertyNameChangeCommand",
				LabelTitle = Resources.LocalizedStrings.TypeDefinitionMemberProperty_Name,
				UIType = "textBox"
			};

		private static bool CanExecuteMemberPropertyNameChange(
			ICommandParameter parameter,
			IEnumerable<IViewModel> selection,
			NationalInstruments.Composition.ICompositionHost host,
			DocumentEditSite site)
		{
			return CanExecuteMemberNameChange(parameter, selection);
		}

		/// <summary>
		/// Command for displaying the type name of the user facing property
		/// </summary>
		public static readonly ICommandEx MemberPropertyTypeNameCommand =
			new ShellSelectionRelayCommand(
				(ShellSelectionRelayCommand.ExecuteHandler) null,
				CanExecuteMemberPropertyTypeName)
			{
				LabelTitle = Resources.LocalizedStrings.TypeDefinitionMemberProperty_Type,
				UniqueId = UniqueIdPrefix + "PropertyMemberTypeNameCommand"
			};

		private static bool CanExecuteMemberPropertyTypeName(
			ICommandParameter parameter,
			IEnumerable<IViewModel> selection,
			NationalInstruments.Composition.ICompositionHost host,
			DocumentEditSite site)
		{
			return CanExecuteMemberTypeName(
				parameter,
				LocalizedStrings.TypeDefinitionMemberProperty_TypeName);
		}

		/// <summary>
		/// Command for editing the icon displayed to the user about the selected type member
		/// in the Types hierarchy
		/// </summary>
		public static readonly ICommandEx GTypeMemberPropertyIconCommand =
			new ShellSelectionRelayCommand((ShellSelectionRelayCommand.ExecuteHandler) null,
				CanEditIcon)
			{
				UniqueId = UniqueIdPrefix + "GTypMemberPropertyIconCommand"
			};

		private static bool CanEditIcon(
			ICommandParameter parameter,
			IEnumerable<IViewModel> selection,
			NationalInstruments.Composition.ICompositionHost host,
			DocumentEditSite site)
		{
			// The delegate does nothing, so the icon command reports whether the icon can be
			// edited but applies no change.
			return CanEditMemberIcon(parameter,
				selection,
				delegate(TypeDefinitionMemberViewModel viewModel, NineGridData renderData) { });
		}
		#endregion

		#region IProvideIconData

		/// <summary>
		/// Gets the icon DataSource
		/// </summary>
		public NationalInstruments.Core.RenderDataCollection IconDataSource
		{
			get
			{
				// The icon data is created on first read and reused after that.
				if (_iconDataSource == null)
				{
					var renderData = new NineGridData()
					{
						HorizontalAlignment = HorizontalAlignment.Center,
						VerticalAlignment = System.Windows.VerticalAlignment.Center
					};
					_iconDataSource = new RenderDataCollection(renderData.MakeEnumerable());
				}
				return _iconDataSource;
			}
		}

		/// <summary>
		/// Gets the name
		/// </summary>
		public string Name => this.MemberName;
		#endregion
	}
}

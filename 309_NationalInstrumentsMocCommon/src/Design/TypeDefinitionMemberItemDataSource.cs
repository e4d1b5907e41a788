using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;
using System.Linq;
using System.Threading.Tasks;
using SM = NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A <see cref="ContentDataSource"/> that contains member functions and properties that can be overridden.
	/// </summary>
	internal sealed class TypeDefinitionMemberItemDataSource : TypeDefinitionMemberItemDataSourceBase, IDependencyTargetExportChanged, IModelObserver
	{
		/// <summary>
		/// Cells in this column hold the qualified name of the nearest ancestor declaring the
		/// member, or an empty name when no ancestor does.
		/// </summary>
		public readonly ColumnDescriptor OverridesColumnDescriptor = new ColumnDescriptor(new TypeDefinitionMembersTableOverridesColumn());

		internal TypeDefinitionMemberItemDataSource(TypeDefinitionViewModel typeDefinitionViewModel)
			: base(typeDefinitionViewModel)
		{
			// Observing the type definition delivers the component added and removed calls that
			// keep rows in step with the model.
			TypeDefinition.AddObserver(this);
			// Subscribes only to the cache signature property, so ancestor changes arrive through
			// OnExportsChangedAsync. When no cache service exists, nothing is subscribed.
			SM.TypeDefinitionCacheService.GetCacheService(TypeDefinition.ReferencingEnvoy)?.AddObserver(this, EnumerableHelper.ToEnumerable(BasicModelCache.CacheSignaturePropertyName));
		}

		/// <summary>
		/// Enumeration of TypeDefinitionMemberRowContent (@IRowContent)
		/// </summary>
		public new IEnumerable<TypeDefinitionMemberRowContent> UnderlyingRows => base.UnderlyingRows.Cast<TypeDefinitionMemberRowContent>();

		/// <summary>
		/// Overriding this method to take account of the Overrides column sort descriptor. 
		/// We need to do this so that the Overrides column and acccess scope column sort the
		/// same because we can only sort group by one column.
		/// We are changing the sort descriptor to the path column if either of these columns
		/// are sorting the set the secondary column sort to ascending (the path column is
		/// the only one where the default sort order is ascending).
		/// </summary>
		/// <param name="sortDescription">Sort description</param>
		/// <param name="clearSecondarySortDescriptions">Whether or not to clear the secondary sorts</param>
		public override bool SetPrimarySortDescription(SortDescription sortDescription, bool clearSecondarySortDescriptions)
		{
			// Clears existing sorts first so a redirected sort never stacks on an earlier one.
			ClearSortDescriptions();
			if (sortDescription.ColumnDescriptor == OverridesColumnDescriptor || sortDescription.ColumnDescriptor == MemberAccessScopeColumnDescriptor)
			{
				// The overrides and access scope columns are never sorted directly. Both redirect
				// to an ascending path sort with the custom comparer, so they order the rows the
				// same way.
				MarkGroupUnsorted(sortDescription.AssociatedGroup);
				AddSortDescription(new SortDescription(MemberPathColumnDescriptor, ListSortDirection.Ascending));
				((PathColumn)MemberPathColumnDescriptor.Column).Comparer = new PathColumnComparer();
				// Keeps the path sort just added from being cleared by the base call.
				clearSecondarySortDescriptions = false;
			}
			else if (sortDescription.ColumnDescriptor == MemberPathColumnDescriptor)
			{
				((PathColumn)MemberPathColumnDescriptor.Column).Comparer = null;
			}

			// The base call still receives the original description, so the clicked column is the
			// one shown as sorted.
			return base.SetPrimarySortDescription(sortDescription, clearSecondarySortDescriptions);
		}

		/// <summary>
		/// Remove any observers on initialized elements
		/// </summary>
		internal override void Uninitialize()
		{
			// The cache service is looked up only while rooted, because an unrooted definition's
			// referencing envoy may not resolve.
			TypeDefinition.RemoveObserver(this);
			if (TypeDefinition.Rooted)
			{
				SM.TypeDefinitionCacheService.GetCacheService(TypeDefinition.ReferencingEnvoy)?.RemoveObserver(this);
			}
		}

		/// <summary>
		/// Initializes the columns for the source table
		/// </summary>
		protected override void InitializeColumns()
		{
			// This order sets the column order in the table.
			AddColumn(MemberNameTreeColumnDescriptor);
			AddColumn(MemberPathColumnDescriptor);
			AddColumn(OverridesColumnDescriptor);
			AddColumn(MemberAccessScopeColumnDescriptor);
		}

		/// <summary>
		/// Populates the source table
		/// </summary>
		protected override void PopulateSourceTable()
		{
			// Functions are added before properties. Accessor functions are added later, under
			// their property rows.
			foreach (var memberFunctionViewModel in TypeDefinitionViewModel.MemberFunctionViewModels)
			{
				AddMemberFunctionRowContentForViewModel(memberFunctionViewModel);
			}

			foreach (var memberPropertyViewModel in TypeDefinitionViewModel.MemberPropertyViewModels)
			{
				AddMemberPropertyRowContentForViewModel(memberPropertyViewModel);
			}
		}
		#region ITransactionableValueObserver Members
		/// <summary>
		/// Handles the property changed event for the TypeDefinition
		/// </summary>
		/// <param name="modelElement">The element whose properties changed</param>
		/// <param name="propertyName">Name of the property that changed</param>
		/// <param name="transactionItem">The transaction in which the property changed</param>
		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
		}

		/// <summary>
		/// Noitifies class that the MocComponent has changed. Handles when member variables are added.
		/// </summary>
		/// <param name="owner">The owner that will contain the added component</param>
		/// <param name="newComponent">The added component</param>
		/// <param name="insertedAtIndex">The index of the new component.</param>
		/// <param name="transactionItem">The transaction in which the component was added</param>
		/// <see cref="ITransactableElementObserver.ComponentAdded"/>
		public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			// Any other kind of component is ignored.
			if (newComponent is SM.TypeDefinitionMemberFunction)
			{
				AddNewElementAsMemberFunction(newComponent);
			}
			else if (newComponent is SM.TypeDefinitionMemberProperty)
			{
				AddNewElementAsMemberProperty(newComponent);
			}
		}

		/// <summary>
		/// Noitifies class that the MocComponent has changed. Handles when member variables are removed.
		/// </summary>
		/// <param name="owner">The owner that will contain the added component</param>
		/// <param name="oldComponent">The removed component</param>
		/// <param name="transactionItem">The transaction in which the component was removed</param>
		/// <see cref="ITransactableElementObserver.ComponentRemoved"/>
		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			// If this is a member function in a member property accessor group
			if (oldComponent.Owner is SM.TypeDefinitionMemberProperty owningProperty)
			{
				// Get the property row
				var propertyRowContent = UnderlyingRows.FirstOrDefault(row => row.MemberViewModel.Element == owningProperty);
				// This is null when no row matches the property, and then no row counts as
				// under it.
				var owningPropertyRow = propertyRowContent as TypeDefinitionMemberPropertyRowContent;
				// Remove all rows that contain oldComponent and are not children of the property row
				RemoveWhere(row => RowContainsElementAndNotUnderPropertyRow(row, oldComponent, owningPropertyRow));
			}
			else
			{
				// Remove all rows that contain oldComponent
				RemoveWhere(row => ((TypeDefinitionMemberRowContent)row).Member == oldComponent);
			}
		}

		/// <summary>
		/// Checks a row content to see if the row is a member row content for the element and that the row is not a child of the property row.
		/// </summary>
		/// <param name="row">Row to check</param>
		/// <param name="element">Element to check if it has a row content</param>
		/// <param name="propertyRow">Property row to check if the element is a child of</param>
		private static bool RowContainsElementAndNotUnderPropertyRow(IRowContent row, Element element, TypeDefinitionMemberPropertyRowContent propertyRow)
		{
			// This cast assumes every row in this source is member row content.
			var rowContent = (TypeDefinitionMemberRowContent)row;
			// Check if the row content has the same element
			var rowContainsElement = rowContent.Member == element;
			// Check if the row content is a child of the property row
			var rowIsChildOfPropertyRow = propertyRow != null && propertyRow.AccessorRowContents.Contains(rowContent);
			return rowContainsElement && !rowIsChildOfPropertyRow;
		}

		/// <summary>
		/// Notifies class that the MocComponent has been removed completely from the model. This method is
		/// called after the ComponentRemoved method.
		/// </summary>
		/// <param name="modelElement">The element being removed from the model</param>
		/// <returns>bool indictating whether or not element was successfully detached</returns>
		public bool ModelDetached(Element modelElement)
		{
			// This source keeps no per-element state, so detaching always succeeds.
			return true;
		}
		#endregion

		/// <summary>
		/// Add a new member property to the source table.
		/// </summary>
		/// <param name="newComponent">The new component to be added to the table.</param>
		private void AddNewElementAsMemberProperty(Element newComponent)
		{
			var viewModel = TypeDefinitionViewModel.MemberPropertyViewModels
				.FirstOrDefault(viewModel => viewModel.Element == newComponent);
			// The view model may not yet exist for the new element, and then no row is added.
			if (viewModel != null)
			{
				AddMemberPropertyRowContentForViewModel(viewModel);
			}
		}

		/// <summary>
		/// Add a new member function to the source table.
		/// </summary>
		/// <param name="newComponent">The new component to be added to the table.</param>
		private void AddNewElementAsMemberFunction(Element newComponent)
		{
			var viewModel = TypeDefinitionViewModel.MemberFunctionViewModels
				.FirstOrDefault(viewModel => viewModel.Element == newComponent);
			if (viewModel != null)
			{
				AddMemberFunctionRowContentForViewModel(viewModel);
			}
		}

		internal TypeDefinitionMemberFunctionRowContent AddMemberFunctionRowContentForViewModel(TypeDefinitionMemberFunctionViewModel memberFunctionViewModel)
		{
			// A top-level function path holds a single segment, the last part of the function's
			// target name.
			return memberFunctionViewModel.MemberFunction == null ? null : AddMemberFunctionRowContentForViewModel(memberFunctionViewModel, new PathData(memberFunctionViewModel.MemberFunction.Target.Last));
		}

		private void AddMemberPropertyRowContentForViewModel(TypeDefinitionMemberPropertyViewModel memberPropertyViewModel)
		{
			var path = new PathData(memberPropertyViewModel.MemberName);
			var memberPropertyRow = new TypeDefinitionMemberPropertyRowContent(this, memberPropertyViewModel, path);
			// The path column feeds the tree mode, so it must be set before Add for the row to be
			// placed correctly.
			memberPropertyRow.SetValue(MemberPathColumnDescriptor.Column, path);
			memberPropertyRow.SetValue(TreeColumnDescriptor.Column, memberPropertyViewModel.MemberName);
			Add(memberPropertyRow);
			foreach (var memberAccessorViewModel in memberPropertyViewModel.MemberChildViewModels)
			{
				memberPropertyRow.AddMemberAccessorRow(memberAccessorViewModel);
			}
		}

		/// <summary>
		/// Handles the notification that a value changed in a cell in the CustomDataSource
		/// </summary>
		/// <param name="row">Row that the modified cell belongs to</param>
		/// <param name="index">Index of the column for the cell</param>
		/// <param name="column">Column of the cell</param>
		/// <param name="oldValue">Value of the cell before it changed</param>
		/// <param name="newValue">Value hat the cell has changed to</param>
		/// <remarks>TypeDefinitionMemberItemDataSource</remarks>
		/// <see cref="CustomDataSource.NotifyRowColumnValueChanged"/>
		public override void NotifyRowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
		{
			if (column == MemberPathColumnDescriptor.Column)
			{
				// A path edit can change where the row belongs, so the first group is marked
				// unsorted to force a re-sort.
				GroupInfos.First().IsSorted = false;
				((TypeDefinitionMemberRowContent)row).Path = (PathData)newValue;
			}

			// The base notification is sent only after the row's own Path has been updated.
			base.NotifyRowColumnValueChanged(row, index, column, oldValue, newValue);
		}

		internal TypeDefinitionMemberFunctionRowContent AddMemberFunctionRowContentForViewModel(TypeDefinitionMemberFunctionViewModel memberFunctionViewModel, PathData path)
		{
			var memberFunction = memberFunctionViewModel.MemberFunction;
			// When the function is null, no row is added and null is returned, and callers must
			// handle that.
			if (memberFunction != null)
			{
				var memberFunctionRow = new TypeDefinitionMemberFunctionRowContent(this, memberFunctionViewModel, path);
				memberFunctionRow.SetValue(MemberAccessScopeColumnDescriptor.Column, memberFunction.AccessScope.GetLocalizedString());
				memberFunctionRow.SetValue(MemberPathColumnDescriptor.Column, path);
				memberFunctionRow.SetValue(OverridesColumnDescriptor.Column, GetOverriddenClassName(memberFunctionViewModel.MemberName));
				// The tree cell shows only the last segment of the name, while the path column
				// holds the full hierarchy.
				memberFunctionRow.SetValue(TreeColumnDescriptor.Column, memberFunction.Target.Last);
				Add(memberFunctionRow);
				return memberFunctionRow;
			}

			return null;
		}

		private QualifiedName GetOverriddenClassName(string memberName)
		{
			// A member with no ancestor declaration gets QualifiedName.Empty, which leaves the
			// overrides cell blank.
			if (!GetFunctionToOverriddenClassMap().TryGetValue(memberName, out var overriddenClassName))
			{
				return QualifiedName.Empty;
			}
			return overriddenClassName;
		}

		/// <inheritdoc/>
		public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
		{
			// Ignores export changes after the definition is unrooted, since reading the cache
			// could fail then.
			if (TypeDefinition.Rooted)
			{
				if (data.IsForPropertyChange)
				{
					if (data.HasChangedProperty(BasicModelCache.CacheSignaturePropertyName))
					{
						RefreshOverriddenClassNames();
					}
				}
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// Recomputes the whole map once and applies it to every function row. Misses leave the
		/// default QualifiedName.
		/// </summary>
		private void RefreshOverriddenClassNames()
		{
			IEnumerable<TypeDefinitionMemberFunctionRowContent> memberFunctionRows = UnderlyingRows.OfType<TypeDefinitionMemberFunctionRowContent>();
			var functionMap = GetFunctionToOverriddenClassMap();
			foreach (var row in memberFunctionRows)
			{
				functionMap.TryGetValue(row.MemberFunctionViewModel.MemberName, out var overriddenClassName);
				row.SetAndNotifyRowValueChanged(OverridesColumnDescriptor.Column, overriddenClassName);
			}
		}

		/// <summary>
		/// Rebuilt on every call, so it always reflects the current cached data type.
		/// </summary>
		private IReadOnlyDictionary<string, QualifiedName> GetFunctionToOverriddenClassMap()
		{
			Dictionary<string, QualifiedName> functionToOverriddenClassMap = new Dictionary<string, QualifiedName>();
			foreach (var overriddenClass in SM.TypeDefinitionHelpers.GetDataTypeFromCacheOrCreate(TypeDefinition).GetAllAncestorInterfacesAndClasses())
			{
				var functions = overriddenClass.GetFunctionNames();
				var propertyAccessors = overriddenClass.GetProperties()
					.SelectMany(p => new string[] { p.GetPropertyGetterName(), p.GetPropertySetterName() });

				foreach (var memberName in functions.Concat(propertyAccessors))
				{
					// The first ancestor listing a name wins. With ancestors nearest-first, an
					// override deeper in the chain is attributed to the closest type.
					if (!functionToOverriddenClassMap.ContainsKey(memberName))
					{
						functionToOverriddenClassMap[memberName] = overriddenClass.GetTypeDefinitionQualifiedName();
					}
					
				}
			}

			return functionToOverriddenClassMap;
		}
	}
}

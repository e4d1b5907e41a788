/*
 * Represents one member property as a table row that owns the rows of its accessor functions.
 * Accessor rows are created through the member item data source and kept in AccessorRowContents.
 * Their paths are nested under the property path, so a property rename rewrites every tracked
 * accessor path. Model notifications add or drop accessor rows, and edits to the name cell are
 * routed to the property view model.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using SM = NationalInstruments.MocCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
	internal sealed class TypeDefinitionMemberPropertyRowContent : TypeDefinitionMemberRowContent
	{
		public SM.TypeDefinitionMemberProperty MemberProperty => (SM.TypeDefinitionMemberProperty)Member;

		private TypeDefinitionMemberPropertyViewModel MemberPropertyViewModel => (TypeDefinitionMemberPropertyViewModel)MemberViewModel;

		public IList<TypeDefinitionMemberFunctionRowContent> AccessorRowContents { get; set; }

		public TypeDefinitionMemberPropertyRowContent(TypeDefinitionMemberItemDataSourceBase dataSource, TypeDefinitionMemberPropertyViewModel memberPropertyViewModel, PathData path)
			: base(dataSource, memberPropertyViewModel, path)
		{
			AccessorRowContents = new List<TypeDefinitionMemberFunctionRowContent>();
		}

		public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			// Only a rename is handled. The accessor paths are rebuilt last, from this row's Path.
			if (propertyName.Equals("MemberPropertyName"))
			{
				SetAndNotifyRowValueChanged(DataSource.MemberNameTreeColumnDescriptor.Column, MemberProperty.MemberPropertyName);
				SetAndNotifyRowValueChanged(DataSource.MemberPathColumnDescriptor.Column, new PathData(MemberProperty.MemberPropertyName));
				UpdateAccessorPaths();
			}
		}

		private void UpdateAccessorPaths()
		{
			foreach (var accessorRowContent in AccessorRowContents)
			{
				UpdateAccessorPath(accessorRowContent);
			}
		}

		private void UpdateAccessorPath(TypeDefinitionMemberFunctionRowContent accessorRowContent)
		{
			// Joins this row's Path with the accessor's member name, which places the accessor
			// under the property in the tree.
			var path = new PathData(Path, accessorRowContent.MemberFunctionViewModel.MemberName);
			accessorRowContent.SetAndNotifyRowValueChanged(DataSource.MemberPathColumnDescriptor.Column, path);
		}

		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			// A new component gets a row only when one of the property view model's accessor view
			// models holds it as its function; any other component is ignored.
			var viewModel = MemberPropertyViewModel.MemberChildViewModels
				.FirstOrDefault(viewModel => viewModel.MemberFunction == newComponent);
			if (viewModel != null)
			{
				AddMemberAccessorRow(viewModel);
			}
		}

		public void AddMemberAccessorRow(TypeDefinitionMemberFunctionViewModel memberFunctionViewModel)
		{
			// A view model whose function is null gets no row.
			if (memberFunctionViewModel.MemberFunction == null)
			{
				return;
			}
			// The first path nests the accessor's last target name under the property name.
			// UpdateAccessorPath then replaces it with a path built from this row's Path and the
			// view model's member name.
			var memberPropertyPath = new PathData(MemberProperty.MemberPropertyName);
			// The row is added to the source before it is tracked here.
			var accessorRowContent = ((TypeDefinitionMemberItemDataSource)DataSource).AddMemberFunctionRowContentForViewModel(memberFunctionViewModel, new PathData(memberPropertyPath, memberFunctionViewModel.MemberFunction.Target.Last));
			UpdateAccessorPath(accessorRowContent);
			AccessorRowContents.Add(accessorRowContent);
		}

		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			// Dropping the accessor from the tracking list as well means later renames no longer
			// touch its row.
			DeleteRowContent(oldComponent);
			AccessorRowContents.RemoveWhere(x => x.MemberFunction == oldComponent);
		}

		public override bool IsEditable(IDataColumn column)
		{
			// A property row never lets its access scope cell be edited; every other column
			// follows the base rule.
			if (column == DataSource.MemberAccessScopeColumnDescriptor.Column)
			{
				return false;
			}

			return base.IsEditable(column);
		}

		/// <summary>
		/// Handles any updates to the model when setting the values in the cell
		/// </summary>
		/// <param name="column">The column that the cell belongs to</param>
		/// <param name="newValue">The new value for the cell</param>
		protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
		{
			// Only the name tree column is handled. A changed name is pushed to the view model,
			// while an unchanged name is only stored as the cell value.
			if (DataSource.MemberNameTreeColumnDescriptor.Column == column)
			{
				var newName = (string)newValue;
				if (MemberProperty.MemberPropertyName != newName)
				{
					MemberPropertyViewModel.MemberName = (string)newValue;
				}
				else
				{
					TypeDefinitionMemberRowContentBaseValues[column] = newName;
				}
			}
		}
	}
}

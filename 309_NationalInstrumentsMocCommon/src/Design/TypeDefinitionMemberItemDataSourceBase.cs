using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Xml.Linq;
using SM = NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A ContentDataSource that contains member functions and properties that are a part of this component.
	/// </summary>
	internal abstract class TypeDefinitionMemberItemDataSourceBase : ContentDataSource
	{
		public TypeDefinitionViewModel TypeDefinitionViewModel { get; }
		public SM.GTypeDefinition TypeDefinition => TypeDefinitionViewModel.TypeDefinition;
		/// <summary>
		/// This is a live column, so name edits show up while the row is being edited.
		/// </summary>
		public readonly TreeColumnDescriptor MemberNameTreeColumnDescriptor = TreeColumnDescriptor.CreateNewDescriptor(
			new TreeColumn(XName.Get("TreeColumn"), LocalizedStrings.TypeDefinitionMemberEditor_MemberName, false) { LiveDataColumn = true });
		public readonly PathColumnDescriptor MemberPathColumnDescriptor = new PathColumnDescriptor(new TypeDefinitionMemberPathColumn());
		public readonly ColumnDescriptor MemberAccessScopeColumnDescriptor = new ColumnDescriptor(new TypeDefinitionMemberListAccessScopeColumn());

		internal TypeDefinitionMemberItemDataSourceBase(TypeDefinitionViewModel typeDefinitionViewModel)
		{
			TypeDefinitionViewModel = typeDefinitionViewModel;
			// The all-items group must exist before Initialize, because sorting and population act
			// on it.
			CreateAllItemsGroupDescription();
			Initialize();
		}

		/// <summary>
		/// Initializes the member item data source.
		/// </summary>
		private void Initialize()
		{
			// Add columns
			InitializeColumns();

			// Mode
			SetToTreebleMode();

			// Create row content
			PopulateSourceTable();
		}

		/// <summary>
		/// Initialize the columns for the source table.
		/// </summary>
		protected abstract void InitializeColumns();

		/// <summary>
		/// Populate the source table.
		/// </summary>
		protected abstract void PopulateSourceTable();

		/// <summary>
		/// Remove any observers on initialized elements.
		/// </summary>
		internal virtual void Uninitialize()
		{
		}

		/// <summary>
		/// Changes the mode of the source table.
		/// </summary>
		protected virtual void SetToTreebleMode()
		{
			// Tree structure comes from the path column, so a row's parent is given by its path
			// prefix.
			SetToTreebleMode(MemberPathColumnDescriptor);
		}
	}
}

/*
 * Group view model for the ancestor members table. It finds where the data source's member name,
 * path and access scope columns sit among the visible columns. It casts the generic DataSource to
 * the ancestor item data source, so it must be built with that type.
 */
using NationalInstruments.Common;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System;
using System.ComponentModel;
using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;
namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionAncestorMemberTableGroupViewModel : TypeDefinitionMemberTableGroupViewModelBase
    {
        public TypeDefinitionAncestorMemberTableGroupViewModel(SctViewModel sctViewModel, GroupDescription groupDescription, IDataSource<IRowContent> dataSource, Func<IRowContent, SctRowViewModel<IRowContent>> rowViewModelGenerator) : base(sctViewModel, groupDescription, dataSource, rowViewModelGenerator) { }
        /// <summary>
        /// The cast throws InvalidCastException if the group holds any other data source type.
        /// </summary>
        private TypeDefinitionAncestorMemberItemDataSource TableDataSource { get { return (TypeDefinitionAncestorMemberItemDataSource)DataSource; } }
        /// <summary>
        /// This index is fixed at 0, so it does not follow column visibility or reordering.
        /// </summary>
        public int OverrideColumnIndex { get { return 0; } }
        /// <summary>
        /// Each read searches the visible columns again, and IndexOf yields -1 when the column is
        /// hidden.
        /// </summary>
        public override int MemberNameTreeColumnIndex { get { return VisibleColumns.IndexOf(TableDataSource.MemberNameTreeColumnDescriptor); } }
        public override int MemberPathColumnIndex { get { return VisibleColumns.IndexOf(TableDataSource.MemberPathColumnDescriptor); } }
        public override int MemberAccessScopeColumnIndex { get { return VisibleColumns.IndexOf(TableDataSource.MemberAccessScopeColumnDescriptor); } }
    }
}

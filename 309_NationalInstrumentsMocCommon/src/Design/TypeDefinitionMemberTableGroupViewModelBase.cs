/*
 * Abstract group view model for member tables. It adds three column index properties that each
 * derived group must supply, so table code can find the member name, member path and access scope
 * columns without depending on a concrete layout. The constructor forwards all of its arguments
 * unchanged to SctGroupViewModel.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Base class for the type definition member table group view models
    /// </summary>
    internal abstract class TypeDefinitionMemberTableGroupViewModelBase : SctGroupViewModel<IRowContent>
    {
        public abstract int MemberNameTreeColumnIndex { get; }
        public abstract int MemberPathColumnIndex { get; }
        public abstract int MemberAccessScopeColumnIndex { get; }

        public TypeDefinitionMemberTableGroupViewModelBase(SctViewModel sctViewModel, GroupDescription groupDescription, IDataSource<IRowContent> dataSource,
            Func<IRowContent, SctRowViewModel<IRowContent>> rowViewModelGenerator) : base(sctViewModel, groupDescription, dataSource, rowViewModelGenerator)
        {
        }
    }
}

/*
 * Fixes the column layout of the member table group: the member name column (in tree mode) and the
 * member path column are both column 1, the access scope column is column 3, and the grab handle
 * is column 0.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionMemberTableGroupViewModel : TypeDefinitionMemberTableGroupViewModelBase
    {
        public const int GrabHandleColumnIndex = 0;

        public TypeDefinitionMemberTableGroupViewModel(SctViewModel sctViewModel, GroupDescription groupDescription, IDataSource<IRowContent> dataSource,
            Func<IRowContent, SctRowViewModel<IRowContent>> rowViewModelGenerator)
            : base(sctViewModel, groupDescription, dataSource, rowViewModelGenerator)
        {
        }

        /// <summary>
        /// Equals MemberPathColumnIndex, so the focused column does not change between tree and
        /// flat mode.
        /// </summary>
        public override int MemberNameTreeColumnIndex => 1;

        public override int MemberPathColumnIndex => 1;

        public override int MemberAccessScopeColumnIndex => 3;
    }
}

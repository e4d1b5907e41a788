using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;


namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Compares MemberItems sorted by the Access Scope.
    /// </summary>
    internal sealed class TypeDefinitionMemberAccessScopeComparer : IComparer<object>
    {
        /// <summary>
        /// Items sort by the position of their localized scope name in this list: Public first,
        /// Internal last.
        /// </summary>
        private readonly List<string> _accessScopeSortOrder = new List<string>()
        {
            NIAccessScope.Public.GetLocalizedString(),
            NIAccessScope.Private.GetLocalizedString(),
            NIAccessScope.Protected.GetLocalizedString(),
            NIAccessScope.Community.GetLocalizedString(),
            NIAccessScope.Internal.GetLocalizedString(),
        };

        /// <inheritdoc/>
        public int Compare(object x, object y)
        {
            // Null sorts before any non-null item.
            if (x == y)
                return 0;

            if (x == null)
                return -1;

            if (y == null)
                return 1;

            // IndexOf returns -1 for text not in the list, so unknown scopes sort before Public.
            // Example: Private (1) minus Public (0) gives 1, so Public comes first.
            return _accessScopeSortOrder.IndexOf(x.ToString()) -
                _accessScopeSortOrder.IndexOf(y.ToString());
        }
    }
}

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Property node type behavior for when you don't have any of your udrs to work with.
    /// Typically you will end up in this scenario if you do not have LabVIEW Wrapper for C#
    /// installed, but .NET Open Source Property Node DFIR nodes & VIs are present in the project.
    /// </summary>
    internal sealed class MissingUdrPropertyNodeTypeBehavior : IPropertyNodeTypeBehavior, IPropertyNodeTypeHelper
    {
        /// <summary>
        /// This behavior has no state, so a single shared instance serves every caller.
        /// </summary>
        public static readonly IPropertyNodeTypeBehavior Singleton = new MissingUdrPropertyNodeTypeBehavior();

        private MissingUdrPropertyNodeTypeBehavior()
        {
        }

        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            return DefaultEmptyPropertyNodeFilter.Singleton;
        }

        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // A filter is always returned even with no UDR classes present, so callers need no
            // empty check.
            return DefaultEmptyPropertyNodeFilter.Singleton.ToEnumerable();
        }

        public bool HandlesType(ValriTor type)
        {
            return false;
        }

        public NIFieldAccessPolicies GetPreferredTerminalDirection(PropertyItem propertyItem, ValriTor instanceDataType)
        {
            // The UDR property's access is unknown here, so both terminal directions are allowed.
            return NIFieldAccessPolicies.ReadWrite;
        }
    }
}

using System;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Common;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// Helper class to get property nodes available for dot net refnum type.
    /// </summary>
    /// <remarks>This is a singleton, accessible through the <see cref="Instance"/> property.</remarks>
    public sealed class DotNetPropertyNodeTypeHelper : IPropertyNodeTypeHelper
    {
        private DotNetPropertyNodeTypeHelper()
        {
        }

        /// <summary>
        /// Gets the instance member of the singleton.
        /// </summary>
        public static DotNetPropertyNodeTypeHelper Instance
        {
            get { return _lazy.Value; }
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            return DotNetPropertyNodeFilter.Instance;
        }

        /// <inheritdoc />
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // Yields the same single filter, whatever the type or allFilters value.
            yield return DotNetPropertyNodeFilter.Instance;
        }

        /// <inheritdoc />
        public bool HandlesType(ValriTor type)
        {
            // A .NET refnum that is also a control reference is not handled by this helper.
            return DotNetValriTorHelper.IsDotNetRefnum(type) && !type.IsControlReference();
        }

        /// <summary>
        /// Lazy defaults to thread-safe initialization, so concurrent first reads of Instance still
        /// create only one helper.
        /// </summary>
        private static readonly Lazy<DotNetPropertyNodeTypeHelper> _lazy = new Lazy<DotNetPropertyNodeTypeHelper>(() =>
        {
            return new DotNetPropertyNodeTypeHelper();
        });
    }
}

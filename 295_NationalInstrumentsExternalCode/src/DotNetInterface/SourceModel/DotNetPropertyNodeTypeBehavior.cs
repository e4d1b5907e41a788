using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    /// <summary>
    /// This type behavior provides the behavior for .NET Pointer types.
    /// </summary>
    public sealed class DotNetPropertyNodeTypeBehavior : IPropertyNodeTypeBehavior, IPropertyNodeTypeHelper
    {
        /// <summary>
        /// The lazily initialized and thread-safe type behavior instance.
        /// </summary>
        private static readonly Lazy<DotNetPropertyNodeTypeBehavior> _lazy =
            new Lazy<DotNetPropertyNodeTypeBehavior>(() => new DotNetPropertyNodeTypeBehavior());

        /// <summary>
        /// Singleton; use Instance.
        /// </summary>
        private DotNetPropertyNodeTypeBehavior()
        {
        }

        /// <summary>
        /// Gets the instance of the behavior for .NET Pointer type.
        /// </summary>
        public static DotNetPropertyNodeTypeBehavior Instance
        {
            [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes",
                Justification = "Singleton.")]
            get { return _lazy.Value; }
        }

        /// <inheritdoc/>
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            // Every .NET type gets the same filter, whatever the type argument.
            return DotNetPropertyNodeFilter.Instance;
        }

        /// <inheritdoc/>
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // Exactly one filter is yielded, whether or not allFilters is set.
            yield return DotNetPropertyNodeFilter.Instance;
        }

        /// <inheritdoc/>
        public bool HandlesType(ValriTor type)
        {
            // Control references are excluded even though they are .NET references, so this
            // behavior does not claim them.
            return type.IsDotNetReference() && !type.IsControlReference();
        }

        /// <inheritdoc/>
        public NIFieldAccessPolicies GetPreferredTerminalDirection(PropertyItem propertyItem, ValriTor instanceDataType)
        {
            // Every property terminal is preferred read-write, whatever the item or data type.
            return NIFieldAccessPolicies.ReadWrite;
        }
    }
}

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>Extension methods for <see cref="IPropertyNodeFilter"/></summary>
    public static class PropertyNodeFilterExtensions
    {
        /// <summary>Whether or not the editor can specify the specific items to show in the property node</summary>
        public static bool CanSpecifySubItemsOnDiagram(this IPropertyNodeFilter filter)
        {
            // A filter counts as specifying sub-items only when it has a sub-item kind that offers
            // at least one terminal type; a null kind short-circuits before TerminalTypes is read.
            return filter.SubItemKind != null && filter.SubItemKind.TerminalTypes.Any();
        }
    }

    /// <summary>Base class for implementing property node filters for queueing providers, notifiers, and rendezvous nodes</summary>
    public abstract class PropertyNodeFilter : IPropertyNodeFilter
    {
        /// <summary>Base constructor initializing Identifier</summary>
        protected PropertyNodeFilter(string identifier)
        {
            // The identifier may be empty, since the default filter passes an empty string, but it
            // may not be null.
            Verifier.VerifyArgumentIsNotNull(identifier, "identifier");
            Identifier = identifier;
        }

        /// <inheritdoc/>
        public string Identifier { get; private set; }

        /// <inheritdoc/>
        public virtual PropertyItemOptions Options { get { return PropertyItemOptions.None; } }

        /// <inheritdoc/>
        public virtual IEnumerable<string> KnownSubItems { get { return null; } }

        /// <inheritdoc/>
        public virtual IPropertyNodeSubItemKind SubItemKind { get { return null; } }

        /// <inheritdoc/>
        public string DefaultSubItemString { get { return null; } }

        /// <inheritdoc/>
        public abstract void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties);
    }

    /// <summary>A trivial implementation of <see cref="PropertyNodeFilter"/></summary>
    public sealed class DefaultPropertyNodeFilter : PropertyNodeFilter
    {
        /// <summary>
        /// An empty identifier marks the filter that applies no filtering at all.
        /// </summary>
        public DefaultPropertyNodeFilter() :
            base(String.Empty)
        {
        }

        /// <inheritdoc/>
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            // do nothing
        }
    }

    /// <summary>Factory for building property node filters</summary>
    [Obsolete($"2020-07-06: {nameof(DefaultPropertyNodeTypeHelperProvider)} is obsolete. Use {nameof(DefaultPropertyNodeTypeBehaviorProvider)} instead.")]
    public sealed class DefaultPropertyNodeTypeHelperProvider : IPropertyNodeTypeHelperProvider
    {
        /// <summary>
        /// The constructor is private, so this shared instance is the only one.
        /// </summary>
        public static readonly IPropertyNodeTypeHelperProvider Singleton = new DefaultPropertyNodeTypeHelperProvider();

        private DefaultPropertyNodeTypeHelperProvider()
        {
        }

        /// <inheritdoc />
        public IPropertyNodeTypeHelper GetTypeHelper(ValriTor type)
        {
            // Every type gets the same helper, whatever type is passed in.
            return DefaultPropertyNodeTypeHelper.Singleton;
        }
    }

    /// <summary>Factory for building filters for specially-behaved property nodes that defines default filtering information</summary>
    [Obsolete($"2020-07-06: {nameof(DefaultPropertyNodeTypeHelper)} is obsolete. Use {nameof(DefaultPropertyNodeTypeBehavior)} instead.")]
    public sealed class DefaultPropertyNodeTypeHelper : IPropertyNodeTypeHelper
    {
        public static readonly DefaultPropertyNodeTypeHelper Singleton = new DefaultPropertyNodeTypeHelper();

        /// <summary>
        /// This holds a single filter, so GetDefaultFilter can always take the first element.
        /// </summary>
        private static readonly IEnumerable<IPropertyNodeFilter> _defaultFilter = new IPropertyNodeFilter[] { new DefaultPropertyNodeFilter() };

        private DefaultPropertyNodeTypeHelper()
        { }

        /// <inheritdoc/>
        public bool HandlesType(ValriTor type)
        {
            // This helper claims every type, so it suits only as a last fallback.
            return true;
        }

        /// <inheritdoc/>
        public IEnumerable<IPropertyNodeFilter> GetFilters(ValriTor type, bool allFilters)
        {
            // The same one-element list is returned whether or not all filters are asked for.
            return _defaultFilter;
        }

        /// <inheritdoc/>
        public IPropertyNodeFilter GetDefaultFilter(ValriTor type)
        {
            return _defaultFilter.First();
        }
    }
}

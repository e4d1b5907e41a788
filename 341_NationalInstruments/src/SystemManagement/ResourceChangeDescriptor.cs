using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Descriptor object representing how a resource is changing and what the desired end-state is.
    /// Create one using the <see cref="M:NationalInstruments.SystemManagement.ResourceChangeDescriptor.CreateBuilder" /> factory method.
    /// </summary>
    public sealed class ResourceChangeDescriptor
    {
        private ResourceChangeDescriptor _parent;

        private readonly List<ResourceChangeDescriptor> _children = new List<ResourceChangeDescriptor>();

        /// <summary>
        /// Gets the deployment mode for the resource.
        /// </summary>
        public ResourceChangeMode Mode { get; }

        /// <summary>
        /// Gets the catalog name of the content.
        /// </summary>
        public XName CatalogName { get; }

        /// <summary>
        /// Gets the content to deploy, or null if no content is being deployed to the resource.
        /// </summary>
        public ISystemModelContent Content { get; }

        /// <summary>
        /// Gets the resource being deployed, or null if no resource is being deployed.
        /// </summary>
        public IDiscoveryResource Resource { get; }

        /// <summary>
        /// Gets a list of dynamic property symbols that differ between the resource and the deployment
        /// target. Only valid when applicable, such as when the deployment mode is <see cref="F:NationalInstruments.SystemManagement.ResourceChangeMode.Modify" />.
        /// </summary>
        public IReadOnlyList<DynamicPropertySymbolValueDifference> SymbolChanges { get; }

        /// <summary>
        /// Gets whether or not the change or any of its children require observation of a discovery catalog. This value is set during the <see cref="M:NationalInstruments.SystemManagement.ResourceChangeDescriptorBuilder.Build" /> call.
        /// </summary>
        public bool ObserveDiscoveryCatalog { get; }

        /// <summary>
        /// Gets a list of child <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" /> objects where each
        /// descriptor is responsible for deploying to an existing resource a sub-tree of
        /// the content this descriptor is deploying.
        /// </summary>
        public IReadOnlyList<ResourceChangeDescriptor> Children => _children;

        /// <summary>
        /// Gets a parent <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" />
        /// that describes the deployment for a sub-content tree.
        /// </summary>
        public ResourceChangeDescriptor Parent
        {
            // Parent can be set once; setting it also appends this descriptor to the parent's
            // children, so the tree stays consistent in both directions.
            get
            {
                return _parent;
            }
            private set
            {
                // Assigning the same parent again is a no-op, so Build may link the same pair from
                // both the child side and the parent side without error.
                if (_parent != value)
                {
                    if (_parent != null)
                    {
                        throw new ArgumentException("The descriptor's parent was already set to a different one.");
                    }

                    // Assigning null while no parent is set leaves the descriptor as a root.
                    if (value != null)
                    {
                        _parent = value;
                        _parent._children.Add(this);
                    }
                }
            }
        }

        private ResourceChangeDescriptor(ResourceChangeMode mode, XName catalogName, ISystemModelContent content, IDiscoveryResource resource, IEnumerable<DynamicPropertySymbolValueDifference> symbolChanges, bool observeDiscoveryCatalog)
        {
            Mode = mode;
            CatalogName = catalogName;
            Content = content;
            Resource = resource;
            // Copies the builder's list so later use of the builder cannot change this descriptor.
            SymbolChanges = symbolChanges.ToList();
            ObserveDiscoveryCatalog = observeDiscoveryCatalog;
        }

        /// <summary>
        /// Provides a helper method to fetch the value of a particular symbol for the target.
        /// This method looks at the value of the symbol inside the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.SymbolChanges" /> property. If there is no
        /// difference, then <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Content" />'s symbol value is used.
        /// </summary>
        public bool TryGetTargetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            // Only the first difference for a symbol counts if the builder added duplicates.
            var dynamicPropertySymbolValueDifference = SymbolChanges.FirstOrDefault((DynamicPropertySymbolValueDifference x) => x.Symbol == symbol);
            // Without a recorded difference, the content's current value is the target; with no
            // content either, the result is false.
            if (dynamicPropertySymbolValueDifference == null && Content != null)
            {
                return Content.TryGetValue(symbol, out value);
            }

            object targetValue;
            // A recorded difference whose target value is null or of another type gives false, not
            // the content's value.
            if ((targetValue = dynamicPropertySymbolValueDifference?.TargetValue) is T val)
            {
                value = val;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Creates a new builder that can be used to construct the hierarchy of resource changes.
        /// </summary>
        /// <returns>A new <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptorBuilder" /> instance.</returns>
        public static ResourceChangeDescriptorBuilder CreateBuilder()
        {
            return new Builder();
        }

        private sealed class Builder : ResourceChangeDescriptorBuilder
        {
            private ResourceChangeMode _mode;

            private XName _catalogName;

            private ISystemModelContent _content;

            private IDiscoveryResource _resource;

            private ResourceChangeDescriptorBuilder _parentBuilder;

            private ResourceChangeDescriptor _builtDescriptor;

            private readonly IList<DynamicPropertySymbolValueDifference> _symbolChanges = new List<DynamicPropertySymbolValueDifference>();

            private readonly IList<ResourceChangeDescriptorBuilder> _childBuilders = new List<ResourceChangeDescriptorBuilder>();

            private bool _observeDiscoveryCatalog = true;

            /// <summary>
            /// Builds once and caches; later calls return the same descriptor, and every With
            /// method then throws.
            /// </summary>
            public override ResourceChangeDescriptor Build()
            {
                if (_builtDescriptor == null)
                {
                    // Modes not listed here are built with no content or resource check.
                    if (_mode == ResourceChangeMode.Modify || _mode == ResourceChangeMode.Export)
                    {
                        if (_content == null)
                        {
                            throw new InvalidOperationException("For the change modes Modify/Export, you must specify at least the content.");
                        }
                    }
                    else if (_mode == ResourceChangeMode.Remove && _content == null && _resource == null)
                    {
                        throw new InvalidOperationException("For the change mode Remove, you must specify at least either the content or resource.");
                    }

                    _builtDescriptor = new ResourceChangeDescriptor(_mode, _catalogName, _content, _resource, _symbolChanges, _observeDiscoveryCatalog);
                    if (_parentBuilder != null)
                    {
                        // Building the parent first means the parent's own Build already links
                        // this descriptor if it also lists it as a child; Parent's same-value
                        // check makes the second link a no-op.
                        _builtDescriptor.Parent = _parentBuilder.Build();
                    }

                    // Each child's Build may reach back to this builder through WithParent; since
                    // _builtDescriptor is already set, it returns the cached descriptor instead of
                    // recursing forever.
                    foreach (var child in _childBuilders.Select(x => x.Build()))
                    {
                        child.Parent = _builtDescriptor;
                    }
                }

                return _builtDescriptor;
            }

            public override ResourceChangeDescriptorBuilder WithMode(ResourceChangeMode mode)
            {
                ThrowIfBuilt();
                _mode = mode;
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithCatalogInfo(XName catalogName, ICatalog catalog)
            {
                ThrowIfBuilt();
                _catalogName = catalogName;
                if (catalogName != null && catalog != null)
                {
                    // Throws InvalidCastException if the item is not an ITree, and
                    // InvalidOperationException from First if the tree has no roots.
                    var tree = (ITree)catalog.GetItem(catalogName);
                    // Overwrites any content set earlier; a missing item clears it to null.
                    _content = tree?.Roots.First();
                }

                return this;
            }

            public override ResourceChangeDescriptorBuilder WithContent(ISystemModelContent content)
            {
                ThrowIfBuilt();
                Verifier.VerifyArgumentIsNotNull(content, "content");
                _content = content;
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithResource(IDiscoveryResource resource)
            {
                ThrowIfBuilt();
                Verifier.VerifyArgumentIsNotNull(resource, "resource");
                // Resource is accepted only under Modify or Remove, so WithMode must be called
                // before this.
                if (_mode != ResourceChangeMode.Modify && _mode != ResourceChangeMode.Remove)
                {
                    throw new InvalidOperationException("The mode must be specified before adding a resource.");
                }

                _resource = resource;
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithContentAndCatalogName(ISystemModelContent content, XName catalogName)
            {
                ThrowIfBuilt();
                // Unlike WithContent, null content is accepted here.
                _catalogName = catalogName;
                _content = content;
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithParent(ResourceChangeDescriptorBuilder parent)
            {
                ThrowIfBuilt();
                _parentBuilder = parent;
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithSymbolValueChange(DynamicPropertySymbolValueDifference symbolChange)
            {
                ThrowIfBuilt();
                _symbolChanges.Add(symbolChange);
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithSymbolValueChange(DynamicPropertySymbol symbol, object sourceValue, object targetValue)
            {
                ThrowIfBuilt();
                _symbolChanges.Add(new DynamicPropertySymbolValueDifference(symbol, sourceValue, targetValue));
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithSymbolValueChange<T>(DynamicPropertySymbol<T> symbol, T targetValue)
            {
                ThrowIfBuilt();
                // The source value is read from content, so content must be set before this
                // overload is used.
                if (_content == null)
                {
                    throw new InvalidOperationException("The content must be specified before adding a symbol value change.");
                }

                // When content lacks the symbol, default(T) becomes the recorded source value.
                _content.TryGetValue(symbol, out T sourceValue);
                _symbolChanges.Add(new DynamicPropertySymbolValueDifference(symbol, sourceValue, targetValue));
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithChild(ResourceChangeDescriptorBuilder child)
            {
                ThrowIfBuilt();
                _childBuilders.Add(child);
                return this;
            }

            public override ResourceChangeDescriptorBuilder WithoutDiscoveryCatalogObservation()
            {
                ThrowIfBuilt();
                _observeDiscoveryCatalog = false;
                return this;
            }

            private void ThrowIfBuilt()
            {
                if (_builtDescriptor != null)
                {
                    throw new InvalidOperationException("You cannot modify ResourceChangeDescriptor.Builder once you have called the Build method.");
                }
            }
        }
    }

    /// <summary>
    /// A builder that constructs <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" /> objects.
    /// To create new instances, use the <see cref="M:NationalInstruments.SystemManagement.ResourceChangeDescriptor.CreateBuilder" /> factory method.
    /// </summary>
    public abstract class ResourceChangeDescriptorBuilder
    {
        /// <summary>
        /// Constructs a new <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" /> from this builder's configuration.
        /// Subsequent calls to the builder cannot mutate the built object or any future resulting builds.
        /// </summary>
        /// <returns>A new <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" /> instance.</returns>
        public abstract ResourceChangeDescriptor Build();

        /// <summary>
        /// Sets the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Mode" /> property.
        /// </summary>
        /// <param name="mode">The mode to set.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithMode(ResourceChangeMode mode);

        /// <summary>
        /// Sets the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.CatalogName" />, and fetches the first tree in <paramref name="catalog" /> with that same catalog
        /// name and sets <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Content" /> to the root of that tree.
        /// </summary>
        /// <param name="catalogName">The catalog name.</param>
        /// <param name="catalog">The catalog.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithCatalogInfo(XName catalogName, ICatalog catalog);

        /// <summary>
        /// Sets the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Content" />.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithContent(ISystemModelContent content);

        /// <summary>
        /// Sets the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Content" /> and <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.CatalogName" />.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="catalogName">The catalog name.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithContentAndCatalogName(ISystemModelContent content, XName catalogName);

        /// <summary>
        /// Sets the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Resource" />.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithResource(IDiscoveryResource resource);

        /// <summary>
        /// Adds a new symbol change to the resource change descriptor.
        /// </summary>
        /// <param name="symbolChange">The symbol change.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithSymbolValueChange(DynamicPropertySymbolValueDifference symbolChange);

        /// <summary>
        /// Adds a new symbol change to the resource change descriptor.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="sourceValue">The source value.</param>
        /// <param name="targetValue">The target value.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithSymbolValueChange(DynamicPropertySymbol symbol, object sourceValue, object targetValue);

        /// <summary>
        /// Adds a new symbol change to the resource change descriptor.
        /// The source value will be populated by calling GetValue on the content.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="targetValue">The target value.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithSymbolValueChange<T>(DynamicPropertySymbol<T> symbol, T targetValue);

        /// <summary>
        /// Sets the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Parent" />. You should build the parent prior to calling this. You
        /// do not need to, and should not, call <see cref="M:NationalInstruments.SystemManagement.ResourceChangeDescriptorBuilder.WithChild(NationalInstruments.SystemManagement.ResourceChangeDescriptorBuilder)" /> on the parent with the child.
        /// </summary>
        /// <param name="parent">A new parent <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" />.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithParent(ResourceChangeDescriptorBuilder parent);

        /// <summary>
        /// Adds a child to the <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.Children" /> list.
        /// </summary>
        /// <param name="child">a new child <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" />.</param>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithChild(ResourceChangeDescriptorBuilder child);

        /// <summary>
        /// Sets <see cref="P:NationalInstruments.SystemManagement.ResourceChangeDescriptor.ObserveDiscoveryCatalog" /> to false, removing the change descriptor and all children from requiring a discovery catalog
        /// to execute the deployment.
        /// </summary>
        /// <returns>This builder.</returns>
        public abstract ResourceChangeDescriptorBuilder WithoutDiscoveryCatalogObservation();
    }

    /// <summary>
    /// Mirrors the content tree as a tree of builders under one root builder, creating at most one
    /// builder per content.
    /// </summary>
    internal sealed class ResourceChangeDescriptorHierarchyBuilder
    {
        private readonly ResourceChangeDescriptorBuilder _rootBuilder = ResourceChangeDescriptor.CreateBuilder();

        private readonly Dictionary<ISystemModelContent, ResourceChangeDescriptorBuilder> _builderMap = new Dictionary<ISystemModelContent, ResourceChangeDescriptorBuilder>();

        /// <summary>
        /// Gets a builder for the content passed in. If <paramref name="content" /> does not have
        /// a builder, one will be created.
        /// </summary>
        /// <returns>A <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptorBuilder" /> where the content is set to <paramref name="content" />.</returns>
        public ResourceChangeDescriptorBuilder GetOrAddBuilderWithContent(ISystemModelContent content)
        {
            // Ancestors get builders too, recursively via content.Parent, so every content's
            // builder hangs beneath its parent's builder.
            if (!_builderMap.TryGetValue(content, out var value))
            {
                var catalogItemName = CatalogItemUtilities.GetCatalogItemName(content);
                value = ResourceChangeDescriptor.CreateBuilder().WithContentAndCatalogName(content, catalogItemName);
                // Contents with no parent attach to the root builder, which has neither content
                // nor mode set.
                ResourceChangeDescriptorBuilder resourceChangeDescriptorBuilder = ((content.Parent != null) ? GetOrAddBuilderWithContent(content.Parent) : _rootBuilder);
                resourceChangeDescriptorBuilder.WithChild(value);
                // Stored after the parent chain is built, which does not revisit this content, so
                // no duplicate is added.
                _builderMap[content] = value;
            }

            return value;
        }

        /// <summary>
        /// Adds a new builder to the hierarchy of builders. It is parented
        /// by a builder with <paramref name="parent" /> or further up the tree.
        /// </summary>
        /// <returns>A child <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptorBuilder" /> with no content or owning catalog item.</returns>
        public ResourceChangeDescriptorBuilder AddBuilderWithParent(ISystemModelContent parent)
        {
            // Not recorded in the map, so every call makes a new builder even for the same parent.
            var resourceChangeDescriptorBuilder = ResourceChangeDescriptor.CreateBuilder();
            GetOrAddBuilderWithContent(parent).WithChild(resourceChangeDescriptorBuilder);
            return resourceChangeDescriptorBuilder;
        }

        /// <summary>
        /// Constructs a new <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" /> from this builder's configuration.
        /// Subsequent calls to the builder cannot mutate the built object or any future resulting builds.
        /// </summary>
        /// <returns>A new <see cref="T:NationalInstruments.SystemManagement.ResourceChangeDescriptor" /> instance.</returns>
        public ResourceChangeDescriptor Build()
        {
            return _rootBuilder.Build();
        }
    }
}

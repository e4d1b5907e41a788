using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Builds a descriptor tree that mirrors the content parent chain, with one builder per
    /// content; parentless content hangs under a single root builder.
    /// </summary>
    internal class ResourceChangeDescriptorHierarchyBuilder
    {
        private ResourceChangeDescriptor.Builder _rootBuilder;
        private Dictionary<ISystemModelContent, ResourceChangeDescriptor.Builder> _builderMap;

        public ResourceChangeDescriptorHierarchyBuilder() {
            _rootBuilder = ResourceChangeDescriptor.CreateBuilder();
            _builderMap = new Dictionary<ISystemModelContent, ResourceChangeDescriptor.Builder>();
        }

        /// <summary>
        /// Gets the <see cref="ResourceChangeDescriptor.Builder"/> associated with the given content, creating
        /// one and it's ancestors if it doesn't already exist.
        /// </summary>
        public ResourceChangeDescriptor.Builder GetOrAddBuilderWithContent(ISystemModelContent content){
            ResourceChangeDescriptor.Builder builder;

            // The map keeps each content to one builder, so repeated calls or shared ancestors
            // never attach the same content twice.
            if (!_builderMap.TryGetValue(content, out builder)) {
                var catalogName = content.GetCatalogItemName();
                builder = ResourceChangeDescriptor.CreateBuilder()
                    .WithContentAndCatalogName(content, catalogName);

                // Recurses up the parent chain first, so every ancestor gets a builder before the
                // child is linked; content with no parent attaches to the root.
                var parentBuilder = content.Parent != null ? GetOrAddBuilderWithContent(content.Parent) : _rootBuilder;
                parentBuilder.WithChild(builder);
                // Stored only after the parent link, so the child is registered once its place in
                // the tree exists.
                _builderMap[content] = builder;
            }

            return builder;
        }

        /// <summary>
        /// Adds a builder with the given parent without any ancestry (e.g. will not create ancestor builders).
        /// </summary>
        /// <param name="parent">The parent to add the new builder under</param>
        /// <returns>The created <see cref="ResourceChangeDescriptor.Builder"/></returns>
        public ResourceChangeDescriptor.Builder AddBuilderWithParent(ISystemModelContent parent)
        {
            // This builder is not put in the map, so each call adds a fresh child even for the
            // same parent.
            ResourceChangeDescriptor.Builder builder = ResourceChangeDescriptor.CreateBuilder();
            GetOrAddBuilderWithContent(parent).WithChild(builder);
            return builder;
        }

        /// <summary>
        /// Builds the resulting <see cref="ResourceChangeDescriptor"/>.
        /// </summary>
        /// <returns>The root of the hierarchy</returns>
        public ResourceChangeDescriptor Build() {
            // Builders added after this call are not part of the returned tree.
            return _rootBuilder.Build();
        }
    }
}

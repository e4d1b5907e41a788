using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Provides the <see cref="IUserFacingPropertyMapper"/> service for resources in shared resource collections.
    /// </summary>
    internal class UnknownResourcePropertyMapperService : SystemDiagramPropertyMapperService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownResourcePropertyMapperService"/> class.
        /// </summary>
        protected UnknownResourcePropertyMapperService()
        {
        }

        /// <summary>
        /// Static <see cref="UnknownResourcePropertyMapperService"/> constructor.
        /// </summary>
        /// <returns>Instance of the <see cref="UnknownResourcePropertyMapperService"/> class.</returns>
        public static UnknownResourcePropertyMapperService CreateService()
        {
            var service = new UnknownResourcePropertyMapperService();
            // Initialize must run before the service is returned, because it sets up the mappings.
            service.Initialize();
            return service;
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            // Runs after the base mappings, so CardIcon is set last and overrides any base mapping
            // for it.
            MapUserFacingProperties();
        }

        /// <inheritdoc />
        protected override IUserFacingProperty<ISystemModelContent> AliasNameProperty => new UserFacingConstantProperty(
            Restricted.SystemDesigner.Resources.LocalizedStrings.SharedResourceCollection_UnknownCardText);

        /// <summary>
        /// Maps the user facing properties provided by this service.
        /// </summary>
        protected void MapUserFacingProperties()
        {
            Uri unknownImage = ResourceHelpers.MakeResourceUri(typeof(SharedResourceCollectionSourceModelImages), "SharedResourceCollections/SourceModel/Images/TargetCardUnknownResource_96.xml");
            UserFacingPropertyMapper.SetMapping("CardIcon", new UserFacingConstantProperty(unknownImage));
        }
    }
}

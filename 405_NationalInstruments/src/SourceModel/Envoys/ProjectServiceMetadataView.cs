using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A view on the metadata for the NationalInstruments.SourceModel.Envoys.IProjectServiceFactory export.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public class ProjectServiceMetadataView :
        MetadataViewBase,
        Core.IServiceProviderMetadataView,
        IProjectServiceMetadataView,
        Core.IBindableService
    {
        /// <summary>
        /// The list of keywords that must be defined for this service to load.
        /// </summary>
        [MetadataSetter("SetRequiredKeywords")]
        public IEnumerable<BindingKeyword> RequiredKeywords { get; private set; }

        /// <summary>
        /// MEF gathers the values of a multi-use attribute as a collection of strings; this turns
        /// them into parsed keywords, and null stays null.
        /// </summary>
        private void SetRequiredKeywords(object value)
        {
            RequiredKeywords = (value == null)
                ? null
                : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        /// <summary>
        /// The list of keywords that must be defined for this service to load.
        /// </summary>
        [MetadataSetter("SetBindsToKeywords")]
        public IEnumerable<BindingKeyword> BindsToKeywords { get; private set; }

        /// <summary>
        /// Same conversion as for RequiredKeywords; null metadata leaves the list null.
        /// </summary>
        private void SetBindsToKeywords(object value)
        {
            BindsToKeywords = (value == null)
                ? null
                : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        /// <summary>
        /// The list of keywords that should not exist for this service to load.
        /// </summary>
        [MetadataSetter("SetExcludingKeywords")]
        public IEnumerable<BindingKeyword> ExcludedIfKeywords { get; private set; }

        /// <summary>
        /// Same conversion as for RequiredKeywords; null metadata leaves the list null.
        /// </summary>
        private void SetExcludingKeywords(object value)
        {
            ExcludedIfKeywords = (value == null)
                ? null
                : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        /// <summary>
        /// Indicates the weight of the service-- where the higher weighted services get bound
        /// to the Envoys first.
        /// </summary>
        public double Weight { get; private set; }

        /// <summary>
        /// ProvidedInterface from the PlatformFramework.CompositionMetadata string set
        /// </summary>
        /// <remarks>
        /// At this time, we only yet support simplistic additive <see cref="BindingMode.Mode"/>
        /// of keyword binding.
        /// </remarks>
        [MetadataSetter("SetProvidedInterface")]
        public ISet<string> ProvidedInterface { get; private set; }

        /// <summary>
        /// Null metadata leaves the set null, so readers must check before lookups.
        /// </summary>
        private void SetProvidedInterface(object value)
        {
            if (value == null)
            {
                ProvidedInterface = null;
                return;
            }

            // Throws InvalidCastException if the metadata is not a collection of strings.
            var providedInterfaceAsIEnumberable = (IEnumerable<string>)value;
            // The parser merges the "TypeOne|TypeTwo" strings into one set, which drops
            // duplicates.
            ProvidedInterface = ProvidedInterfaceParser.Parse(providedInterfaceAsIEnumberable).ProvidedInterfaces;
        }

        /// <summary>
        /// Collection of <see cref="Boolean"/> values indicating whether or not the item should be bound without the normal checks
        /// </summary>
        /// <remarks>
        /// This plumbing is used to supply a clean separation of aggregation and resource management issues between ProjectServices
        /// and EnvoyServices.  Envoy Services will be conditionaly instantiated, and therefore may require some special behavior
        /// in conjuction with the ProjectServices, which are instantiated at creation.
        /// 
        /// Example:  File Envoy Services which will be injected through ExportProjectServiceFactory metadata
        /// 
        /// ProvidesInterface to be set to the interface we are providing, EnvoyServiceMetadataView.ProvidedInterface.FullName
        /// BindsToType to be set to the Envoy we need
        /// UsesKeywordBinding set to true to add the current service to the environment automatically
        /// BindsToKeyword set to Envoy.FileEnvoy to filter the current Envoy environment that is capable of using the service
        /// ImmediateBind set to true to indicate we already suspect that the service will be available through the option of the set of web services/files concept
        /// RequiredKeyword set to Keywords.EnableWebApplication to exclude the service from binding if the option is unavailable
        /// </remarks>
        public IEnumerable<bool> ImmediateBind { get; private set; }

        /// <inheritdoc />
        [MetadataSetter("SetBindsToModelDefinitionType")]
        public IEnumerable<BindingKeyword> BindsToModelDefinitionType { get; private set; }

        /// <summary>
        /// Same conversion as the keyword lists; null stays null.
        /// </summary>
        private void SetBindsToModelDefinitionType(object value)
        {
            BindsToModelDefinitionType = (value == null)
                ? null
                : ((IEnumerable<string>)value).Select(BindingKeyword.Parse).ToArray();
        }

        /// <summary>
        /// Indicates whether or not the current KeywordBinding oriented system is used for binding.
        /// </summary>
        /// <remarks>
        /// The larger factors in creating this service were that SourceModel was using ExportValue to
        /// instantiate services were the exports were not part of the NonExportPartFactory approved part
        /// for export (<see cref="IProjectServiceFactory"/>) and the fact that keyword based bindings were
        /// ignored in favor of KeywordBinding provided by the SelectionMediator in RV.
        /// As such this option was created and the MEF containers are (in Project.cs) scanning for any exports
        /// tagged with PlatformFramework.CompositionMetadata.UsesKeywordBinding = true.
        /// </remarks>
        public bool UsesKeywordBinding { get; private set; }

        /// <summary/>
        public ProjectServiceMetadataView(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        { }
    }
}

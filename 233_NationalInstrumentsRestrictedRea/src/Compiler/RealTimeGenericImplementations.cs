/*
 * Adds a real-time library binding to envoys that carry build specification keywords, and
 * registers a repository manager for that binding. The filter service puts
 * RealTimeVILibBindingKeyword in front of the keyword stream when a build specification or its
 * reference is present, and the inverse filter takes it out again. Envoys bound to that keyword
 * then get a RegisterVILibRealTimeService, which supplies the folder names vi.lib and RT to its
 * base class.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.RealTime.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetedEnvoyInitialization))]
    [BindsToKeyword("RealTimeVILibBindingKeyword")]
    [ImmediateBind]
    public sealed class RegisterVILibRealTimeFilterServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RegisterVILibRealTimeFilterService>();
        }
    }

    public sealed class RegisterVILibRealTimeFilterService : EnvoyService, ITargetedEnvoyInitialization
    {
        /// <summary>
        /// When a build specification or its reference appears among the incoming keywords, or on
        /// add among the existing ones, the real-time library keyword is emitted first. The
        /// incoming keywords always follow unchanged.
        /// </summary>
        public IEnumerable<BindingKeyword> FilterTargetedBindingKeywords(
            Envoy envoy,
            IEnumerable<BindingKeyword> existingKeywords,
            IEnumerable<BindingKeyword> keywordsToFilter,
            bool forAdd)
        {
            // Existing keywords count only when forAdd is true; the incoming keywords are always
            // checked. For example, adding the keyword Foo to an envoy that already has
            // BuildSpecification yields RealTimeVILibBindingKeyword, then Foo.
            if ((forAdd && existingKeywords.Contains((BindingKeyword)"BuildSpecification"))
                || keywordsToFilter.Contains((BindingKeyword)"BuildSpecification")
                || (forAdd && existingKeywords.Contains((BindingKeyword)"BuildSpecificationReference"))
                || keywordsToFilter.Contains((BindingKeyword)"BuildSpecificationReference"))
            {
                yield return (BindingKeyword)RegisterVILibRealTimeService.BindingKeywordForRealTimeVILib;
            }

            foreach (var keyword in keywordsToFilter)
            {
                yield return keyword;
            }
        }

        public IEnumerable<BindingKeyword> InverseFilterTargetedBindingKeywords(
            Envoy envoy,
            IEnumerable<BindingKeyword> keywords)
        {
            if (keywords.Contains((BindingKeyword)"BuildSpecification") || keywords.Contains((BindingKeyword)"BuildSpecificationReference"))
            {
                // Removal happens only when the given keywords themselves contain a build
                // specification keyword. Matching is on LocalName against the unlocalized
                // constant, so the constant must stay equal to the string in the BindsToKeyword
                // attributes.
                return keywords.Where(k => k.LocalName != LocalizationHelpers.NotLocalized(RegisterVILibRealTimeService.BindingKeywordForRealTimeVILib));
            }

            return keywords;
        }
    }

    [ExportEnvoyServiceFactory(typeof(RegisterRepositoryManagerService))]
    [BindsToKeyword("RealTimeVILibBindingKeyword")]
    [BindOnTargeted]
    public class RegisterVILibRealTimeServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RegisterVILibRealTimeService>();
        }
    }

    public class RegisterVILibRealTimeService : RegisterRepositoryManagerService
    {
        /// <summary>
        /// Matches the keyword string in both factories' BindsToKeyword attributes; if these
        /// differ, the emitted keyword binds nothing.
        /// </summary>
        public const string BindingKeywordForRealTimeVILib = "RealTimeVILibBindingKeyword";
        protected override string OuterFolderName => "vi.lib";
        protected override string InnerFolderName => "RT";
    }
}

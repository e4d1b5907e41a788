using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Factory for keyword initializers for .rcx files.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType(UdrDefinition.ModelDefinitionBindingKeyword, LabVIEWConstants.LabVIEWNamespaceString)]
    public class RcxKeywordInitializerFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RcxKeywordInitializer>();
        }
    }

    /// <summary>
    /// Initializer that defines the "RcxNamespaceKeyword" configuration keyword on envoys owned by a repository
    /// that has "RcxRepositoryManagerDefinition" as a keyword.
    /// </summary>
    public sealed class RcxKeywordInitializer : EnvoyService, IInitializeEnvoy
    {
        /// <summary>
        /// Define "RcxNamespaceKeyword" on configuration containers that contain "RcxRepositoryManagerDefinition" as a keyword.
        /// </summary>
        /// <inheritdoc />
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // Null for envoys with no owning repository, and those get no keyword.
            var repositoryManagerDefinition = envoy.GetOwningRepositoryManagerDefinition();
            if (repositoryManagerDefinition != null &&
                repositoryManagerDefinition.ReferencingEnvoy.BindingKeywords.Contains(RcxKeywords.RcxRepositoryKeyword))
            {
                // Adds the namespace keyword that binds RcxReferencedFileServiceFactory to this
                // envoy.
                addKeywords.Add(RcxKeywords.RcxNamespaceKeyword);
            }

            // Only keywords are added here; Empty means no primary keyword is returned.
            return BindingKeyword.Empty;
        }

        /// <inheritdoc />
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
        }

        /// <inheritdoc />
        public void InitializeProject()
        {
        }
    }

    /// <summary>
    /// Static class that contains keyword strings.
    /// </summary>
    public static class RcxKeywords
    {
        /// <summary>
        /// Keyword that is used on UDR repositories served up via RCX.
        /// </summary>
        public const string RcxRepositoryKeyword = "RcxRepositoryManagerDefinition";

        /// <summary>
        /// Copyable container keyword used to demarcate a namespace of UDRs accessible through RCX.
        /// </summary>
        public const string RcxNamespaceKeyword = "RcxNamespaceKeyword";

        /// <summary>
        /// Determines whether the classEnvoy is parented under a UDR RCX library
        /// </summary>
        /// <param name="classEnvoy">a class envoy that might be under an RCX library</param>
        /// <returns>true if this class is in an RCX library, false otherwise</returns>
        public static bool IsUnderRcxRepository(this Envoy classEnvoy)
        {
            // Reads File and MainDefinition without null checks, so the envoy must belong to a
            // loaded file.
            return classEnvoy.File.MainDefinition.ReferencingEnvoy.BindingKeywords.Contains(RcxNamespaceKeyword);
        }
    }
}

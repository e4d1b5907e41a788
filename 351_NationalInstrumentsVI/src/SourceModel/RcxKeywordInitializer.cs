/*
 * When an envoy is initialized, checks whether its owning repository manager definition is
 * referenced by an envoy bound to the RCX repository keyword, and if so requests the RCX namespace
 * keyword through addKeywords; the finalize and project hooks do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Adds the RCX namespace keyword to envoys owned by an RCX repository.</summary>
    public sealed class RcxKeywordInitializer : EnvoyService, IInitializeEnvoy
    {
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords, IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            var mainDefinitionEnvoy = envoy.GetOwningRepositoryManagerDefinition();
            // Both conditions must hold: an envoy with no owning definition, or one owned by a
            // non-RCX repository, gets no keyword added.
            if (mainDefinitionEnvoy is not null && mainDefinitionEnvoy.ReferencingEnvoy.BindingKeywords.Contains(RcxKeywords.RcxRepositoryKeyword))
            {
                addKeywords.Add(RcxKeywords.RcxNamespaceKeyword);
            }

            return BindingKeyword.Empty;
        }

        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
            // Do nothing
        }

        public void InitializeProject()
        {
            // Do nothing
        }
    }
}

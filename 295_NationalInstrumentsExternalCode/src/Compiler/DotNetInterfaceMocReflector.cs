/*
 * Turns message descriptors into text and reports compiler messages back onto a .NET interface
 * definition. Descriptor text comes from a single dictionary that is built from the .NET interface
 * resource manager. During reflection, the class checks whether any element carries a
 * ReferencedAssemblyMissing message. It writes the result to the definition's
 * AreGacAssemblyReferencesPresent property inside its own transaction, then hands the messages to
 * the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// MOC Reflector for .Net interface definitions.
    /// </summary>
    internal class DotNetInterfaceMocReflector : ExternalLibraryMocReflector
    {
        internal DotNetInterfaceMocReflector(DotNetInterfaceDefinition source, ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// Built once when the type is initialized and shared by every instance.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> _messageDescriptions = CreateMessageDescriptionDictionary();

        private static IDictionary<string, IDictionary<string, string>> CreateMessageDescriptionDictionary()
        {
            // Only one source is registered, so only descriptors in the DotNetInterface dictionary
            // get text from this reflector.
            return ResourceManagerHelpers.ToDictionaryDictionary(new[]
            {
                new Tuple<string, System.Resources.ResourceManager>(DotNetInterfaceMessageDescriptors.ResourceDictionaryName, DotNetInterfaceCategoryDescriptions.ResourceManager)
            });
        }

        /// <inheritdoc />
        public override string ErrorToDescription(MessageDescriptor descriptor)
        {
            return GetMessageDescriptionFromResourceDictionaries(_messageDescriptions, descriptor);
        }

        /// <inheritdoc />
        protected override void ReflectMessagesCore(DfirRoot graph, IEnumerable<DfirElementAndMessages> messages, HashSet<string> changedCategories, CompilePhase compilePhase)
        {
            // If the source cannot be retrieved, the property is left unchanged, but the base
            // reflection still runs.
            if (TryGetSource(out var savedSource))
            {
                // Starts as true, so an empty message set reports the references as present. If
                // the second of three elements holds ReferencedAssemblyMissing, the value becomes
                // false and the loop stops there.
                var areGacAssemblyReferencesPresent = true;

                foreach (var dfirElementAndMessages in messages)
                {
                    // The match is on the descriptor alone, so other errors such as
                    // SpecifiedAssemblyNotLoadable leave the flag true.
                    if (dfirElementAndMessages.DfirMessages.Any(m => m.Descriptor == DotNetInterfaceMessageDescriptors.ReferencedAssemblyMissing))
                    {
                        areGacAssemblyReferencesPresent = false;
                        break;
                    }
                }

                string transactionName = "Update AreGacAssemblyReferencesPresent property";
                // The saved source must implement ITransactionServices and be a
                // DotNetInterfaceDefinition, otherwise these casts throw.
                using (var transaction = ((ITransactionServices)savedSource).TransactionManager.BeginTransaction(transactionName))
                {
                    ((DotNetInterfaceDefinition)savedSource).AreGacAssemblyReferencesPresent = areGacAssemblyReferencesPresent;

                    transaction.Commit();
                }
            }

            // Runs after the property update, and runs whether or not the source was found.
            base.ReflectMessagesCore(graph, messages, changedCategories, compilePhase);
        }
    }
}

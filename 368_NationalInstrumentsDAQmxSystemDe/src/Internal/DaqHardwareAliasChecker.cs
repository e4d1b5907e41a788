using NationalInstruments.Core;
using NationalInstruments.DAQmx.NameValidation;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Internal
{
    /// <summary>
    /// Validator for hardware having duplicate user alias
    /// </summary>
    internal class DaqHardwareAliasChecker : ErrorDetector
    {
        /// <summary>
        /// This is compared as a type name string, so renaming the diagram definition type stops
        /// every check silently.
        /// </summary>
        private const string SystemDiagramTypeString = "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition";

        /// <summary>
        /// Check function checks for creating error or warning if the user alias already present
        /// </summary>
        /// <param name="process">System Model Content</param>
        /// <param name="reporter">Reporter to report the error or warning</param>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            // Only content on a system diagram is checked; content on other definitions gets no
            // alias errors or warnings.
            if (!IsContentOnDesignDiagram(process))
            {
                return;
            }

            string currentDeviceName = process.GetUserAlias();
            var result = NameValidator.ValidateName(currentDeviceName, NameValidationType.Device);

            if (result != NameValidationResult.Valid)
            {
                // An invalid alias is reported as an error and is never added to the cache, so it
                // cannot cause duplicate warnings.
                reporter.SetErrorOnResource(process, DaqHardwareAliasCheckerErrorMessage.InvalidAlias);
            }
            else
            {
                WeakReference<IProcess> weakVal = null;
                IProcess target = null;
                // for warning to be given the module should be under the same chassis
                ISystemModelContent ancester = process.AncestorContent.OfKind<ChassisKind>().FirstOrDefault();
                // Each chassis keeps its own aliases, so a holder in another chassis neither hides nor takes
                // over the entry that a duplicate in this chassis is checked against.
                var aliasCache = _aliasCaches.GetOrCreateValue((object)ancester ?? NoChassis);

                // Compare the user aliases and give a warning "Duplicate alias found"
                if (aliasCache.TryGetValue(currentDeviceName, out weakVal) && weakVal.TryGetTarget(out target) && target != process)
                {
                    // A warning needs both entries to be cDAQ modules under the same chassis,
                    // still in the same tree, and with a target alias that is still equal.
                    if (process.Tree.SelfAndDescendantContent.Contains(target) &&
                        target.GetUserAlias().Equals(currentDeviceName) &&
                        target.IsUnderChassis(ancester) &&
                        process.IsCompactDaqModuleKind() &&
                        target.IsCompactDaqModuleKind())
                    {
                        reporter.SetWarningOnResource(
                            process,
                            DaqHardwareAliasCheckerErrorMessage.DuplicateAlias);
                        // Returning here keeps the first holder in the cache, so later checks of
                        // the same alias keep warning against it.
                        return;
                    }

                    // A stale or unrelated entry is dropped so that the current process takes over
                    // the alias below.
                    aliasCache.Remove(currentDeviceName);
                }

                // The weak reference keeps the cache from holding removed processes alive; dead
                // targets fail TryGetTarget and are replaced.
                aliasCache[currentDeviceName] = new WeakReference<IProcess>(process);
            }
        }

        /// <summary>
        /// Returns true if the SCC is on the design diagram
        /// </summary>
        /// <param name="process"></param>
        /// <returns>true if the SCC is on the design diagram</returns>
        private bool IsContentOnDesignDiagram(IProcess process)
        {
            return ((Element)process).Definition.ModelDefinitionType == (BindingKeyword)SystemDiagramTypeString;
        }

        /// <summary>
        /// This cache is keyed by the exact alias string, so names that differ only in case count
        /// as different names.
        /// </summary>
        private readonly ConditionalWeakTable<object, Dictionary<string, WeakReference<IProcess>>> _aliasCaches = new ConditionalWeakTable<object, Dictionary<string, WeakReference<IProcess>>>();

        private static readonly object NoChassis = new object();
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Visa.SystemDesign.SystemDiagram;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Reports an error for an alias that breaks the naming rules and a warning when a second
    /// process in the same tree uses an alias already held by another.
    /// </summary>
    internal class VisaHardwareAliasDuplicateChecker : ErrorDetector
    {
        /// <summary>
        /// Weak references keep the cache from holding processes alive after they leave the model.
        /// Each alias maps to the last process seen using it.
        /// </summary>
        Dictionary<string, WeakReference<IProcess>> _aliasCache = new Dictionary<string, WeakReference<IProcess>>();

        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            var hardwareAlias = GetUserHardwareAlias(process);
            // An unset alias gives an empty string and is never validated or cached.
            if (string.IsNullOrEmpty(hardwareAlias))
                return;

            if (!VisaHardwareAliasService.IsValidAlias(hardwareAlias))
            {
                reporter.SetErrorOnResource(process, VisaErrorDetectorMessage.InvalidAlias);
                // An invalid alias is neither cached nor checked for duplicates.
                return;
            }

            WeakReference<IProcess> weakReferenceOfAliasUser;
            IProcess cachedAliasUser;
            // A collected target, or the same process checked again, falls through and simply
            // re-caches this process.
            if (_aliasCache.TryGetValue(hardwareAlias, out weakReferenceOfAliasUser) && weakReferenceOfAliasUser.TryGetTarget(out cachedAliasUser)
                && process != cachedAliasUser)
            {
                // If both of the below conditions are fulfilled, the tree really contains the cached content, and the alias is being used:
                // 1) The cached alias construct pair represent the same hardware.
                // 2) Their aliases is still identical since the user may change the new/cached construct pair's alias after duplication.
                if (process.Tree.SelfAndDescendantContent.Contains(cachedAliasUser) &&
                     GetUserHardwareAlias(cachedAliasUser) == hardwareAlias)
                {
                    // The cache entry is left alone, so the first user keeps the alias and only
                    // later users get the warning.
                    reporter.SetWarningOnResource(process, VisaErrorDetectorMessage.DuplicateAlias);
                    return;
                }
                // The cached user is stale because it left the tree or its alias changed, so this
                // process takes over the entry.
                _aliasCache.Remove(hardwareAlias); // Fixes a performance issue with the cache in case of many duplications.
            }
            _aliasCache[hardwareAlias] = new WeakReference<IProcess>(process);
        }

        private string GetUserHardwareAlias(ISystemModelContent content)
        {
            string hardwareAlias;
            // A missing alias maps to string.Empty so that callers can compare and test it without
            // null checks.
            if (!content.TryGetValue<string>(DiscoverySymbols.HardwareAlias, out hardwareAlias))
                return string.Empty;
            return hardwareAlias;
        }
    }
}

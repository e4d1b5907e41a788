using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part of this generation): the prompt before items dropped on a new parent are moved and
    // what refers to them is updated, from its callers (the component editor's and type definition editor's drops, the
    // system diagram's software moves).

    /// <summary>
    /// Asks the user to move items under a new parent and, when agreed, runs the move (a
    /// <see cref="ReparentAndRefactorOperation"/>) while the edit site shows it is busy.
    /// </summary>
    public static class ReparentAndRefactorProjectItemHelper
    {
        /// <summary>
        /// Asks the user whether to move the envoys under the parent and update what refers to them; when the user
        /// agrees, the operation runs (its kept files are let go after), and a failure is shown to the user.
        /// </summary>
        /// <param name="parentEnvoy">The new parent.</param>
        /// <param name="envoys">The envoys to move.</param>
        /// <param name="operation">The operation that moves them.</param>
        /// <param name="editSite">The edit site shown busy meanwhile, or null.</param>
        /// <returns>Whether the envoys were moved.</returns>
        public static async Task<bool> PromptToReparentAndRefactorAsync(Envoy parentEnvoy, IEnumerable<Envoy> envoys, ReparentAndRefactorOperation operation, DocumentEditSite editSite)
        {
            var envoyList = (envoys ?? Enumerable.Empty<Envoy>()).Where(envoy => envoy != null).ToList();
            if (parentEnvoy == null || operation == null || !envoyList.Any())
            {
                return false;
            }
            var names = string.Join(Environment.NewLine, envoyList.Select(envoy => envoy.MakeRelativeDependencyName().ToUserVisibleString()));
            var prompt = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ReparentAndRefactor_Prompt, parentEnvoy.MakeRelativeDependencyName().ToUserVisibleString(), names);
            if (NIMessageBox.Show(prompt, LocalizedStrings.ReparentAndRefactor_Title, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            {
                return false;
            }
            using (editSite?.SetBusy())
            {
                try
                {
                    foreach (var lockedSourceFile in await operation.ReparentAndRefactorAsync())
                    {
                        lockedSourceFile.Dispose();
                    }
                    return true;
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ReparentAndRefactor_Failed, e.Message), LocalizedStrings.ReparentAndRefactor_Title);
                    return false;
                }
            }
        }
    }
}

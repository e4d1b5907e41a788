using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new: 381's dataflow diagram takes files dropped on it from the file explorer: they join the project of the
// diagram's document and a call to each is placed where they were dropped.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// Adds dropped files to the project of an edit site's document and places calls to them on its designer.
    /// </summary>
    public static class DocumentFileDropExtensions
    {
        /// <summary>
        /// Adds files to the target of the edit site's document (one user transaction; a file the target already has
        /// keeps its envoy), loads them, and places the merge script each file's envoy gives (the call to it) at the drop
        /// position, one below the other; a file whose envoy gives no script is only added.
        /// </summary>
        /// <param name="paths">The full paths of the files.</param>
        /// <param name="site">The edit site the files were dropped on.</param>
        /// <param name="position">Where they were dropped.</param>
        /// <returns>The task of the work.</returns>
        public static async Task AddDocumentsToProjectAndCreateMethodCallsAsync(this IEnumerable<string> paths, DocumentEditSite site, UIPosition position)
        {
            var designer = site?.EditControl?.Designer?.ViewModel;
            var envoy = site?.ActiveDocument?.Envoy;
            var project = envoy?.Project;
            var scope = envoy?.GetOwningTargetScope();
            if (designer == null || project == null || scope == null)
            {
                return;
            }
            var envoys = new List<Envoy>();
            using (var transaction = project.TransactionManager.BeginTransaction("Add files", TransactionPurpose.User))
            {
                envoys.AddRange(paths.Select(path => project.AddExternalFile(scope, path)).Where(added => added != null).Distinct());
                transaction.Commit();
            }
            var lockedSourceFiles = await envoys.TryLoadEnvoysAsync(AsyncTaskPriorityToken.WorkerNormal).ConfigureAwait(true);
            try
            {
                var placement = PlacementViewModel.GetPlacementTool(designer) ?? new PlacementViewModel();
                var point = PlaceElementHelpers.GetDesignerPoint(designer, position);
                foreach (var added in envoys)
                {
                    var script = ProvideMergeScriptDataHelpers.GetMergeScriptData(added).FirstOrDefault()?.MergeText;
                    if (string.IsNullOrEmpty(script))
                    {
                        continue;
                    }
                    var placed = placement.Place(designer, script, point).OfType<IViewElement>().ToList();
                    if (placed.Count > 0)
                    {
                        point = new SMPoint(point.X, point.Y + placed.Max(view => view.Height) + 10);
                    }
                }
            }
            finally
            {
                foreach (var lockedSourceFile in lockedSourceFiles)
                {
                    lockedSourceFile.Dispose();
                }
            }
        }
    }
}

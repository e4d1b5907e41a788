using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: 259/390's build and distribution commands bring every linked context of a file up to date before they
    // save or build, and close a scripting project they made for good.
    public partial class Project
    {
        /// <summary>Gets whether the project was closed for good (a closed project is not used again).</summary>
        public bool IsDisposed => _closing.IsCancellationRequested;

        /// <summary>
        /// Brings the linked contexts of the project's files up to date: where one file is loaded by several linked envoys
        /// (the same item under several targets or build specifications) and exactly one of them holds unsaved edits, the
        /// others load that edited content; where several hold edits, none is chosen over the other and they stay as
        /// they are.
        /// </summary>
        /// <param name="description">What the synchronization is for (the caller's label for it).</param>
        /// <returns>The task of the synchronization.</returns>
        public async Task SynchronizeEditsAcrossLinkedContextsAsync(string description)
        {
            var groups = GetDescendantsBreadthFirst().OfType<SourceFileReference>()
                .Where(reference => !reference.LinkId.IsInvalid && reference.ReferencedFileLoaded)
                .GroupBy(reference => reference.LinkId)
                .Where(group => group.Count() > 1)
                .ToList();
            foreach (var group in groups)
            {
                var edited = group.Where(reference => reference.ReferencedFile.TransactionManager.IsDirty).ToList();
                if (edited.Count != 1)
                {
                    continue;
                }
                var source = edited[0];
                byte[] content;
                using (var stream = new MemoryStream())
                {
                    new Persistence.UniversalGenerator().WriteSourceFile(source.ReferencedFile, stream);
                    content = stream.ToArray();
                }
                foreach (var linked in group.Where(reference => reference != source))
                {
                    using (var stream = new MemoryStream(content))
                    {
                        (await linked.ReferencedFileStorageHelper.LoadFromStreamAsync(stream, null).ConfigureAwait(true)).Dispose();
                    }
                }
            }
        }
    }
}

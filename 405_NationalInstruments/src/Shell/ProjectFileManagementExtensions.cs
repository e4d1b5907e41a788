using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059's older shell class of this name adds a file handed over
    // as a FileStreamInfo to a project, loading its stream): 279's component envoy management calls it once a component's
    // document is open, with the file the Files pane handed over, or null when the user made the component.

    /// <summary>
    /// Manages the files of a project that are handed over as a <see cref="FileStreamInfo"/>.
    /// </summary>
    public static class ProjectFileManagementExtensions
    {
        /// <summary>
        /// Gives an envoy's referenced file the content of the file it was made from: where that file was handed over as a
        /// stream, the envoy's file is loaded from the stream. Nothing is patched without one (a file the user made, or one
        /// that is read from its storage path as it stands).
        /// </summary>
        /// <param name="info">The file the envoy was made from, or null.</param>
        /// <param name="envoy">The envoy.</param>
        public static void PatchReferencedFile(FileStreamInfo info, Envoy envoy)
        {
            if (info?.FileStream == null || !(envoy is SourceFileReference reference))
            {
                return;
            }
            reference.ReferencedFileStorageHelper.LoadFromStreamAsync(info.FileStream, new EnvoyLoadOptions()).GetAwaiter().GetResult().Dispose();
        }
    }
}

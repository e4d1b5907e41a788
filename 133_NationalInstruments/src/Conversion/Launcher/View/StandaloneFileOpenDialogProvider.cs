/*
 * Shared path provider that asks the user for a .vi file through a long-path open dialog. It
 * returns the choice as an LVPath, or null when the dialog is cancelled or closed.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic.Resources;
using System.ComponentModel.Composition;

namespace NationalInstruments.Conversion.Launcher.View
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IStandaloneVIFilePathProvider))]
    internal class StandaloneFileOpenDialogProvider : IStandaloneVIFilePathProvider
    {
        LVPath IStandaloneVIFilePathProvider.GetPath()
        {
            var openFileDialog = new LongPathOpenFileDialog
            {
                Title = ClassicResources.StandaloneFileConversionCommands_ConvertVI_DialogTitle,
                Filter = StringUtilities.MakeFileNameFilter(ClassicResources.StandaloneFileConversionCommands_ConvertVI_DialogFilter, ".vi")
            };

            bool? dialogResult = openFileDialog.ShowDialog();
            // Both false and null count as no selection, so callers see a path only after an
            // explicit confirm.
            if (dialogResult != true)
            {
                return null;
            }

            var path = openFileDialog.FileName;
            return LVPathHelper.CreateLVPath(path);
        }
    }
}

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Win32;

using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Interface to be implemented by ProjectInformationDialog Icon File dialog.
    /// </summary>
    internal interface IProjectInfoFileDialogInterface
    {
        /// <summary>
        /// Displays OpenFileDialog and prompts user to select an image file for icon.
        /// </summary>
        /// <returns>Full path of chosen image file.</returns>
        string PromptForFilePath();

        /// <summary>
        /// Get stream to selected image.
        /// </summary>
        /// <param name="filePath">Full path of selected image file.</param>
        /// <returns>FileStream to selected image</returns>
        Stream GetFileStream(string filePath);

        /// <summary>
        /// Display error messagebox when selected image for icon couldn't be loaded.
        /// </summary>
        void DisplayLoadImageError();
    }

    /// <summary>
    /// Class to display a Icon File dialog for ProjectInformationDialog.
    /// </summary>
    internal class ProjectInfoIconFileDialog : IProjectInfoFileDialogInterface
    {
        /// <inheritdoc/>
        [ExcludeFromCodeCoverage]
        public Stream GetFileStream(string filePath)
        {
            // A null path, as returned when the dialog is cancelled, gives a null stream instead
            // of an exception.
            FileStream imagePathStream = null;
            if (filePath != null)
            {
                // The caller owns the returned stream and must dispose it; open failures such as a
                // missing file surface as exceptions here.
                imagePathStream = LongPathFile.OpenRead(filePath);
            }
            return imagePathStream;
        }

        /// <inheritdoc/>
        [ExcludeFromCodeCoverage]
        public void DisplayLoadImageError()
        {
            NIMessageBox.Show(
                LocalizedStrings.ProjectInformation_ImageFileLoadFailed,
                LocalizedStrings.ProjectInformation_InvalidImageError);
        }

        /// <inheritdoc/>
        [ExcludeFromCodeCoverage]
        public string PromptForFilePath()
        {
            // Stays null unless the user confirms the dialog.
            string chosenFilePath = null;
            var fileDialog = new OpenFileDialog()
            {
             Filter = StringUtilities.MakeFileNameFilter(
                            LocalizedStrings.ProjectInformationDialog_ImageFilesFilter,
                            ".png", ".jpg", ".bmp", ".gif")
            };
            // ShowDialog returns bool?, so a cancelled or closed dialog (false or null) keeps the
            // result null.
            if (fileDialog.ShowDialog() == true)
            {
                chosenFilePath = fileDialog.FileName;
            }
            return chosenFilePath;
        }
    }
}

using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 309's debugging commands and 351's VI and property node commands
    // make their routed commands with it): a routed command with its label and its images, as the document's own commands
    // are made.
    public static partial class DocumentCommands
    {
        /// <summary>
        /// Creates a routed command (routed to the edit controls and views that bind it) with a label and images.
        /// </summary>
        /// <param name="uniqueId">The command's unique identifier.</param>
        /// <param name="labelTitle">The command's label.</param>
        /// <param name="resourceSource">The type whose assembly holds the images.</param>
        /// <param name="largeImagePath">The path of the large image in that assembly, or null for none.</param>
        /// <param name="smallImagePath">The path of the small image in that assembly, or null for none.</param>
        /// <returns>The command.</returns>
        public static ShellRoutedCommand CreateShellCommand(string uniqueId, string labelTitle, Type resourceSource, string largeImagePath, string smallImagePath)
        {
            return new ShellRoutedCommand
            {
                UniqueId = uniqueId,
                LabelTitle = labelTitle,
                LargeImageSource = largeImagePath == null ? null : ResourceHelpers.LoadBitmapImage(resourceSource, largeImagePath),
                SmallImageSource = smallImagePath == null ? null : ResourceHelpers.LoadBitmapImage(resourceSource, smallImagePath),
            };
        }
    }
}

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Resources;
using NationalInstruments.ShellControls.Ribbon;
namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Contains factory methods that create commands that are commonly used 
    /// throughout a document editor.
    /// </summary>
    public static class DocumentCommands
    {
        /// <summary>
        /// Run the document (e.g. Locals F5 or simulate a document)
        /// </summary>
        public static readonly RibbonCommand RunDocument = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.RunDocument,
                 typeof(DocumentCommands),
                 "Shell/Images/Run_32x32.png",
                 "Shell/Images/Run_16x16.png");

        /// <summary>
        /// Saves the document to a given location.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand SaveDocument = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.SaveDocument,
            typeof(DocumentCommands),
            "Shell/Images/Save_32x32.png",
            "Shell/Images/Save_16x16.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.SaveDocument_Help);

        /// <summary>
        /// Saves the document with a new name.
        /// </summary>
        public static readonly RibbonCommand SaveAs = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.SaveAs,
           typeof(DocumentCommands),
           "Shell/Images/SaveAs32.png",
           "Shell/Images/SaveAs32.png");

        /// <summary>
        /// Large and small images share the same 32x32 file. Like every field here, it is built
        /// once during static initialization. An exception thrown while building any one command
        /// surfaces as a TypeInitializationException on first use of DocumentCommands, so all the
        /// commands become unusable together.
        /// </summary>
        public static readonly RibbonCommand Magnify = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Magnify,
          typeof(DocumentCommands),
          "Shell/Images/bp_magnifier_32x32.png",
          "Shell/Images/bp_magnifier_32x32.png");

        /// <summary>
        /// Copies the currently selected data.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand Copy = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Copy,
            typeof(DocumentCommands),
            "Shell/Images/bp_copy_16x16.png",
            "Shell/Images/bp_copy_16x16.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.Copy_Help);

        /// <summary>
        /// Cuts the currently selected data.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand Cut = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Cut,
            typeof(DocumentCommands),
            "Shell/Images/bp_cut_16x16.png",
            "Shell/Images/bp_cut_16x16.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.Cut_Help);

        /// <summary>
        /// Pastes the currently selected data.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand Paste = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Paste,
            typeof(DocumentCommands),
            "Shell/Images/bp_paste_32x32.png",
            "Shell/Images/bp_paste_32x32.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.Paste_Help);

        /// <summary>
        /// Deletes the currently selected object.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand Delete = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Delete,
           typeof(DocumentCommands),
           "Shell/Images/bp_delete_16x16.png",
           "Shell/Images/bp_delete_16x16.png",
           NationalInstruments.SourceModel.Resources.DocumentCommands.Delete_Help);

        /// <summary>
        /// Prints the diagram
        /// </summary>
        public static readonly RibbonCommand PrintCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.PrintCommand,
                 typeof(DocumentCommands),
                 null,
                 null);

        /// <summary>
        /// Sends the selected object to the front.
        /// </summary>
        public static readonly RibbonCommand MoveToFront = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MoveToFront,
            typeof(DocumentCommands),
            "Shell/Images/bp_movetofront_16x16.png",
            "Shell/Images/bp_movetofront_16x16.png");

        /// <summary>
        /// Sends the selected object forward a step.
        /// </summary>
        public static readonly RibbonCommand BringForward = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.BringForward,
            typeof(DocumentCommands),
            "Shell/Images/BringForwardHS.png",
            "Shell/Images/BringForwardHS.png");

        /// <summary>
        /// Sends the selected object to the back.
        /// </summary>
        public static readonly RibbonCommand MoveToBack = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MoveToBack,
            typeof(DocumentCommands),
            "Shell/Images/bp_movetoback_16x16.png",
            "Shell/Images/bp_movetoback_16x16.png");

        /// <summary>
        /// Sends the selected object back a step.
        /// </summary>
        public static readonly RibbonCommand SendBackwards = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.SendBackwards,
            typeof(DocumentCommands),
            "Shell/Images/SendBackwardHS.png",
            "Shell/Images/SendBackwardHS.png");

        /// <summary>
        /// Undoes the last operation.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand Undo = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Undo,
            typeof(DocumentCommands),
            "Shell/Images/bp_undo_16x16.png",
            "Shell/Images/bp_undo_16x16.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.Undo_Help);

        /// <summary>
        /// Redoes the last operation.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand Redo = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Redo,
            typeof(DocumentCommands),
            "Shell/Images/bp_redo_16x16.png",
            "Shell/Images/bp_redo_16x16.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.Redo_Help);

        /// <summary>
        /// Selects everything on the diagram.
        /// </summary>
        [Todo("devuser", "BUG! We can't put the keyboard shortcut directly in the help like this! Needs platform and other work!")]
        public static readonly RibbonCommand SelectAll = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.SelectAll,
            typeof(DocumentCommands),
            "Shell/Images/SelectAll_16x16.png",
            "Shell/Images/SelectAll_16x16.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.SelectAll_Help);

        /// <summary>
        /// Download the selected resource to the target.
        /// </summary>
        public static readonly RibbonCommand Download = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Download,
            typeof(DocumentCommands),
            null,
            null);

        /// <summary>
        /// Creates a new tab
        /// </summary>
        public static readonly RibbonCommand NewTab = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.NewTab,
            typeof(DocumentCommands),
            "Shell/Images/NewTab_32x32.png",
            "Shell/Images/NewTab_16x16.png");

        /// <summary>
        /// Groups the currently selected data.
        /// </summary>
        public static readonly RibbonCommand Group = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Group,
            typeof(DocumentCommands),
           "Shell/Images/bp_group_16x16.png",
           "Shell/Images/bp_group_16x16.png");

        /// <summary>
        /// Ungroups the currently selected data.
        /// </summary>
        public static readonly RibbonCommand Ungroup = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Ungroup,
            typeof(DocumentCommands),
     "Shell/Images/bp_ungroup_16x16.png",
     "Shell/Images/bp_ungroup_16x16.png");

        /// <summary>
        /// The primary <see cref="RibbonCommand"/> for manipulating data for direct editing.
        /// </summary>
        public static readonly RibbonCommand EditToolCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.EditToolCommand,
            typeof(DocumentCommands),
     "Shell/Images/edit.png",
     "Shell/Images/edit.png");

        /// <summary>
        /// The primary <see cref="RibbonCommand"/> for manipulating layout for running the document.
        /// </summary>
        public static readonly RibbonCommand OperateToolCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.OperateToolCommand,
            typeof(DocumentCommands),
     "Shell/Images/operate.png",
     "Shell/Images/operate.png");

        /// <summary>
        /// The primary <see cref="RibbonCommand"/> for viewing data for direct interaction/navigation.
        /// </summary>
        public static readonly RibbonCommand NavigateToolCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.NavigateToolCommand,
            typeof(DocumentCommands),
     "Shell/Images/navigate.png",
     "Shell/Images/navigate.png");

        /// <summary>
        /// The primary <see cref="RibbonCommand"/> for manipulating layout for editing of a document.
        /// </summary>
        public static readonly RibbonCommand PlacementToolCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.PlacementToolCommand,
            typeof(DocumentCommands),
     "Shell/Images/placement.png",
     "Shell/Images/placement.png");

        /// <summary>
        /// The primary <see cref="RibbonCommand"/> for manipulating a document.
        /// </summary>
        public static readonly RibbonCommand DocumentToolCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.DocumentToolCommand,
            typeof(DocumentCommands),
     "Shell/Images/document.png",
     "Shell/Images/document.png");

        /// <summary>
        /// The primary <see cref="RibbonCommand"/> for making space in a document.
        /// </summary>
        public static readonly RibbonCommand MakeSpaceToolCommand = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MakeSpaceToolCommand,
            typeof(DocumentCommands),
     "Shell/Images/document.png",
     "Shell/Images/document.png");

        /// <summary>
        /// Toggles the display of gridlines.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Gridlines", Justification = "TODO")]
        public static readonly RibbonCommand ShowGridlines = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.ShowGridlines,
            typeof(DocumentCommands),
             null,
             null
             );

        /// <summary>
        /// Toggles the display of snaplines.
        /// </summary>
        public static readonly RibbonCommand ShowSnaplines = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.ShowSnaplines,
            typeof(DocumentCommands),
            null,
            null
            );

        /// <summary>
        /// Toggles snapping to the gridlines.
        /// </summary>
        public static readonly RibbonCommand SnapToGrid = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.SnapToGrid,
            typeof(DocumentCommands),
            "Shell/Images/bp_snaptogrid_32x32.png",
            "Shell/Images/bp_snaptogrid_32x32.png"
            );

        /// <summary>
        /// Toggles snapping to the contents of the document.
        /// </summary>
        public static readonly RibbonCommand SnapToObjects = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.SnapToObjects,
            typeof(DocumentCommands),
            "Shell/Images/bp_snaptobject_32x32.png",
            "Shell/Images/bp_snaptobject_32x32.png"
            );

        /// <summary>
        /// Rearranges the document's content.
        /// </summary>
        public static readonly RibbonCommand CleanupDiagram = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.CleanupDiagram,
            typeof(DocumentCommands),
             "Shell/Images/bp_blockdiagram_cleanup_32x32.png",
             "Shell/Images/bp_blockdiagram_cleanup_32x32.png"
            );

        /// <summary>
        /// Toggles the display of the current item's properties.
        /// </summary>
        public static readonly RibbonCommand ShowProperties = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.ShowProperties,
            typeof(DocumentCommands),
             "Shell/Images/ShowProperties_32x32.png",
             "Shell/Images/ShowProperties_32x32.png");

        /// <summary>
        /// Opens the specified document. Typically this is used on documents in a <see cref="ProjectModel" />.
        /// </summary>
        public static readonly RibbonCommand OpenDocument = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.OpenDocument,
            typeof(DocumentCommands),
             "Shell/Images/OpenDocument_32x32.png",
             "Shell/Images/OpenDocument_32x32.png");

        /// <summary>
        /// Deletes the specified document. Typically this is used on documents in a <see cref="ProjectModel" />.
        /// </summary>
        public static readonly RibbonCommand DeleteDocument = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.DeleteDocument,
            typeof(DocumentCommands),
             "Shell/Images/DeleteDocument_32x32.png",
             "Shell/Images/DeleteDocument_16x16.png");

        /// <summary>
        /// Removes the specified document specified document from a configuration. Typically this is used on documents in a <see cref="ProjectModel" />.
        /// </summary>
        public static readonly RibbonCommand RemoveFromProject = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.RemoveFromProject,
            typeof(DocumentCommands),
             "Shell/Images/RemoveFromProject_32x32.png",
             "Shell/Images/RemoveFromProject_32x32.png");

        /// <summary>
        /// Goes to the next document editor
        /// </summary>
        public static readonly RibbonCommand NextDocumentEditor = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.NextDocumentEditor,
            typeof(DocumentCommands),
            null,
            null);

        /// <summary>
        /// Exports the specified document to a path specified by the user. Typically this is used on documents in a <see cref="ProjectModel" />.
        /// </summary>
        public static readonly RibbonCommand ExportDocument = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.ExportDocument,
            typeof(DocumentCommands),
             "Shell/Images/ExportDocument_32x32.png",
             "Shell/Images/ExportDocument_16x16.png");

        /// <summary>
        /// Moves the selected element(s) left
        /// </summary>
        public static readonly RibbonCommand MoveSelectedLeft = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MoveSelectedLeft,
            typeof(DocumentCommands),
            null,
            null);

        /// <summary>
        /// Moves the selected element(s) right
        /// </summary>
        public static readonly RibbonCommand MoveSelectedRight = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MoveSelectedRight,
            typeof(DocumentCommands),
            null,
            null);

        /// <summary>
        /// Moves the selected element(s) up
        /// </summary>
        public static readonly RibbonCommand MoveSelectedUp = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MoveSelectedUp,
            typeof(DocumentCommands),
            null,
            null);

        /// <summary>
        /// Moves the selected element(s) down
        /// </summary>
        public static readonly RibbonCommand MoveSelectedDown = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.MoveSelectedDown,
            typeof(DocumentCommands),
            null,
            null);

        /// <summary>
        /// Zooms the diagram to fit in the current view.
        /// </summary>
        public static readonly RibbonCommand AutoFitZoom = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.AutoFitZoom,
            typeof(DocumentCommands),
            "Shell/Images/bp_autofitzpp,_32x32.png",
            "Shell/Images/bp_autofitzpp,_32x32.png",
            NationalInstruments.SourceModel.Resources.DocumentCommands.AutoFitZoom_Help);


        /// <summary>
        /// Sets the zoom to 100%
        /// </summary>
        public static readonly RibbonCommand Zoom100Percent = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.Zoom100Percent,
            typeof(DocumentCommands),
            "Shell/Images/bp_100percentzoom_32x32.png",
            "Shell/Images/bp_100percentzoom_32x32.png");

        /// <summary>
        /// Zooms in a step
        /// </summary>
        public static readonly RibbonCommand ZoomIn = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.ZoomIn,
            typeof(DocumentCommands),
            "Shell/Images/bp_zoomin_16x16.png",
            "Shell/Images/bp_zoomin_16x16.png");

        /// <summary>
        /// Zooms out a step
        /// </summary>
        public static readonly RibbonCommand ZoomOut = CreateRibbonCommand(NationalInstruments.SourceModel.Resources.DocumentCommands.ZoomOut,
           typeof(DocumentCommands),
           "Shell/Images/bp_zoomout_16x16.png",
           "Shell/Images/bp_zoomout_16x16.png");

        /// <summary>
        /// Occurs after a document tab is double clicked on.
        /// </summary>
        public static readonly RoutedCommand DocumentTabDoubleClick = new RoutedCommand("DocumentTabDoubleClick", typeof(DocumentCommands));

        #region Document Command Support Methods

        /// <summary>
        /// Creates a <see cref="RibbonCommand"/> from the specified parameters and localized resources.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="ownerType">Type of the owner.</param>
        /// <param name="largeImageName">Name of the large image, null if a blank image is desired.</param>
        /// <param name="smallImageName">Name of the small image, empty if a blank image is desired.</param>
        /// <returns></returns>
        public static RibbonCommand CreateRibbonCommand(string label, Type ownerType, string largeImageName, string smallImageName)
        {
            // Passes an empty tooltip rather than null, so commands built with this overload never
            // have a null ToolTipDescription.
            return CreateRibbonCommand(label, ownerType, largeImageName, smallImageName, string.Empty);
        }

        /// <summary>
        /// Creates a <see cref="RibbonCommand"/> from the specified parameters and localized resources.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="ownerType">Type of the owner.</param>
        /// <param name="largeImageName">Name of the large image, null if a blank image is desired.</param>
        /// <param name="smallImageName">Name of the small image, empty if a blank image is desired.</param>
        /// <param name="tooltip">Tooltip that is used for tooltip descriptions.</param>
        /// <returns></returns>
        public static RibbonCommand CreateRibbonCommand(string label, Type ownerType, string largeImageName, string smallImageName, string tooltip)
        {
            // The label is given to the constructor together with ownerType and is also set as
            // LabelTitle. As a result, the visible title and the command's label never differ.
            RibbonCommand command = new RibbonCommand(label, ownerType)
            {
                LabelTitle = label,
                ToolTipDescription = tooltip
            };

            // Both null and empty select the placeholder, for the large image and the small image
            // alike, whatever the parameter docs say.
            if (string.IsNullOrEmpty(largeImageName))
            {
                // Reassigning the parameter only affects this call. The caller's string is not
                // changed.
                largeImageName = "Shell/Images/placeholder_32x32.png";
                // The placeholder is always looked up with typeof(DocumentCommands), whatever
                // ownerType was passed. This lets a command owned by another type still get the
                // same placeholder as the commands declared here.
                command.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DocumentCommands), largeImageName);
            }
            else
            {
                // A caller-supplied name is looked up with ownerType. For every field in this
                // class that is typeof(DocumentCommands), so both branches use the same type for
                // them.
                command.LargeImageSource = ResourceHelpers.LoadBitmapImage(ownerType, largeImageName);
            }

            // The small image is resolved independently of the large one. A command can therefore
            // show a real large image with a placeholder small image, or the reverse.
            if (string.IsNullOrEmpty(smallImageName))
            {
                smallImageName = "Shell/Images/placeholder_16x16.png";
                command.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DocumentCommands), smallImageName);
            }
            else
            {
                // A caller-supplied small image name is resolved with ownerType, the same as the
                // large image.
                command.SmallImageSource = ResourceHelpers.LoadBitmapImage(ownerType, smallImageName);
            }

            // Every call returns a new command instance, so two calls with the same label give two
            // distinct commands. The static fields above are single instances shared by every user
            // of this class.
            return command;
        }

        #endregion
    }
}

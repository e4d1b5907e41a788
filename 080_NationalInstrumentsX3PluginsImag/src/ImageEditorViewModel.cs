/*
 * Backs an image editor built around a fixed 176 by 128 grid of PixelState cells. It imports JPEG,
 * PNG or RGF files as a colour grid that the editor states then take through a resize step with
 * zoom. Edits are IEditorCommand objects: Invoke pushes and executes them, and OnUndo and OnRedo
 * move them between two linked lists whose last node is the top. Saving records the top undo
 * command, and OnClosing compares against it to decide whether to prompt. Assigning MainGrid
 * rewires its Changed event to rebuild PreviewImage, and the Save and OnClosing dialogs report
 * their outcome through Action<bool> callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class ImageEditorViewModel : ViewModelBase<ImageEditorView>, IEditorModel, ICommandManager
    {
        #region Member variables

        /// <summary>
        /// Size of every main, preview and blank fallback grid; also the base width that zoom steps
        /// add to or subtract from.
        /// </summary>
        private const int PBrickImageWidth = 176;
        private const int PBrickImageHeight = 128;
        /// <summary>
        /// Zoom limits: numZooms runs from -(maxZooms-3) = -17 up to 20. Each step out removes 10
        /// pixels of import width and each step in adds 20.
        /// </summary>
        private const int maxZooms = 20;
        private const int zoomDecrementPixels = 10;
        private const int zoomIncrementPixels = 20;
        private float zoomLevel = 1;
        /// <summary>
        /// The decoded source image, kept so each zoom step can rebuild ImportImage from the
        /// full-resolution pixels rather than from an already scaled grid.
        /// </summary>
        WriteableBitmap openedImage;
        /// <summary>
        /// Signed zoom step count; 0 means the import width equals PBrickImageWidth.
        /// </summary>
        int numZooms;

        /// <summary>
        /// Used as stacks, with Last as the top. Commands are compared by reference against
        /// lastSavedCommand.
        /// </summary>
        readonly LinkedList<IEditorCommand> undoStack;
        readonly LinkedList<IEditorCommand> redoStack;
        /// <summary>
        /// Top of the undo list when the last save finished, or null if it was empty; OnClosing
        /// treats a matching reference as unchanged.
        /// </summary>
        IEditorCommand lastSavedCommand;

        #endregion

        #region Constructor

        public ImageEditorViewModel()
        {
            undoStack = new LinkedList<IEditorCommand>();
            redoStack = new LinkedList<IEditorCommand>();
            CurrentPenSize = PenSize.Small;
            CurrentTextSize = TextSize.Normal;
        }

        #endregion

        public override void OnShown(params object[] args)
        {
            base.OnShown(args);
            // The grids are only created once the view is shown, so MainGrid and PreviewGrid are
            // null before OnShown.
            MainGrid = new PixelGrid(PBrickImageWidth, PBrickImageHeight);
            PreviewGrid = new PixelGrid(PBrickImageWidth, PBrickImageHeight);

            // Select the pen as the default tool
            CurrentTool = new PenTool();
            CurrentState = new DrawingState();
        }

        #region Commands: File menu

        /// <summary>
        /// Open an image file chosen by the user.
        /// </summary>
        public void OnOpen()
        {
            // Reset pan and zoom
            ResetPan();
            // OnCreateNew runs before the dialog opens, so the grid is blanked even if the user
            // then cancels the dialog.
            ResetZoom();
            OnCreateNew();

            // Set the filter for image extensions on the dialog
            var ofd = PluginHost.Environment.CreateOpenFileDialog();
            // The filter string is pipe-separated: a localized label with the extensions in
            // brackets, then the semicolon-separated patterns the dialog matches.
            ofd.Filter = string.Format("{0} (*.jpg,*.jpeg,*.rgf,*.png)|*.jpg;*.jpeg;*.rgf;*.png",
                                       PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ImageFilesFilter"));

            // Open the file dialog
            ofd.Multiselect = false;
            // The callback receives false when the dialog was dismissed without a file, and then
            // nothing is imported.
            ofd.ShowDialog(result =>
                               {
                                   if (!result)
                                   {
                                       return;
                                   }
                                   // A file was selected, so open it.
                                   var chosenFile = ofd.File;
                                   var imageFile = chosenFile.OpenRead();
                                   // The comparison is ordinal and case-sensitive, so a file named
                                   // with ".RGF" goes to the stream decoder branch instead of
                                   // RgfConverter.
                                   if (chosenFile.Extension == ".rgf")
                                   {
                                       // The whole file is read into one buffer sized from the
                                       // stream length, using a single Read call.
                                       var rgfFileData = new byte[imageFile.Length];
                                       imageFile.Read(rgfFileData, 0, rgfFileData.Length);
                                       openedImage = RgfConverter.ToBitmap(rgfFileData);
                                   }
                                   else
                                   {
                                       try
                                       {
                                           openedImage = WriteableBitmapPixels.FromStream(imageFile);
                                       }
                                       catch
                                       {
                                           // A stream that fails to decode yields a blank 176 by
                                           // 128 bitmap, so the resize step still runs with an
                                           // empty image.
                                           openedImage = WriteableBitmapPixels.Create(PBrickImageWidth, PBrickImageHeight);
                                       }
                                   }
                                   imageFile.Close();
                                   // Width over height. For a 640 by 480 source this gives 1.333,
                                   // which ColorPixelGrid receives together with the 176-pixel
                                   // target width.
                                   var aspectRatio = (float)openedImage.PixelWidth / openedImage.PixelHeight;
                                   ImportImage = new ColorPixelGrid(openedImage, PBrickImageWidth, aspectRatio);
                                   // Switch to the resize state
                                   CurrentState = new WizardResizeState();
                               });
        }

        public void OnCreateNew()
        {
            // Update receives a fresh blank grid of the fixed size, and the preview grid is
            // switched fully off to match.
            this.Update(new PixelGrid(PBrickImageWidth, PBrickImageHeight));
            PreviewGrid.SetAll(PixelState.Off);
        }

        public bool CanCreateNew()
        {
            // Exact type match, so a subclass of DrawingState does not enable this, unlike the is
            // test in OnUndo.
            return CurrentState != null && CurrentState.GetType() == typeof(DrawingState);
        }

        /// <summary>
        /// Save the current image. This asks the user for a file name, then adds the image to the project.
        /// </summary>
        public void OnSave()
        {
            // The result is ignored; only OnClosing needs to know whether the save completed.
            Save(success => { });
        }

        /// <summary>
        /// Flow: name prompt, then an overwrite warning only if the name already exists in the
        /// project, then encode and add. onComplete receives false on any cancel and true only
        /// after the image has been added.
        /// </summary>
        private void Save(Action<bool> onComplete)
        {
            // This action is called by the text box after the user has made a choice of file name.
            var saveFileTextInput = new Action<IX3EditorDialogResponse, string>((response, inputString) =>
                {
                    // Button0 is the prompt's OK button; any other response, including closing the
                    // prompt, cancels the save.
                    if (response != IX3EditorDialogResponse.Button0)
                    {
                        onComplete(false);
                        return;
                    }

                    // Attach the extension
                    var saveFile = inputString.Trim() + ".rgf";

                    Action finishSave = () =>
                        {
                            // Needs to be a copy because this image will be converted into a preview below, and adding it to the project converts the underlying bytes into something different,
                            // which would mean the final preview is based on a different set of bytes that were loaded from the project. This would cause the file data to be
                            //different between saved instances, which caused several issues.
                            var newGrid = (WriteableBitmap)MainGrid.ToPreviewImage(null, Colors.Black, Colors.LightGray);

                            // Instantiate a bitmap and write out the data    
                            var outputBitmap = new BitmapEncoder(newGrid);
                            // The copy is rendered black on light gray, unlike the black-on-white
                            // on-screen preview, and these encoded bytes are what the project
                            // receives.
                            var outputData = outputBitmap.GetBitmapData();

                            // Save rgf data as a new file
                            PluginHost.Environment.ConvertAndAddImageToCurrentProject(saveFile, outputData, true);

                            // Record last saved part for use in OnClosing (to check whether the image differs from the last saved version)
                            lastSavedCommand = undoStack.Count > 0 ? undoStack.Last.Value : null;

                            onComplete(true);
                        };

                    // A name already in the project needs confirmation before it is overwritten; a
                    // new name saves straight away.
                    if (!PluginHost.Environment.IsFileNameForProjectUnique(saveFile))
                        PluginHost.Environment.ShowWarningDialog(
                            PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ConfirmFileOverwriteDialogPrompt"),
                            PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ConfirmFileOverwriteDialogOk"),
                            PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ConfirmFileOverwriteDialogCancel"),
                            null,
                            response2 =>
                                {
                                    // Declining the overwrite adds nothing and reports false, so a
                                    // close waiting on this save keeps the editor open.
                                    if (response2 == IX3EditorDialogResponse.Button0) finishSave();
                                    else onComplete(false);
                                });
                    else finishSave();
                });

            // Select a new name and save to file
            PluginHost.Environment.ShowStringPromptDialog(
                PluginHost.Environment.GetLocalizedString(ImageEditorResource, "SaveDialogPrompt"),
                PluginHost.Environment.GetLocalizedString(ImageEditorResource, "SaveDialogOk"),
                PluginHost.Environment.FileNameRegexPattern,
                string.Format(PluginHost.Environment.GetLocalizedString(ImageEditorResource, "StringValidationFileName"),
                              PluginHost.Environment.FileNameAllowedCharacters),
                PluginHost.Environment.MaxFileNameLength - ".rgf".Length,
                PluginHost.Environment.GetLocalizedString(ImageEditorResource, "SaveDialogTitle"),
                string.Empty,
                saveFileTextInput);
        }

        public bool CanSave()
        {
            return CurrentState != null && CurrentState.GetType() == typeof(DrawingState);
        }

        #endregion

        #region Commands: Standard Edit menu

        public void OnCut()
        {
            // ToArray takes a snapshot, so later changes to Selection do not alter the clipboard.
            // Clearing the selection then removes the cut pixels from view.
            Clipboard = Selection.ToArray();
            this.UpdateSelection(null);
        }

        public bool CanCut()
        {
            return Selection != null && Selection.Any();
        }

        public void OnDelete()
        {
            // Like OnCut but without touching the clipboard.
            this.UpdateSelection(null);
        }

        public bool CanDelete()
        {
            return Selection != null && Selection.Any();
        }

        public void OnCopy()
        {
            // Besides filling the clipboard, this stamps every selected point into a clone of the
            // main grid as On and passes the clone to Update.
            Clipboard = Selection.ToArray();
            var newGrid = MainGrid.Clone();
            foreach (var point in Selection)
            {
                newGrid[point] = PixelState.On;
            }
            this.Update(newGrid);
        }

        public bool CanCopy()
        {
            return Selection != null && Selection.Any();
        }

        public void OnPaste()
        {
            // Put the contents of the clipboard in the middle of the grid.
            // Work out a translation factor to move it (don't want to mutate the clipboard data structure).

            var bounds = RectInt.BoundingBox(Clipboard);

            // Integer arithmetic centres the clipboard's bounding box. Example on 176 by 128 with
            // bounds Left 10, Top 20, Width 30, Height 10: dx = 88-15-10 = 63 and dy = 64-5-20 =
            // 39.
            var dx = MainGrid.Width / 2 - bounds.Width / 2 - bounds.Left;
            var dy = MainGrid.Height / 2 - bounds.Height / 2 - bounds.Top;
            var translated = Clipboard.Select(point => new PointInt(point.X + dx, point.Y + dy)).ToArray();

            // With an existing selection, dropping it and selecting the pasted points are batched
            // into one command, so a single undo reverts both.
            if (Selection != null && Selection.Any()) Invoke(new BatchCommand(new DropSelectionCommand(), new SelectionCommand(translated)));
            else this.UpdateSelection(translated);

            // Switches to the selection tool so the pasted points can be moved at once.
            CurrentTool = new SelectionTool();
        }

        /// <summary>
        /// onComplete(true) lets the editor close. With unsaved changes the user chooses save,
        /// don't save or cancel, and save closes only if the save itself finishes.
        /// </summary>
        public void OnClosing(Action<bool> onComplete)
        {
            // Check whether there are changes since the file was last saved: prompt user to save or not save
            if (undoStack.Count != 0 && undoStack.Last() != lastSavedCommand)
            {
                var response = PluginHost.Environment.GetLocalizedString(ImageEditorResource, "SaveWarn");
                var response1 = PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ButtonSaveWarnSave");
                var response2 = PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ButtonSaveWarnDontSave");
                var response3 = PluginHost.Environment.GetLocalizedString(ImageEditorResource, "ButtonSaveWarnCancel");

                // Show the dialog
                PluginHost.Environment.ShowMessageDialog(
                                                         response,
                                                         response1,
                                                         response2,
                                                         response3,
                                                         result =>
                                                             {
                                                                 if (result == IX3EditorDialogResponse.Button0)
                                                                 {
                                                                     // The close decision is passed on to Save, so
                                                                     // cancelling the name prompt or the overwrite
                                                                     // warning keeps the editor open.
                                                                     Save(onComplete);
                                                                     return;
                                                                 }
                                                                 // Don't close if the user selects cancel or (effectively) cancel
                                                                 var close = true;
                                                                 // Button2 is the third button (cancel) and Close is
                                                                 // dismissing the dialog; Button1 (don't save) closes
                                                                 // without saving.
                                                                 if (result == IX3EditorDialogResponse.Button2 || result == IX3EditorDialogResponse.Close)
                                                                 {
                                                                     close = false;
                                                                 }
                                                                 onComplete(close);
                                                             });

            }
            else
                onComplete(true);
        }

        public bool CanPaste()
        {
            // Any non-null clipboard enables paste, including an empty array.
            return Clipboard != null;
        }

        public void OnUndo()
        {
            // Move the command from the top of the undo stack to the top of the redo stack...
            var command = undoStack.Last();
            undoStack.RemoveLast();
            command.Revert(this);
            redoStack.AddLast(command);
            // Undoing during the wizard returns to drawing and drops redo, so a reverted wizard
            // step cannot be replayed outside the wizard.
            if (!(CurrentState is DrawingState))
            {
                CurrentState = new DrawingState();
                redoStack.Clear();
            }
            TidyCommandStacks();
        }

        public bool CanUndo()
        {
            return undoStack.Count > 0;
        }

        public void OnRedo()
        {
            // ...and vice versa for redo
            var command = redoStack.Last();
            redoStack.RemoveLast();
            command.Execute(this);
            undoStack.AddLast(command);
            TidyCommandStacks();
        }

        public bool CanRedo()
        {
            return redoStack.Count > 0;
        }

        #endregion

        #region Commands: Text Menu

        public void OnTextStyle1()
        {
            // Picking a text size also closes the text popup.
            CurrentTextSize = TextSize.Normal;
            TextPopupOpen = false;
        }

        public void OnTextStyle2()
        {
            CurrentTextSize = TextSize.Large;
            TextPopupOpen = false;
        }

        public void OnZoomIn()
        {            
            // The count is moved first and clamped back on overflow. Example: at 20, another zoom
            // in sets 21, resets to 20 and returns without rebuilding the grid.
            numZooms += 1;
            if (numZooms > maxZooms) 
            {
                numZooms = maxZooms;
                return;
            }
            var aspectRatio = (float)openedImage.PixelWidth / openedImage.PixelHeight;
            // Zooming out shrinks the width by 10 per step and zooming in grows it by 20.
            // Examples: numZooms = 3 gives 176+60 = 236, and numZooms = -5 gives 176-50 = 126; a
            // non-positive width becomes 1.
            int pixelsForZoomLevel = numZooms < 0 ? PBrickImageWidth + zoomDecrementPixels * numZooms : PBrickImageWidth + zoomIncrementPixels * numZooms;
            ImportImage = new ColorPixelGrid(openedImage, pixelsForZoomLevel <= 0 ? 1 : pixelsForZoomLevel , aspectRatio);
        }

        public void OnZoomOut()
        {
            numZooms -= 1;
            // Lower bound -17, which gives a width of 176-170 = 6 pixels.
            if (numZooms < -(maxZooms-3))
            {
                numZooms = -(maxZooms-3);
                return;
            }
            var aspectRatio = (float)openedImage.PixelWidth / openedImage.PixelHeight;
            int pixelsForZoomLevel = numZooms < 0 ? PBrickImageWidth + zoomDecrementPixels * numZooms : PBrickImageWidth + zoomIncrementPixels * numZooms;
            ImportImage = new ColorPixelGrid(openedImage, pixelsForZoomLevel <= 0 ? 1 : pixelsForZoomLevel, aspectRatio);
        }

        /// <summary>
        /// Called before each open and on wizard cancel, so a new import starts at the base width
        /// of 176.
        /// </summary>
        private void ResetZoom()
        {
            numZooms = 0;
            zoomLevel = 1;
        }

        private void ResetPan()
        {
            PanX = 0;
            PanY = 0;
        }

        #endregion

        #region Wizard interactions

        /// <summary>
        /// Cancel runs on the current state first, then the top undo command is reverted. The redo
        /// list is cleared afterwards so the reverted command cannot be redone, whatever state
        /// Cancel left.
        /// </summary>
        public void OnCancel()
        {
            // Cancel the wizard, then revert to the starting image
            ResetZoom();
            ResetPan();
            CurrentState.Cancel(this);
            OnUndo();
            redoStack.Clear();
            Commands.UpdateCanExecute();
        }

        public void OnNext()
        {
            // The current state decides what the next step is, typically by assigning a new
            // CurrentState.
            CurrentState.Next(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// EnterState runs before Set, so during it CurrentState still returns the previous state.
        /// A null value throws before anything is stored.
        /// </summary>
        public ImageEditorState CurrentState { get { return Get(() => CurrentState); } set { value.EnterState(this); Set(() => CurrentState, value); } }

        public PenSize CurrentPenSize { get { return Get(() => CurrentPenSize); } set { Set(() => CurrentPenSize, value); } }

        public TextSize CurrentTextSize { get { return Get(() => CurrentTextSize); } set { Set(() => CurrentTextSize, value); } }

        public bool TextPopupOpen { get { return Get(() => TextPopupOpen); } set { Set(() => TextPopupOpen, value); } }

        public string RightPaneMessageText { get { return Get(() => RightPaneMessageText); } set { Set(() => RightPaneMessageText, value); } }

        public Visibility WizardButtonsVisible { get { return Get(() => WizardButtonsVisible); } set { Set(() => WizardButtonsVisible, value); } }

        public Visibility ZoomButtonsVisible { get { return Get(() => ZoomButtonsVisible); } set { Set(() => ZoomButtonsVisible, value); } }

        public Visibility ToolsVisible { get { return Get(() => ToolsVisible); } set { Set(() => ToolsVisible, value); } }

        public Visibility ThresholdVisible { get { return Get(() => ThresholdVisible); } set { Set(() => ThresholdVisible, value); } }

        public double Threshold { get { return Get(() => Threshold); } set { Set(() => Threshold, value); } }

        /// <summary>
        /// A new command invalidates the redo history, so redo is cleared before the push. Execute
        /// runs after the command is on the undo list.
        /// </summary>
        public void Invoke(IEditorCommand command)
        {
            // Any command causes redo to be cleared.
            redoStack.Clear();
            undoStack.AddLast(command);
            command.Execute(this);
            TidyCommandStacks();
        }

        private void TidyCommandStacks()
        {  
            // Refreshes enablement of every CanX check, so menus track stack and state changes.
            Commands.UpdateCanExecute();
        }

        #endregion

        #region Tool manipulation of state

        public IEnumerable<PointInt> Clipboard
        {
            get { return Get(() => Clipboard); }

            // Clipboard and Selection raise changing events too, so listeners can see the value
            // before it is replaced.
            set { Set(() => Clipboard, value, PropertySetOptions.EnableChangingEvents | PropertySetOptions.AggregateChanges); }
        }

        public IEnumerable<PointInt> Selection
        {
            get { return Get(() => Selection); }
            set { Set(() => Selection, value, PropertySetOptions.EnableChangingEvents | PropertySetOptions.AggregateChanges); }
        }

        public ColorPixelGrid ImportImage
        {
            get { return Get(() => ImportImage); }
            set { Set(() => ImportImage, value ); }
        }

        public PixelGrid MainGrid
        {
            get { return Get(() => MainGrid); }
            set
            {
                // The old grid is unsubscribed first; otherwise edits to a replaced grid would
                // keep redrawing the preview.
                if (MainGrid != null)
                {
                    MainGrid.Changed -= RedrawPreviewImage;
                }
                Set(() => MainGrid, value);
                if (MainGrid != null)
                {
                    MainGrid.Changed += RedrawPreviewImage;
                    // Redraws immediately so the preview matches a newly assigned grid before its
                    // first change event.
                    RedrawPreviewImage(MainGrid);
                }
            }
        }

        public PixelGrid PreviewGrid
        {
            get { return Get(() => PreviewGrid); }
            set { Set(() => PreviewGrid, value); }
        }

        public ITool CurrentTool { get { return Get(() => CurrentTool); } set { Set(() => CurrentTool, value); } }

        /// <summary>
        /// MemberwiseEquality matters because RedrawPreviewImage may hand back the same image
        /// object it was given.
        /// </summary>
        public ImageSource PreviewImage { get { return Get(() => PreviewImage); } set { Set(() => PreviewImage, value, PropertySetOptions.MemberwiseEquality); } }

        public int PanX { get { return Get(() => PanX); } set { Set(() => PanX, value); } }

        public int PanY { get { return Get(() => PanY); } set { Set(() => PanY, value); } }

        #endregion

        private void RedrawPreviewImage(PixelGridBase<PixelState> grid)
        {
            // The grid argument is ignored and MainGrid is rendered instead. The existing
            // PreviewImage is passed in for ToPreviewImage to draw into or replace.
            PreviewImage = MainGrid.ToPreviewImage(PreviewImage, Colors.Black, Colors.White);
        }

        /// <summary>
        /// Resource set name passed to every GetLocalizedString call in this class.
        /// </summary>
        public static string ImageEditorResource = "ImageEditor";
    }
}

/*
 * Drives ImageEditorViewModel the way its view would, with a TestHost installed as
 * PluginHost.Environment. The host answers dialogs from its queue of responses, records each
 * dialog's prompt, supplies a typed name and a picked file, and holds the project's files in a
 * dictionary keyed by name. Each test gets a new host, a new model on which OnShown has run, and
 * its own temporary directory, which Dispose deletes. Helpers draw a face as one Update, save
 * through the name dialog, write the saved bitmap to disk as a robot graphics file, and open it
 * through the import wizard. The PluginHost collection keeps these tests from running in parallel
 * with others in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using NationalInstruments.X3.PluginInterfaces;
using Xunit;

namespace NationalInstruments.X3.Plugins.ImageEditor.Tests
{
    /// <summary>
    /// The editor's model as its view shows it: a 176 x 128 drawing that is edited through undoable commands, saved
    /// into the project and opened again through the import wizard.
    /// </summary>
    [Collection("PluginHost")]
    public sealed class ImageEditorModelTests : IDisposable
    {
        private readonly TestHost _host = new TestHost();
        private readonly ImageEditorViewModel _model = new ImageEditorViewModel();
        /// <summary>
        /// A GUID-named folder per test keeps the files written by SaveAsRgf from colliding across
        /// tests.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "images" + Guid.NewGuid().ToString("N"));

        public ImageEditorModelTests()
        {
            // The host is installed before OnShown, so everything the model asks of the
            // environment from then on reaches this test's host.
            PluginHost.Environment = _host;
            Directory.CreateDirectory(_directory);
            // What the view does when it is created.
            _model.OnShown();
        }

        public void Dispose()
        {
            // Recursive, because SaveAsRgf may have written files into the folder.
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// A face: an outline, two eyes and a mouth.
        /// </summary>
        private void Draw()
        {
            // Editing a clone leaves the current grid instance untouched, so undo can bring back
            // that very object, which the undo test checks with Assert.Same.
            var grid = _model.MainGrid.Clone();
            grid.DrawRect(10, 10, 60, 40, PixelState.On, PenSize.Small);
            grid.FillRect(25, 20, 3, 3, PixelState.On);
            grid.FillRect(50, 20, 3, 3, PixelState.On);
            grid.DrawLine(25, 40, 55, 35, PixelState.On, PenSize.Medium);
            _model.Update(grid);
        }

        private bool? Close()
        {
            // If OnClosing never calls back before it returns, this stays null and the callers'
            // true/false assertions fail.
            bool? closes = null;
            _model.OnClosing(result => closes = result);
            return closes;
        }

        private ICommand Command(string name)
        {
            return (ICommand)_model.Commands[name];
        }

        private string SaveAsRgf(string name)
        {
            _host.TypedName = name;
            // Button0 at the name prompt accepts the typed name.
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _model.OnSave();
            // The editor hands the project a bitmap; the project keeps it as a robot graphics file.
            var path = Path.Combine(_directory, name.Trim() + ".rgf");
            // The project entry is keyed by the trimmed name plus .rgf but holds bitmap bytes.
            // ToRgf converts them before they are written to disk.
            File.WriteAllBytes(path, RgfConverter.ToRgf(_host.Project[name.Trim() + ".rgf"]));
            return path;
        }

        private void Open(string path)
        {
            _host.PickedFile = new FileInfo(path);
            // OnOpen reads the host's picked file and enters the import wizard rather than
            // replacing the drawing at once.
            _model.OnOpen();
        }

        [Fact]
        public void ANewEditorDrawsWithThePenOnABlankDeviceScreenAndItsPreviewFollowsTheDrawing()
        {
            Assert.Equal(176, _model.MainGrid.Width);
            Assert.Equal(128, _model.MainGrid.Height);
            // The default grid is the 176 x 128 device screen with no '1', meaning no cell is on.
            Assert.DoesNotContain('1', _model.MainGrid.ToString());
            Assert.IsType<DrawingState>(_model.CurrentState);
            Assert.IsType<PenTool>(_model.CurrentTool);
            Assert.Equal("PreviewExplanation", _model.RightPaneMessageText);
            Assert.Equal(Visibility.Visible, _model.ToolsVisible);
            Assert.Equal(Visibility.Collapsed, _model.WizardButtonsVisible);
            Assert.True(Command("Save").CanExecute(null));
            Assert.False(Command("Undo").CanExecute(null));

            // The preview is one pixel a cell, black on white, and is redrawn when the drawing changes in place.
            var preview = (WriteableBitmap)_model.PreviewImage;
            // A direct write to the grid redraws the same preview bitmap in place, which
            // Assert.Same confirms below.
            _model.MainGrid[3, 4] = PixelState.On;
            var pixels = new int[176 * 128];
            preview.CopyPixels(pixels, 176 * 4, 0);
            Assert.Same(preview, _model.PreviewImage);
            // The index is x + y × width, so (3,4) is 3 + 4 × 176 = 707, which is opaque black;
            // its right neighbour stays opaque white.
            Assert.Equal(unchecked((int)0xFF000000), pixels[3 + 4 * 176]);
            Assert.Equal(unchecked((int)0xFFFFFFFF), pixels[4 + 4 * 176]);
        }

        [Fact]
        public void EditsUndoAndRedoInOrderAndANewEditDropsWhatWasUndone()
        {
            var blank = _model.MainGrid;
            int undoChanges = 0;
            // Counting CanExecuteChanged shows that Undo's change of availability is announced,
            // not only reported when asked.
            Command("Undo").CanExecuteChanged += (sender, e) => undoChanges++;
            Draw();
            var face = _model.MainGrid;
            Assert.True(undoChanges > 0);
            Assert.True(Command("Undo").CanExecute(null));

            // Undo and redo swap whole grid instances, so Assert.Same proves the exact earlier
            // grids come back.
            _model.OnUndo();
            Assert.Same(blank, _model.MainGrid);
            Assert.True(_model.CanRedo());
            _model.OnRedo();
            Assert.Same(face, _model.MainGrid);

            _model.OnUndo();
            // OnCreateNew is a new edit made after an undo. It clears redo, and undoing it returns
            // to the blank grid at the bottom of the history.
            _model.OnCreateNew();
            Assert.False(_model.CanRedo());
            _model.OnUndo();
            Assert.Same(blank, _model.MainGrid);
            Assert.False(_model.CanUndo());
        }

        [Fact]
        public void CopyStampsTheSelectionCutKeepsItAndPasteCentresItAsANewSelection()
        {
            var points = new[] { new PointInt(2, 3), new PointInt(5, 7) };
            Assert.False(_model.CanCopy());
            _model.UpdateSelection(points);
            Assert.True(_model.CanCut());

            // Copy puts the points on the clipboard, stamps them into the drawing, and leaves the
            // selection in place.
            _model.OnCopy();
            Assert.Equal(points, _model.Clipboard);
            Assert.Equal(PixelState.On, _model.MainGrid[2, 3]);
            Assert.Equal(PixelState.On, _model.MainGrid[5, 7]);
            Assert.Same(points, _model.Selection);

            // Cut clears the selection, but the clipboard keeps its points, so paste stays
            // available.
            _model.OnCut();
            Assert.Null(_model.Selection);
            Assert.True(_model.CanPaste());

            // The clipboard's bounding box (2,3)-(5,7) is centred on the 176 x 128 grid.
            _model.OnPaste();
            // The numbers fit moving the box's integer centre onto the grid's: 88 − (2+5)/2 = 85
            // across and 64 − (3+7)/2 = 59 down, giving (87,62) and (90,66).
            Assert.Equal(new[] { new PointInt(87, 62), new PointInt(90, 66) }, _model.Selection);
            Assert.IsType<SelectionTool>(_model.CurrentTool);

            // Pasting over a selection drops it into the drawing; one undo lifts it back out and restores it.
            var before = _model.MainGrid.ToString();
            _model.OnPaste();
            Assert.Equal(PixelState.On, _model.MainGrid[87, 62]);
            _model.OnUndo();
            Assert.Equal(new[] { new PointInt(87, 62), new PointInt(90, 66) }, _model.Selection);
            // The drawing text matches the copy taken before the second paste, so the undo left
            // nothing of the stamp behind.
            Assert.Equal(before, _model.MainGrid.ToString());

            // Delete drops the restored selection and leaves its cells off.
            _model.OnDelete();
            Assert.Null(_model.Selection);
            Assert.Equal(PixelState.Off, _model.MainGrid[87, 62]);
        }

        [Fact]
        public void ASelectionAnnouncesItsChangeBeforeAndAfterAndTheSamePointsAgainAreNoChange()
        {
            var events = new List<string>();
            _model.PropertyChanging += (sender, e) => events.Add("changing " + e.PropertyName);
            _model.PropertyChanged += (sender, e) => events.Add("changed " + e.PropertyName);
            _model.Selection = new[] { new PointInt(1, 1) };
            Assert.Equal(new[] { "changing Selection", "changed Selection" }, events);

            events.Clear();
            // Selections compare by their points, not by list identity, so a List with the same
            // point as the earlier array raises no events.
            _model.Selection = new List<PointInt> { new PointInt(1, 1) };
            Assert.Empty(events);
        }

        [Fact]
        public void SavingAddsTheDrawingToTheProjectAsABitmapUnderTheTypedName()
        {
            Draw();
            // Spaces around the name are trimmed before .rgf is added.
            _host.TypedName = " Face ";
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _model.OnSave();

            // Only the name prompt appears, because no file of that name exists yet.
            Assert.Equal(new[] { "SaveDialogPrompt" }, _host.Dialogs);
            var bmp = _host.Project["Face.rgf"];
            // The size is 54 header bytes plus 128 rows of 176 × 3 = 528 bytes. 528 is a multiple
            // of four, so the rows need no padding.
            Assert.Equal(54 + 176 * 3 * 128, bmp.Length);
            Assert.Equal("BM", new string(new[] { (char)bmp[0], (char)bmp[1] }));
            Assert.Equal(176, BitConverter.ToInt32(bmp, 18));
            Assert.Equal(128, BitConverter.ToInt32(bmp, 22));
            Assert.Equal(24, BitConverter.ToInt16(bmp, 28));

            // Rows are stored bottom up, three bytes a pixel: on is black, off light grey.
            Func<int, int, int> pixel = (x, y) => 54 + (127 - y) * 176 * 3 + x * 3;
            // (10,10) is a corner of the outline that Draw makes, so it is black; (11,11) lies
            // just inside it and is off.
            Assert.Equal(new byte[] { 0, 0, 0 }, bmp.Skip(pixel(10, 10)).Take(3));
            Assert.Equal(new byte[] { 0xD3, 0xD3, 0xD3 }, bmp.Skip(pixel(11, 11)).Take(3));
        }

        [Fact]
        public void SavingUnderATakenNameOverwritesOnlyWhenTheUserAgrees()
        {
            // A one-byte entry marks the name as taken, so any longer entry afterwards shows an
            // overwrite.
            _host.Project["Face.rgf"] = new byte[1];
            Draw();
            _host.TypedName = "Face";
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            // Button1 at the overwrite prompt declines, which keeps the one-byte entry.
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button1);
            _model.OnSave();
            Assert.Equal(new[] { "SaveDialogPrompt", "ConfirmFileOverwriteDialogPrompt" }, _host.Dialogs);
            Assert.Single(_host.Project["Face.rgf"]);

            // The first Button0 confirms the name and the second agrees to overwrite.
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _model.OnSave();
            Assert.True(_host.Project["Face.rgf"].Length > 1);
        }

        [Fact]
        public void ASavedDrawingOpensThroughTheImportWizardAsTheSameDrawing()
        {
            Draw();
            var drawing = _model.MainGrid.ToString();
            var path = SaveAsRgf("Face");
            // A robot graphics file begins with its width and then its height, one byte each.
            Assert.Equal(new byte[] { 176, 128 }, File.ReadAllBytes(path).Take(2));

            Open(path);
            // The first wizard step pans the import: the pan tool, zoom buttons and no saving,
            // with the import at its own 176 x 128 size.
            Assert.IsType<WizardResizeState>(_model.CurrentState);
            Assert.IsType<PanTool>(_model.CurrentTool);
            Assert.Equal(Visibility.Visible, _model.ZoomButtonsVisible);
            Assert.False(_model.CanSave());
            Assert.Equal(176, _model.ImportImage.Width);
            Assert.Equal(128, _model.ImportImage.Height);

            _model.OnNext();
            Assert.IsType<WizardThresholdState>(_model.CurrentState);
            // The second step starts at a threshold of 0.3 and has no tool.
            Assert.Equal(0.3, _model.Threshold);
            Assert.Null(_model.CurrentTool);

            _model.OnNext();
            Assert.IsType<DrawingState>(_model.CurrentState);
            // Passing both steps unchanged gives back exactly the drawing that was saved.
            Assert.Equal(drawing, _model.MainGrid.ToString());
        }

        [Fact]
        public void TheWizardPlacesTheImportAtThePanAndItsThresholdDecidesWhatIsDrawn()
        {
            var grid = _model.MainGrid.Clone();
            grid[0, 0] = PixelState.On;
            _model.Update(grid);
            Open(SaveAsRgf("Dot"));
            // The pan sets where the import lands, so the saved dot at (0,0) is drawn at (5,2). At
            // threshold 0 only pure black counts as on.
            _model.PanX = 5;
            _model.PanY = 2;
            _model.OnNext();
            _model.Threshold = 0;
            _model.OnNext();
            Assert.Equal(PixelState.On, _model.MainGrid[5, 2]);
            Assert.Equal(PixelState.Off, _model.MainGrid[0, 0]);
            Assert.Equal(1, _model.MainGrid.ToString().Count(c => c == '1'));

            // At the full threshold every colour counts as black, and the cells left of and above the pan stay off.
            Open(Path.Combine(_directory, "Dot.rgf"));
            _model.PanX = 5;
            _model.PanY = 2;
            _model.OnNext();
            _model.Threshold = 1;
            _model.OnNext();
            Assert.Equal(PixelState.Off, _model.MainGrid[4, 2]);
            Assert.Equal(PixelState.Off, _model.MainGrid[5, 1]);
            // The light grey background also counts at threshold 1, so the far corner is on.
            Assert.Equal(PixelState.On, _model.MainGrid[175, 127]);
        }

        [Fact]
        public void ZoomingScalesTheImportBetweenItsLimitsKeepingItsProportions()
        {
            Open(SaveAsRgf("Blank"));
            // One step in gives 196 x 142, close to the 176 x 128 ratio.
            _model.OnZoomIn();
            Assert.Equal(196, _model.ImportImage.Width);
            Assert.Equal(142, _model.ImportImage.Height);

            for (int i = 0; i < 19; i++)
            {
                _model.OnZoomIn();
            }
            var largest = _model.ImportImage;
            // Twenty steps in reach the upper limit of 576 wide. A further step returns the same
            // image object.
            Assert.Equal(576, largest.Width);
            _model.OnZoomIn();
            Assert.Same(largest, _model.ImportImage);

            for (int i = 0; i < 37; i++)
            {
                _model.OnZoomOut();
            }
            // Thirty-seven steps out reach the lower limit of 6 wide, where zooming out again
            // changes nothing.
            Assert.Equal(6, _model.ImportImage.Width);
            var smallest = _model.ImportImage;
            _model.OnZoomOut();
            Assert.Same(smallest, _model.ImportImage);
        }

        [Fact]
        public void CancellingTheWizardBringsBackTheDrawingFromBeforeTheOpen()
        {
            Draw();
            var drawing = _model.MainGrid;
            Open(SaveAsRgf("Face"));
            // During the wizard the drawing shows a blank grid.
            Assert.DoesNotContain('1', _model.MainGrid.ToString());

            _model.OnCancel();
            Assert.IsType<DrawingState>(_model.CurrentState);
            // Cancel restores the very grid from before the open and leaves no redo step behind.
            Assert.Same(drawing, _model.MainGrid);
            Assert.False(_model.CanRedo());
        }

        [Fact]
        public void ClosingAsksToSaveOnlyUnsavedChangesAndStaysOpenOnCancel()
        {
            // An unchanged drawing closes at once, with no dialog.
            Assert.Equal(true, Close());
            Assert.Empty(_host.Dialogs);

            Draw();
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button2);
            // At the save warning, Button2 and Close keep the editor open, and Button1 closes it
            // without saving.
            Assert.Equal(false, Close());
            _host.Answers.Enqueue(IX3EditorDialogResponse.Close);
            Assert.Equal(false, Close());
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button1);
            Assert.Equal(true, Close());
            Assert.Equal(Enumerable.Repeat("SaveWarn", 3), _host.Dialogs);

            // Save, but cancel the name prompt: the editor stays open.
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _host.Answers.Enqueue(IX3EditorDialogResponse.Close);
            Assert.Equal(false, Close());
            // The cancelled name prompt left the project empty.
            Assert.Empty(_host.Project);

            _host.TypedName = "Face";
            // Button0 at the warning and Button0 at the name prompt save the drawing and let the
            // editor close.
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            Assert.Equal(true, Close());
            Assert.True(_host.Project.ContainsKey("Face.rgf"));

            _host.Dialogs.Clear();
            // After the save the drawing counts as saved, so closing again asks nothing.
            Assert.Equal(true, Close());
            Assert.Empty(_host.Dialogs);
        }

        [Fact]
        public void ClosingStaysOpenWhenTheUserDeclinesToOverwriteATakenName()
        {
            _host.Project["Face.rgf"] = new byte[1];
            Draw();
            _host.TypedName = "Face";
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button0);
            _host.Answers.Enqueue(IX3EditorDialogResponse.Button1);
            // The answers are: save at the warning, confirm the name, then decline the overwrite.
            // The close is refused and the one-byte entry is untouched.
            Assert.Equal(false, Close());
            Assert.Single(_host.Project["Face.rgf"]);
        }
    }
}

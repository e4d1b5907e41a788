using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.Diagnostics;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using DragDrop = NationalInstruments.Core.DragDrop;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Implements a simple scripting system by recording or playback of interactions with a shell.
    /// </summary>
    public static class ShellScripting
    {
        #region Constructors

        /// <summary>
        /// Gets a value indicating whether recording is enabled.
        /// </summary>
        public static bool RecordEnabled
        {
            get => _recordEnabled;
            private set
            {
                _recordEnabled = value;
                if (_recordEnabled)
                {
                    LastRecording = new MemoryStream();
                    _writer = new StreamWriter(LastRecording)
                    {
                        AutoFlush = true
                    };
                }
            }
        }

        /// <summary>
        /// Toggles "scripting" generation - allowing actions within the editor to be recorded.
        /// </summary>
        /// <param name="userInterface">The user interface.</param>
        public static void ToggleRecording(DocumentEditSite userInterface)
        {
            RecordEnabled = !RecordEnabled;

            if (RecordEnabled)
            {
                RegisterHandlers(userInterface);
            }
            else
            {
                RemoveHandlers(userInterface);
            }
        }

        /// <summary>
        /// Gets the LabVIEW journal stream.
        /// </summary>
        public static Stream LastRecording
        {
            get => _lastRecording;

            private set
            {
                if (_lastRecording != null)
                {
                    _writer.Dispose();
                    _lastRecording.Dispose();

                    _writer = null;
                    _lastRecording = null;
                }

                _lastRecording = value;
            }
        }
        #endregion

        #region RecordMethods
        private const string MouseKey = "Mouse";
        private const string PreviewMouseLeftButtonDown = "PreviewMouseLeftButtonDown";
        private const string MouseLeftButtonDown = "MouseLeftButtonDown";
        private const string PreviewMouseMove = "PreviewMouseMove";
        private const string MouseMove = "MouseMove";
        private const string PreviewMouseLeftButtonUp = "PreviewMouseLeftButtonUp";
        private const string MouseLeftButtonUp = "MouseLeftButtonUp";
        private const string MouseEnter = "MouseEnter";
        private const string MouseLeave = "MouseLeave";

        private const string DragOverlayKey = "DragOverlay";
        private const string DragEnter = "DragEnter";
        private const string DragLeave = "DragLeave";
        private const string MethodDragDrop = "DragDrop";

        private const string DragOver = "DragOver";

        private const char Separator = '~';
        private const string UnusedArgs = "unused";

        private const string ValidateKey = "Validate";
        private const string ValidateBoundsCommand = "SelectedBounds";
        private const string ValidVisualCommand = "SelectedVisual";
        private const string ValidateCountMethod = "SelectedCount";

        private const string CommandKey = "Command";
        private const string ExecuteCommand = "Execute";

        private const string SelectionToolKey = "SelectionTool";
        private const string PlacementToolKey = "PlacementTool";
        private const string WiringToolKey = "WiringTool";
        private const string PaletteKey = "Palette";
        private const string RibbonKey = "Ribbon";
        private const string SelectCommand = "Select";
        private const string StartWireCommand = "StartWire";
        private const string EndWireCommand = "EndWire";

        private const string ShellKey = "Shell";
        private const string SwitchEditorCommand = "SwitchEditor";
        private const string ModifierCommand = "Modifier";

        private static readonly MouseEventHandler _dragEnter = (sender, args) => RecordDragEvent(DragEnter, sender, args);
        private static readonly MouseEventHandler _dragLeave = (sender, args) => RecordDragEvent(DragLeave, sender, args);
        private static readonly MouseButtonEventHandler _dragDrop = (sender, args) => RecordDragEvent(MethodDragDrop, sender, args);
        private static readonly MouseEventHandler _dragOver = (sender, args) => RecordDragEvent(DragOver, sender, args);

        private static readonly MouseButtonEventHandler _rootLeftDown = (sender, args) =>
                                                                    RecordMouseEvent(MouseKey, PreviewMouseLeftButtonDown, sender, args);

        private static readonly MouseButtonEventHandler _rootLeftUp = (sender, args) => RecordMouseEvent(MouseKey,
                                                                                                     PreviewMouseLeftButtonUp,
                                                                                                     sender, args);

        private static readonly List<VisualHandler> _visualHandlers = new List<VisualHandler>();
        private static readonly List<DesignerEditControl> _editorsWatched = new List<DesignerEditControl>();

        private static Stream _lastRecording;
        private static TextWriter _writer;
        private static bool _recordEnabled;
        private static bool _wroteModifier;
        private static DateTime _lastCommandTime = DateTime.MinValue;
        private static readonly HashSet<string> _transactionTags = new HashSet<string>();

        public static async Task PlaybackAsync(Stream stream, ICompositionHost host)
        {
            PlaybackInit();
            Verifier.VerifyArgumentIsNotNull(stream, nameof(stream));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));

            stream.Seek(0, SeekOrigin.Begin);
            using (var playStream = new MemoryStream())
            {
                stream.CopyTo(playStream);
                playStream.Seek(0, SeekOrigin.Begin);

                using (var reader = new StreamReader(playStream))
                {
                    while (!reader.EndOfStream)
                    {
                        await PlaybackActionAsync(reader.ReadLine(), host);
                        await AsyncHelpers.YieldWithPriority(host.Dispatcher, PlatformDispatcherPriority.Send);
                    }
                }
            }

            PlaybackFinalize();
        }

        internal static void PlaybackFinalize()
        {
            DragDrop.UseCustomDragAndDrop = false;
        }

        private static void PlaybackInit()
        {
            DragDrop.UseCustomDragAndDrop = true;
        }

        internal class VisualHandler
        {
            internal VisualHandler(string key, UIElement visual)
            {
                Key = key;
                Visual = visual;
                RegisterHandlers();
            }

            internal string Key { get; set; }

            internal UIElement Visual { get; set; }

            internal void RegisterHandlers()
            {
                Visual.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(VisualOnPreviewMouseLeftButtonDown), true);
                Visual.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(VisualOnMouseLeftButtonDown), true);
                Visual.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(VisualOnPreviewMouseLeftButtonUp), true);
                Visual.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(VisualOnMouseLeftButtonUp), true);
                Visual.AddHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(VisualOnPreviewMouseMove), true);
                Visual.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(VisualOnMouseMove), true);
                Visual.AddHandler(UIElement.MouseEnterEvent, new MouseEventHandler(VisualOnMouseEnter), true);
                Visual.AddHandler(UIElement.MouseLeaveEvent, new MouseEventHandler(VisualOnMouseLeave), true);
            }

            internal void UnregisterHandlers()
            {
                Visual.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(VisualOnPreviewMouseLeftButtonDown));
                Visual.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(VisualOnMouseLeftButtonDown));
                Visual.RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, new MouseButtonEventHandler(VisualOnPreviewMouseLeftButtonUp));
                Visual.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(VisualOnMouseLeftButtonUp));
                Visual.RemoveHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(VisualOnPreviewMouseMove));
                Visual.RemoveHandler(UIElement.MouseMoveEvent, new MouseEventHandler(VisualOnMouseMove));
                Visual.RemoveHandler(UIElement.MouseEnterEvent, new MouseEventHandler(VisualOnMouseEnter));
                Visual.RemoveHandler(UIElement.MouseLeaveEvent, new MouseEventHandler(VisualOnMouseLeave));
            }

            private static RoutedEventArgs _lastHandled;

            private void VisualOnMouseLeave(object sender, MouseEventArgs args)
            {
                HandleEvent(MouseLeave, sender, args);
            }

            private void VisualOnMouseEnter(object sender, MouseEventArgs args)
            {
                HandleEvent(MouseEnter, sender, args);
            }

            private void VisualOnMouseLeftButtonUp(object sender, MouseButtonEventArgs args)
            {
                HandleEvent(MouseLeftButtonUp, sender, args);
            }

            private void VisualOnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs args)
            {
                HandleEvent(PreviewMouseLeftButtonUp, sender, args);
            }

            private void VisualOnMouseMove(object sender, MouseEventArgs args)
            {
                HandleEvent(MouseMove, sender, args);
            }

            private void VisualOnPreviewMouseMove(object sender, MouseEventArgs args)
            {
                HandleEvent(PreviewMouseMove, sender, args);
            }

            private void VisualOnMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
            {
                HandleEvent(MouseLeftButtonDown, sender, args);
            }

            private void VisualOnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
            {
                HandleEvent(PreviewMouseLeftButtonDown, sender, args);
            }

            private void HandleEvent(string method, object sender, MouseEventArgs args)
            {
                // The routed events are handled multiple times due to parent visuals also hooked up to the event.
                // Check to make sure that the event hasn't already been handled.
                if (_lastHandled == args)
                {
                    return;
                }

                RecordMouseEvent(Key, method, sender, args);

                // Watch for handledEvent.Handled to be set. Only want the bottom most visual's to record the event.
                // Now that we have seen an event as handled, we can ignore the event on the parent visual.
                if (args.Handled)
                {
                    _lastHandled = args;
                }
            }
        }
        #endregion

        #region Playback & Record

        private static void RegisterHandlers(DocumentEditSite userInterface)
        {
            var root = userInterface.RootVisual.Visual as UIElement;
            if (root == null)
            {
                throw new InvalidOperationException("Can't register scripting handlers if we can't find root visual.");
            }

            userInterface.ActiveEditorChanged += HandleOnActiveEditorChanged;

            DocumentEditSite.GetEditSite(root);
            CommandManager.AddPreviewExecutedHandler(root, HandleCommand);

            var dragElement = (UIElement)VisualTreeWalker.FindVisualChild<DragDropOverlay>(root);
            dragElement.MouseEnter += _dragEnter;
            dragElement.MouseLeave += _dragLeave;
            dragElement.MouseLeftButtonUp += _dragDrop;
            dragElement.MouseMove += _dragOver;

            root.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, _rootLeftDown, true);
            root.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, _rootLeftUp, true);

            if (userInterface.ActiveDocumentEditor != null)
            {
                RegisterDesignerHandlers(userInterface.ActiveDocumentEditor.Designer);
            }

            // this disables standard drag and drop, so playback doesn't actually result in isse drag
            DragDrop.UseCustomDragAndDrop = true;
        }

        private static void HandleOnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs args)
        {
            if (args.ActiveEditor != null)
            {
                RecordAction(ShellKey, SwitchEditorCommand, args.ActiveEditor.GetType().AssemblyQualifiedName);
                RegisterDesignerHandlers(args.ActiveEditor.Designer);
            }
        }

        private static void RegisterDesignerHandlers(DesignerEditControl designer)
        {
            if (designer != null)
            {
                if (!_editorsWatched.Contains(designer))
                {
                    // With VP revamp, the ActiveTool is not available immediately after creating the
                    // editor. Wait until this is available.
                    if (designer.ActiveTool == null)
                    {
                        designer.PropertyChanged -= HandleDesignerEditControlPropertyChanged;
                        designer.PropertyChanged += HandleDesignerEditControlPropertyChanged;
                        return;
                    }

                    var selectionTool = SelectionToolViewModel.GetSelectionTool(designer.ViewModel);
                    if (selectionTool != null)
                    {
                        _visualHandlers.Add(new VisualHandler(SelectionToolKey, (FrameworkElement)selectionTool.View));
                        _visualHandlers.Add(new VisualHandler(SelectionToolKey, selectionTool.SelectionAdorner));
                    }

                    var placementTool = PlacementViewModel.GetPlacementTool(designer.ViewModel);
                    if (placementTool != null)
                    {
                        _visualHandlers.Add(new VisualHandler(PlacementToolKey, (FrameworkElement)placementTool.View));
                    }

                    var wiringTool = WiringToolViewModel.GetWiringTool(designer.ViewModel);
                    if (wiringTool != null)
                    {
                        _visualHandlers.Add(new VisualHandler(WiringToolKey, wiringTool.WiringTool));
                    }

                    designer.ViewModel.TransactionManager.TransactionCommitted += TransactionManagerOnTransactionCommitted;
                    designer.ViewModel.TransactionManager.TransactionStateChanged += TransactionManagerOnTransactionStateChanged;

                    _editorsWatched.Add(designer);
                }
            }
        }

        private static void HandleDesignerEditControlPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(DesignerEditControl.ActiveTool))
            {
                var designer = (DesignerEditControl) sender;
                designer.PropertyChanged -= HandleDesignerEditControlPropertyChanged;
                if (RecordEnabled)
                {
                    RegisterDesignerHandlers(designer);
                }
            }
        }

        private static void RemoveHandlers(DocumentEditSite userInterface)
        {
            var root = userInterface.RootVisual.Visual as UIElement;
            if (root == null)
            {
                throw new InvalidOperationException("Can't register scripting handlers if we can't find root visual.");
            }

            userInterface.ActiveEditorChanged -= HandleOnActiveEditorChanged;
            DocumentEditSite.GetEditSite(root);
            CommandManager.RemovePreviewExecutedHandler(root, HandleCommand);

            var dragElement = (UIElement)VisualTreeWalker.FindVisualChild<DragDropOverlay>(root);
            dragElement.MouseEnter -= _dragEnter;
            dragElement.MouseLeave -= _dragLeave;
            dragElement.MouseLeftButtonUp -= _dragDrop;
            dragElement.MouseMove -= _dragOver;

            root.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, _rootLeftDown);
            root.RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, _rootLeftUp);

            _visualHandlers.ForEach(handler => handler.UnregisterHandlers());
            _visualHandlers.Clear();

            foreach (var designer in _editorsWatched)
            {
                designer.ViewModel.TransactionManager.TransactionCommitted -= TransactionManagerOnTransactionCommitted;
                designer.ViewModel.TransactionManager.TransactionStateChanged -= TransactionManagerOnTransactionStateChanged;
            }
            _editorsWatched.Clear();

            DragDrop.UseCustomDragAndDrop = false;
        }

        private static void TransactionManagerOnTransactionStateChanged(object sender, TransactionEventArgs transactionEventArgs)
        {
            _transactionTags.Clear();
        }

        private static void TransactionManagerOnTransactionCommitted(object sender, TransactionEventArgs transactionEventArgs)
        {
            foreach (var tag in transactionEventArgs.TransactionInfo.Tags)
            {
                if (!_transactionTags.Contains(tag.TagName))
                {
                    _transactionTags.Add(tag.TagName);

                    var tagObject = tag as StartWiringTerminalTransactionTag;
                    if (tagObject != null)
                    {
                        var terminal = tagObject.Terminal.ConnectedWireableTerminal;
                        if (terminal != null)
                        {
                            RecordAction(WiringToolKey, StartWireCommand, terminal.TerminalIdentifier);
                        }
                    }
                    var endTag = tag as EndWiringTransactionTag;
                    if (endTag != null)
                    {
                        var wireableTerminal = endTag.End as WireableTerminal;
                        if (wireableTerminal != null)
                        {
                            RecordAction(WiringToolKey, EndWireCommand, wireableTerminal.TerminalIdentifier);
                        }
                    }
                }
            }
        }

        private static void HandleCommand(object sender, ExecutedRoutedEventArgs args)
        {
            var command = args.Command as ShellRoutedCommand;
            if (command != null && !string.IsNullOrEmpty(command.UniqueId))
            {
                var elapsed = (DateTime.Now - _lastCommandTime).TotalMilliseconds;
                if (elapsed > 500)
                {
                    RecordAction(CommandKey, ExecuteCommand, command.UniqueId);
                    _lastCommandTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Records the action.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="method">The method.</param>
        /// <param name="args">The arguments.</param>
        public static void RecordAction(string key, string method, string args)
        {

            if (RecordEnabled)
            {
                var txt = string.Join(Separator.ToString(CultureInfo.InvariantCulture), key, method, args);
                _writer.WriteLine(txt);
            }
        }

        /// <summary>
        /// Records a mouse event.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="method">The method.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        public static void RecordMouseEvent(string key, string method, object sender, MouseEventArgs args)
        {
            // Record mouse events with an additional entry denoting keyboard modifiers used - if they've changed at all since last record
            var newModifiers = Keyboard.Modifiers != default;
            if (newModifiers || _wroteModifier)
            {
                RecordAction(ShellKey, ModifierCommand, Keyboard.Modifiers.ToString());
                _wroteModifier = newModifiers;
            }
            RecordAction(key, method, args.GetPosition((IInputElement)sender).ToString(CultureInfo.InvariantCulture));
        }

        private static void RecordDragEvent(string method, object sender, MouseEventArgs args)
        {
            if (DragDrop.InDragDrop)
            {
                RecordMouseEvent(DragOverlayKey, method, sender, args);
            }
        }

        #endregion

        #region Playback
        public static async Task<bool> PlaybackActionAsync(string action, ICompositionHost host)
        {
            var userInterface = DocumentEditSite.GuessEditSite(host);
            if (userInterface.ActiveDocumentEditor == null || userInterface.ActiveDocumentEditor.Designer == null)
            {
                return false;
            }

            var parts = action.Split(Separator);
            if (parts.Length != 3)
            {
                return false;
            }

            var key = parts[0];
            var method = parts[1];
            var args = parts[2];

            switch (key)
            {
                case SelectionToolKey:
                    return PlaybackSelectionTool(method, args, userInterface);
                case PlacementToolKey:
                    return PlaybackPlacementTool(method, args, userInterface);
                case WiringToolKey:
                    return await PlaybackWiringToolAsync(method, args, userInterface);
                case DragOverlayKey:
                    return PlayDrag(method, args, userInterface);
                case PaletteKey:
                    return await PlayPaletteAsync(method, args, userInterface);
                case MouseKey:
                    return PlayMouse(method, args, userInterface);
                case ValidateKey:
                    return await PlayValidateAsync(method, args, userInterface);
                case CommandKey:
                    return PlayCommand(method, args, userInterface);
                case RibbonKey:
                    return PlayRibbon(method, args, userInterface);
                case ShellKey:
                    return PlayShell(method, args, userInterface);
                default:
                    break;
            }

            return false;
        }

        private static async Task<bool> PlaybackWiringToolAsync(string method, string args, DocumentEditSite userInterface)
        {
            var wiringToolViewModel = WiringToolViewModel.GetWiringTool(userInterface.ActiveDocumentEditor.Designer.ViewModel);
            Verifier.VerifyArgumentIsNotNull(wiringToolViewModel, nameof(wiringToolViewModel));
            var wiringTool = wiringToolViewModel.WiringTool;

            switch (method)
            {
                case PreviewMouseLeftButtonDown:
                    {
                        var p = ParsePoint(args);
                        var position = new UIPosition(wiringTool, (SMPoint)p);
                        wiringToolViewModel.ProcessPreviewLeftButtonDown(position);
                        return true;
                    }
                case PreviewMouseMove:
                    {
                        var p = ParsePoint(args);
                        var position = new UIPosition(wiringTool, (SMPoint)p);
                        wiringToolViewModel.ProcessPreviewMouseMove(position);
                        return true;
                    }
                case StartWireCommand:
                case EndWireCommand:
                    WiringTerminalAdorner wiringTerminalAdorner = null;

                    await WaitForAsync(() =>
                    {
                        wiringTerminalAdorner = wiringTool.AdornerManager.GetAdorner<WiringTerminalAdorner>(wiringTool);
                        return wiringTerminalAdorner != null;
                    });
                    Verifier.VerifyValueIsNotNull(wiringTerminalAdorner, nameof(wiringTerminalAdorner));

                    var wireableTerminal = (WireableTerminal)wiringTerminalAdorner.TerminalVisuals.Keys.FirstOrDefault(key => ((Terminal)key).TerminalIdentifier == args);
                    wiringToolViewModel.StartOrEndWiringFromTerminal(wireableTerminal, null, false);
                    return true;
            }

            return false;
        }

        private static bool PlayShell(string method, string args, DocumentEditSite userInterface)
        {
            if (userInterface.ActiveDocumentEditor == null )
            {
                throw new InvalidOperationException("Need document editor open to switch to new view.");
            }

            var userEditSite = DocumentEditSite.GetEditSite(userInterface.ActiveDocumentEditor);
            switch (method)
            {
                case SwitchEditorCommand:
                    var editorType = Type.GetType(args);
                    userEditSite.SwitchToEditor(editorType);
                    break;
                case ModifierCommand:
                    ModifierKeys modifiers;
                    if (Enum.TryParse(args, out modifiers))
                    {
                        // Important that this bypasses checking Keyboard.IsKeyDown(),
                        // as that would mess up the wiring gesture.
                        KeyboardHelpersRestrictedHelper.SetKeyboardModifierKeys(modifiers);
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }

        private static bool PlayRibbon(string method, string args, DocumentEditSite userInterface)
        {
            return true;
        }

        private static bool PlayCommand(string method, string args, DocumentEditSite editSite)
        {
            var root = editSite.RootVisual.Visual as UIElement;
            var contentManager = editSite.CommandContentManager;
            IInputElement target = root;
            ICommandEx command = null;
            if (method == ExecuteCommand)
            {
                // When raising commands, the command manager raises the command preview event against the command target 
                // For LabVIEW UI the command target is null, so send the command source element
                command = contentManager.FindCommandFromIdentifier(args);
                if (command != null)
                {
                    // command source is not always an IInputElement, so we need to check
                    target = contentManager.FindCommandSource(command, true) as IInputElement;
                }
                if (command == null)
                {
                    throw new InvalidStateException("Failed to find ribbon command: " + args);
                }
                command.Execute(target, target);
            }
            else
            {
                return false;
            }

            return true;
        }

        private static async Task<bool> PlayValidateAsync(string method, string args, DocumentEditSite userInterface)
        {
            await WaitForAsync(() => method == ValidateCountMethod || userInterface.ActiveSelection.Any());
            var selectedItem = userInterface.ActiveSelection.FirstOrDefault();
            if (selectedItem == null && method != ValidateCountMethod)
            {
                throw new InvalidStateException("Validate failed: No selection found.");
            }

            switch (method)
            {
                case ValidateCountMethod:
                    int expected = int.Parse(args, CultureInfo.InvariantCulture);
                    await WaitForAsync(() => userInterface.ActiveSelection.Count() == expected);
                    int actual = userInterface.ActiveSelection.Count();
                    if (expected != actual)
                    {
                        throw new InvalidStateException(string.Format(CultureInfo.InvariantCulture, "Validate failed: wrong selection count, expected: {0} actual: {1}", expected, actual));
                    }

                    break;
                case ValidateBoundsCommand:
                    var rect = SMRect.Parse(args);
                    await WaitForAsync(() => userInterface.ActiveSelection.Any(s => ((IViewElement)s.Model).Bounds == rect));
                    var expectedRect = ((IViewElement)userInterface.ActiveSelection.First().Model).Bounds;
                    if (rect != expectedRect)
                    {
                        throw new InvalidStateException(string.Format(CultureInfo.InvariantCulture, "Validate failed: model bounds incorrect. Expected {0} Actual {1}", rect, expectedRect));
                    }

                    break;
                case ValidVisualCommand:
                    await WaitForAsync(() => IsValidVisual(selectedItem));

                    if (!IsValidVisual(selectedItem))
                    {
                        throw new InvalidStateException("Validate failed: selected visual is not valid.");
                    }
                    break;
                default:
                    return false;
            }

            return true;
        }

        private static async Task WaitForAsync(Func<bool> test)
        {
            // Timeout if visuals/model hasn't stablized in 10 seconds. This is done to prevent the scripting system from completely hanging
            var start = DateTime.UtcNow;
            while (!test() && DateTime.UtcNow - start < TimeSpan.FromSeconds(10))
            {
                // Yield so the editor can update the model and the visuals
                await Task.Yield();
            }
        }

        private static bool PlayMouse(string method, string args, DocumentEditSite userInterface)
        {
            var point = ParsePoint(args);

            switch (method)
            {
                // Set up dragging information
                case PreviewMouseLeftButtonDown:
                    PlatformMouse.MouseLeftButtonDownPosition =
                        new UIPosition(userInterface.RootVisual, (SMPoint)point);

                    // The playback is a non-blocking async call, so the methods that poll the static members to tell if the button is still down are not going to work.
                    PlatformMouse.SetMouseLeftButtonStateForTest(PlatformMouseButtonState.Pressed);

                    // Disable dragging behaviors. Otherwise, the down position recorded above will not match the down position used to calculate the drag threshold
                    PlatformMouse.DragTimeThreshold = 0;
                    break;
                case PreviewMouseLeftButtonUp:
                    PlatformMouse.SetMouseLeftButtonStateForTest(null);
                    PlatformMouse.DragTimeThreshold = 150;
                    break;
            }

            return true;
        }

        private static Task<bool> PlayPaletteAsync(string method, string args, DocumentEditSite userInterface)
        {
            var palette = userInterface.Host.GetSharedExportedValue<PaletteController>();
            var element = palette.GetPalette(userInterface.ActiveDocument.Envoy, userInterface.ActiveDocumentEditor.ViewModel.PaletteIdentifier, userInterface.ActiveDocument.Envoy.InheritedBindingKeywords)
                                 .GetPaletteElement(args) as PaletteElementLeaf;

            var docInfo = userInterface.ActiveDocumentEditor.EditorInfo;
            string clipboardDataFormat = docInfo.ClipboardDataFormat;
            switch (method)
            {
                case SelectCommand:
                    // There can be multiple palettes to select, so only use the target object here
                    DesignerPalette.SetSelectedPaletteElements(new[]
                    {
                        new MergeScriptData(element.Target, clipboardDataFormat, docInfo.PaletteIdentifier)
                    });
                    break;
            }

            return Task.FromResult(true);
        }

        private static bool PlayDrag(string method, string args, DocumentEditSite userInterface)
        {
            var overlay = DragDrop.GetDragDropOverlay(userInterface.ActiveDocumentEditor);
            var p = ParsePoint(args);
            var position = new UIPosition((UIElement) overlay, (SMPoint)p);
            switch (method)
            {
                case DragEnter:
                    overlay.OnMouseEnter(userInterface.ActiveDocumentEditor, position);
                    break;
                case DragLeave:
                    overlay.OnMouseLeave(userInterface.ActiveDocumentEditor, position);
                    break;
                case DragOver:
                    overlay.PerformDragOver(userInterface.ActiveDocumentEditor, position);
                    break;
                case MethodDragDrop:
                    overlay.OnMouseLeftButtonUp(userInterface.ActiveDocumentEditor, position);
                    break;
                default:
                    return false;
            }

            return true;
        }

        private static Point ParsePoint(string args)
        {
            return Point.Parse(args);
        }

        private static bool PlaybackSelectionTool(string method, string args, DocumentEditSite userInterface)
        {
            var selectionTool = SelectionToolViewModel.GetSelectionTool(userInterface.ActiveDocumentEditor.Designer.ViewModel);
            Verifier.VerifyArgumentIsNotNull(selectionTool, nameof(selectionTool));

            var p = ParsePoint(args);
            var position = new UIPosition(selectionTool.View, (SMPoint)p);
            switch (method)
            {
                case PreviewMouseLeftButtonDown:
                    selectionTool.ProcessLeftMouseButtonDown(position, true);
                    break;
                case MouseLeftButtonDown:
                    selectionTool.ProcessLeftMouseButtonDown(position, false);
                    break;
                case PreviewMouseMove:
                    selectionTool.ProcessPreviewMouseMove(position);
                    break;
                case MouseMove:
                    selectionTool.ProcessMouseMove(position);
                    break;
                case PreviewMouseLeftButtonUp:
                    selectionTool.ProcessPreviewMouseButtonUp(position, DesignerSelectionMode.ButtonClickSelect);
                    break;
                case MouseLeftButtonUp:
                    selectionTool.ProcessMouseLeftButtonUp(position);
                    break;
                case MouseLeave:
                    selectionTool.ProcessMouseLeave(position);
                    break;
                default:
                    return false;
            }

            return true;
        }

        private static bool PlaybackPlacementTool(string method, string args, DocumentEditSite userInterface)
        {
            var placementTool = PlacementViewModel.GetPlacementTool(userInterface.ActiveDocumentEditor.Designer.ViewModel);
            Verifier.VerifyArgumentIsNotNull(placementTool, "tool");

            var p = ParsePoint(args);
            var position = new UIPosition(placementTool.View, (SMPoint)p);
            switch (method)
            {
                case PreviewMouseLeftButtonDown:
                    placementTool.ProcessPreviewMouseLeftButtonDown(position);
                    break;
                case PreviewMouseLeftButtonUp:
                    placementTool.ProcessPreviewMouseLeftButtonUp(position);
                    break;
                case PreviewMouseMove:
                    placementTool.ProcessPreviewMouseMove(position);
                    break;
                case MouseEnter:
                    placementTool.ProcessMouseEnter(position);
                    break;
                case MouseLeave:
                    placementTool.ProcessMouseLeave();
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Records the selection count and, for a single selected item, its model bounds and whether its visual is valid.
        /// </summary>
        /// <param name="editSite">The edit site.</param>
        public static void ValidateSelected(DocumentEditSite editSite)
        {
            int selectedCount = editSite.ActiveSelection.Count();
            RecordAction(ValidateKey, ValidateCountMethod, selectedCount.ToString(CultureInfo.InvariantCulture));

            if (selectedCount == 1)
            {
                // Get the bounds of the only selected item
                var item = editSite.ActiveSelection.First();
                RecordAction(ValidateKey, ValidateBoundsCommand, ((IViewElement)item.Model).Bounds.ToString());

                if (IsValidVisual(item))
                {
                    RecordAction(ValidateKey, ValidVisualCommand, UnusedArgs);
                }
            }
        }

        private static bool IsValidVisual(IViewModel item)
        {
            return !item.View.IsEmpty && UIHelpers.IsRooted(item.View);
        }
        #endregion
    }
}

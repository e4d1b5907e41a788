using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Divelements.SandDock;
using Divelements.SandDock.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Localization;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Shell.Restricted
{
	/// <summary>
	/// This class holds everything necessary to edit a file name by adorning its tab in an adorner layer.
	/// </summary>
	public class DocumentNameEditorAdorner : Adorner
	{
		#region Data

		/// <summary>
		/// The limit covers the name after the extension from the file filter is added, so with
		/// ".ev3p" (5 characters) the typed part may be at most 26 characters (26 + 5 = 31).
		/// </summary>
		private const int MaxFileNameLength = 31;
		/// <summary>
		/// Used only as text in the validation message, where the line breaks put each character
		/// group on its own line. The actual check is done by FileNameRegexPattern.
		/// </summary>
		private const string FileNameAllowedCharacters = "\r\nABCDEFGHIJKLMNOPQRSTUVWXYZ\r\nabcdefghijklmnopqrstuvwxyz\r\n0123456789 _-";
		private const string FileNameRegexPattern = "[^0-9a-zA-Z _-]"; // needs to match FileNameAllowedCharacters
		/// <summary>
		/// These keys are marked handled on key down so they do not reach the surrounding controls
		/// and scroll the screen or move focus away from the editor.
		/// </summary>
		private static readonly List<Key> _keysToEat = new List<Key>()
        {
            Key.Up,
            Key.Down,
            Key.Left,
            Key.Right,
            Key.PageDown,
            Key.PageUp,
            Key.Home,
            Key.End,
			Key.Tab
        };
		private DocumentNameEditorVisual _visual;
		private VisualCollection _visualCollection;
		private DocumentRootWindow _documentWindow;
		/// <summary>
		/// Kept so that Close can put back the title binding that the constructor replaces with a
		/// binding to the text box.
		/// </summary>
		private Binding _previousTitleBinding;
		private string _fileFilter;
		private StoragePathValidationResult _storageError;
		private List<string> _documentNames;
		private bool _cancelled;
		private bool _posHasBeenSet;
		private bool _doSaveOnRename;
		private Point _pos;
		private AdornerLayer _adornerLayer;
		private UIElement _restoreFocus;
		/// <summary>
		/// Commit and close can each be reached from more than one event (Enter, Escape, lost
		/// focus). These flags turn every later call into a no-op.
		/// </summary>
		private bool _alreadyClosed;
		private bool _alreadyCommitted;
		private bool _reactivateEditor = true;
		#endregion

		#region Properties
		/// <summary>
		/// Gets the file filter for the file type of the document.
		/// </summary>
		private string FileFilter
		{
			get
			{
				// Once the document is gone, whatever was cached is returned. This is null if the
				// filter was never computed.
				if (!DocumentStillValid)
				{
					return _fileFilter;
				}
				// Computed once. An overriding model definition type takes precedence over the
				// document type identifier.
				if (_fileFilter == null)
				{
					IDocumentTypeInfo docInfo;
					if (_documentWindow.Document.Envoy.OverridingModelDefinitionType != null)
					{
						docInfo = _documentWindow.Document.DocumentManager.GetDocumentTypeInfo(_documentWindow.Document.Envoy.OverridingModelDefinitionType);
					}
					else
					{
						docInfo = _documentWindow.Document.DocumentManager.GetDocumentTypeInfo(_documentWindow.Document.Envoy.DocumentTypeIdentifier);
					}
					_fileFilter = StringUtilities.MakeFileNameFilter(docInfo.Name, docInfo.FileExtension);
				}
				return _fileFilter;
			}
		}

		/// <summary>
		/// Gets or sets the current work structures file path checked errors
		/// </summary>
		private StoragePathValidationResult FilePathErrors
		{
			get { return _storageError; }
			set { _storageError = value; }
		}
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="documentTabToAdorn">The document tab to adorn</param>
		/// <param name="doSaveOnRename">If true, save the document when it is renamed</param>
		/// <param name="adornerLayer">Created and provided by the environment</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
		public DocumentNameEditorAdorner(FrameworkElement documentTabToAdorn, bool doSaveOnRename, AdornerLayer adornerLayer)
			: base(VisualTreeWalker.FindVisualChild<TextBlock>(documentTabToAdorn))
		{
			_adornerLayer = adornerLayer;
			_doSaveOnRename = doSaveOnRename;
			WindowTab tab = documentTabToAdorn as WindowTab;
			_restoreFocus = KeyboardHelpers.FocusedElement as UIElement;
			_documentWindow = tab.Window as DocumentRootWindow;
			_previousTitleBinding = _documentWindow.GetBindingExpression(ToolWindow.TitleProperty).ParentBinding;

			// Holds the other persistent files in the active project. The document's own current
			// name is excluded, so keeping the current name is not reported as a clash.
			_documentNames = new List<string>();
			if (DocumentStillValid)
			{
				foreach (IReferencedFileProjectItem item in _documentWindow.Document.DocumentManager.ActiveProject.GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>())
				{
					if (item.Persistent && item.Name != _documentWindow.Document.DocumentName)
					{
						_documentNames.Add(item.Name);
					}
				}
			}
			//Create a new visual and add it to an adorner
			{
				string docFileName = string.Empty;
				if (DocumentStillValid)
				{
					docFileName = _documentWindow.Document.DocumentName;
				}
				// The box starts with the name minus its extension. The extension is added back
				// from the file filter when validating and committing.
				_visual = new DocumentNameEditorVisual(AdornedElement as TextBlock, Path.GetFileNameWithoutExtension(docFileName));
				_visual.Background = Brushes.Transparent;
				// Every text input event revalidates, so the error state follows each change,
				// including composed input.
				_visual.ThinTextBox.KeyDown += HandleKeyDown;
				_visual.ThinTextBox.KeyUp += HandleKeyUp;
				_visual.ThinTextBox.TextInput += HandleTextInput;
				TextCompositionManager.AddTextInputUpdateHandler(_visual.ThinTextBox, HandleTextInput);
				TextCompositionManager.AddTextInputStartHandler(_visual.ThinTextBox, HandleTextInput);
				_visualCollection = new VisualCollection(this);
				_visualCollection.Add(_visual);
				Loaded += DocumentNameEditorAdorner_Loaded;
				LostFocus += DocumentNameEditorAdorner_LostFocus;

				// While editing, the tab title follows the text box, so the tab shows the name as
				// it is typed.
				_documentWindow.ClearValue(ToolWindow.TitleProperty);
				Binding b = new Binding("Text");
				b.Source = _visual.ThinTextBox;
				_documentWindow.SetBinding(ToolWindow.TitleProperty, b);
			}
		}

		#region Interaction with TextBox and Inner Visual

		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = ProcessKeyDown(e.Key);
		}

		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			// In certain cases (such as ALT-TAB while in the editor), we need to mark the key as handled
			// to squelch its visual feedback. Otherwise, the editor loses focus and closes.
			// See DCMAT506604 for more information.
			e.Handled = true;
			ProcessKeyUp(e.Key, Keyboard.Modifiers);
		}

		private void HandleTextInput(object sender, TextCompositionEventArgs e)
		{
			UpdateText();
		}

		private void DocumentNameEditorAdorner_Loaded(object sender, RoutedEventArgs e)
		{
			SelectText();
		}

		private void DocumentNameEditorAdorner_LostFocus(object sender, RoutedEventArgs e)
		{
			// Leaving the editor renames only when the name is valid. Otherwise the edit is
			// dropped.
			if (FilePathErrors != StoragePathValidationResult.NoError)
			{
				CancelAndClose();
			}
			else
			{
				CommitTextAndClose();
			}
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Call this method when a key down event comes in. This will give you a value indicating
		/// whether you should handle this key down event or not (otherwise the screen might move
		/// around unexpectedly).
		/// </summary>
		/// <param name="key">The key being pressed</param>
		/// <returns>True if the key should be handled; false otherwise.</returns>
		private bool ProcessKeyDown(Key key)
		{
			bool handled = false;
			if (_keysToEat.Contains(key))
			{
				handled = true;
			}
			// Shift alone is handled and skips validation. Every other key, including the eaten
			// ones, revalidates the text.
			if (key == Key.LeftShift || key == Key.RightShift)
			{
				handled = true;
			}
			else
			{
				UpdateText();
			}
			return handled;
		}

		/// <summary>
		/// Call this method when a KeyUp event comes in (make sure you pass the modifier state).
		/// </summary>
		/// <param name="key">Key being pushed up</param>
		/// <param name="modifiers">Current state of modifiers (like CTRL or SHIFT)</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "modifiers", Justification = "TODO")]
		private void ProcessKeyUp(Key key, ModifierKeys modifiers)
		{
			if (key == Key.Escape)
			{
				_reactivateEditor = true;
				CancelAndClose();
			}
			else if (key == Key.Enter && !_visual.ThinTextBox.AcceptsReturn //Only accept the text when return is pressed explicitly in a single line textbox.
					&& FilePathErrors == StoragePathValidationResult.NoError)
			{
				CommitTextAndClose();
			}
			else
			{
				// Enter with an invalid name also ends up here, so the editor stays open with its
				// message.
				UpdateText();
			}
		}

		/// <summary>
		/// Selects the text to allow the user to enter a new name.
		/// </summary>
		private void SelectText()
		{
			// Deferred to the dispatcher so it runs after the current event, when the adorner has
			// been added to the layer.
			Dispatcher.BeginInvoke(() =>
									{
										// Force AdornerPanel to layout its children to avoid Popup positioning issues when multiple nodes
										// are being edited at the same time. See BugFix DCMAT489582.
										InvalidateArrange();  //Posting the arrange causes children to render in the correct spot for bug DCMAT507108
										if (_visual.ThinTextBox != null)
										{

											_visual.ThinTextBox.Focus();
											_visual.ThinTextBox.SelectAll();
										}
									});
		}

		/// <summary>
		/// Determines whether the document that this adoner is adorning 
		/// is still active, and it's document manager and envoy are still 
		/// accessible.
		/// </summary>
		private bool DocumentStillValid
		{
			get
			{
				return _documentWindow.Document != null && _documentWindow.Editor != null && _documentWindow.Document.Envoy != null && _documentWindow.Document.DocumentManager != null && _documentWindow.Document.DocumentManager.ActiveProject != null;
			}
		}

		/// <summary>
		/// Performs error checking on the text while it is still being updated, so the user has a chance to make
		/// corrections.
		/// </summary>
		private void UpdateText()
		{
			// It's possible that the editor was closed before this occurred, see CAR 374757
			if (!DocumentStillValid)
			{
				return;
			}

			string originalText = _visual.ThinTextBox.Text;
			// The regex checks the raw text, so the dot of the added extension is never flagged.
			// Storage, clash and length checks use the name with its extension.
			string nameWithExtension = StringUtilities.AddPathExtensionIfNeeded(_visual.ThinTextBox.Text, FileFilter);

			FilePathErrors = _documentWindow.Document.DocumentManager.ActiveProject.StorageManager.ValidateStoragePath(nameWithExtension);

			// Need to validate that we don't have a name collision with another document in the project, see CAR 375889
			if (FilePathErrors == StoragePathValidationResult.NoError && _documentNames.Contains(nameWithExtension, StringComparer.OrdinalIgnoreCase))
			{
				FilePathErrors = StoragePathValidationResult.InvalidPath;
			}

			// First assume no problem
			_visual.ThinTextBox.HideValidationMessage();

			// Now check for errors
			if (Regex.Match(originalText, FileNameRegexPattern).Success ||
				nameWithExtension.Length > MaxFileNameLength)
			{
				// Program files get their own wording. All other types use the experiment wording.
				if (StringUtilities.GetFileNameExtension(FileFilter) == ".ev3p")
				{
					_visual.ThinTextBox.ValidationMessage = string.Format(MessagesWarningsErrors.StringValidationProgramName, FileNameAllowedCharacters);
				}
				else
				{
					_visual.ThinTextBox.ValidationMessage = string.Format(MessagesWarningsErrors.StringValidationExperimentName, FileNameAllowedCharacters);
				}
				_visual.ThinTextBox.ShowValidationMessage();
				FilePathErrors = StoragePathValidationResult.InvalidPath;
			}

			// The text width may have changed, so the visual is measured and arranged again.
			InvalidateMeasure();
			InvalidateArrange();
		}

		/// <summary>
		/// Cancels the current name edit and closes the editor.
		/// </summary>
		private void CancelAndClose()
		{
			_cancelled = true;
			Close();
		}

		/// <summary>
		/// Commits the current name and closes the editor.
		/// </summary>
		private void CommitTextAndClose()
		{
			if (_alreadyCommitted)
			{
				return;
			}

			if (DocumentStillValid)
			{
				// Set before the transaction and save run, so a reentrant commit returns at once.
				_alreadyCommitted = true;
				if (!_cancelled && FilePathErrors == StoragePathValidationResult.NoError)
				{ // validation messages are handled in UpdateText
					string name = StringUtilities.AddPathExtensionIfNeeded(_visual.ThinTextBox.Text, FileFilter);
					// Only change the name if it differs from the current document name
					if (name != _documentWindow.Document.DocumentName)
					{
						IReferencedFileProjectItem referencedfileItem = _documentWindow.Document.Envoy as IReferencedFileProjectItem;

						bool canRenameWithStoragePathOnly = !string.IsNullOrEmpty(_documentWindow.Document.DocumentManager.ActiveProject.StoragePath) && !string.IsNullOrEmpty(referencedfileItem.StoragePath);
						using (IActiveTransaction t = _documentWindow.Document.DocumentManager.ActiveProject.TransactionManager.BeginTransaction("Rename Document", TransactionPurpose.User))
						{
							// If the ReferencedFileProjectItem has a full StoragePath already, we can just change that,
							// otherwise we need to change the Filename, Which will cause ProjectBuilder to reconstruct the item.

							if (canRenameWithStoragePathOnly)
								referencedfileItem.StoragePath = name;
							else
								_documentWindow.Document.Envoy.Name = new QualifiedName(name);
							t.Commit();
						}
						// The save happens only on the storage-path branch, and only when the
						// constructor asked for it.
						if (canRenameWithStoragePathOnly && _doSaveOnRename)
						{
							_documentWindow.Document.DocumentManager.SaveDocument(_documentWindow.Document, name, null);
						}
					}
				}
			}
			// After a commit, focus returns to the element that held it before and the editor is
			// activated again.
			_reactivateEditor = true;
			Close();
		}

		private void Close()
		{
			if (_alreadyClosed)
			{
				return;
			}
			_alreadyClosed = true;
			// The original title binding is restored before removal, so the tab shows the
			// document's real title again.
			_documentWindow.SetBinding(ToolWindow.TitleProperty, _previousTitleBinding);
			_adornerLayer.Remove(this);
			if (_reactivateEditor)
			{
				Control control = _restoreFocus as Control;
				if (control != null)
				{
					control.Focus();
				}
				if (DocumentStillValid)
				{
					_documentWindow.Editor.Activate();
				}
			}
		}
		#endregion

		/// <summary>
		/// Gets the number of visual children of this adorner.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				if (_visualCollection != null)
				{
					return _visualCollection.Count;
				}
				return 0;
			}
		}

		/// <summary>
		/// Returns the visual child at the given index.
		/// </summary>
		/// <param name="index">The zero-based index of the child in the collection.</param>
		/// <returns>The child element, or null if there are no children.</returns>
		protected override Visual GetVisualChild(int index)
		{
			if (_visualCollection != null)
			{
				return _visualCollection[index];
			}
			return null;
		}

		/// <summary>
		/// When overridden in a derived class, positions child elements and determines
		/// a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object
		/// should use to arrange itself and its children.</param>
		/// <returns></returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			if (_visualCollection != null)
			{
				FrameworkElement e = AdornedElement as FrameworkElement;
				Rect rect = UIHelpers.GetVisualBoundingRect(e, null);
				rect.Width = _visual.DesiredSize.Width;
				rect.Height = _visual.DesiredSize.Height;
				// The position is taken from the first arrange and reused afterwards, so the
				// editor stays put as the box grows. Margins are subtracted so the text lines up
				// with the tab title.
				if (!_posHasBeenSet)
				{
					_posHasBeenSet = true;
					_pos.X = rect.X - _visual.Margin.Left;
					_pos.Y = rect.Y - _visual.Margin.Top;
				}
				rect.X = _pos.X;
				rect.Y = _pos.Y;
				_visual.Arrange(rect);
			}
			return finalSize;
		}

		/// <summary>
		/// Measures the inner visual and returns its desired size.
		/// </summary>
		/// <returns>Desired size.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
		protected override Size MeasureOverride(Size constraint)
		{
			if (_visualCollection != null)
			{
				Transform t = null;
				try
				{
					// If this throws ArgumentException, the visual keeps its current render
					// transform.
					t = AdornedElement.TransformToVisual(this) as Transform;
				}
				catch (ArgumentException)
				{
					//Do nothing, the render transform will be the default.
				}
				if (t != null)
				{
					_visual.RenderTransform = t;
				}
				//On TextBlocks, work with whatever size they are.  If not, let them be
				//arranged normally.
				if (!(AdornedElement is TextBlock))
				{
					//Set the size of the Visual to be the size of the element
					//that's being adorned.  Warning, for this to work, the
					//Visual has to inherit from FrameworkElemnt. Otherwise,
					//Width and Height won't be defined
					_visual.Width = AdornedElement.DesiredSize.Width;
					_visual.Height = AdornedElement.DesiredSize.Height;
				}

				//Tell it to measure itself
				_visual.Measure(constraint);

				//Return the desired size for this
				return _visual.DesiredSize;
			}
			return new Size();  //We didn't measure anything, return generic size.
		}
	}
}

using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
	#region Using directives

	using System;
	using System.Windows;
	using System.Windows.Media;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;

	#endregion

	/// <summary>
	/// A base class for allowing text editing.  Element is derived from CurrentText, which 
	/// is used to get a reasonable proxy for both setting and getting the properties that
	/// need updated while the user is editing. After the edit occurs, the results are
	/// pushed onto the underlying element.
	/// </summary>
	public abstract class TextEditor
	{
		/// <summary>
		/// Never null; the setter and AdornedElement both turn null into an empty string.
		/// </summary>
		private String _currentText = string.Empty;
		private FrameworkElement _adornedElement;

		/// <summary>
		/// The text as defined by the FrameworkElement.
		/// </summary>
		protected abstract String AdornedElementText
		{
			get;
		}

		/// <summary>
		/// When a transaction isn't available, call this to set the text.
		/// </summary>
		/// <param name="value">The text to set.</param>
		protected abstract void ManuallySetText(String value);

		/// <summary>
		/// Gets the name of the property that is exposed for editing.
		/// </summary>
		/// <returns>The name of the edited property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		protected abstract string GetPropNameForElement();

		/// <summary>
		/// Protected constructor, initializes the TextEditor instance member variables.
		/// </summary>
		/// <param name="textEditable">ITextEditable instance for the TextEditor to use.</param>
		/// <param name="adornedElement">FrameworkElement within textEditable that has the TextProperty.</param>
		protected TextEditor(ITextEditable textEditable, FrameworkElement adornedElement)
		{
			Verifier.VerifyArgumentIsNotNull(adornedElement, "adornedElement");
			Verifier.VerifyArgumentIsNotNull(textEditable, "textEditable");

			TextEditable = textEditable;
			AdornedElement = adornedElement;
		}

		/// <summary>
		/// Gets and sets the current text, which is used to as a proxy for the actual
		/// underlying text while the user is editing. Setting this property pushes the
		/// new value onto the underlying element.
		/// </summary>
		public string CurrentText
		{
			get
			{
				return _currentText;
			}

			set
			{
				if (value == null)
				{
					value = String.Empty;
				}

				// Equal text returns early, so no transaction is opened for an unchanged value.
				if (value != _currentText)
				{
					_currentText = value;

					// Hack:  The text editor only works with transactions - so if something
					// just changed the text without a transaction, we'll just take the hit
					// and make one with no undo-redo cost and no event notification.
					IActiveTransaction transaction = BeginTransaction(String.Empty, TransactionPurpose.NonUser);
					// EndTransaction pushes CurrentText onto the element, so _currentText must be
					// assigned before this call.
					EndTransaction(transaction);
					if (transaction == null)
					{
						// Without a transaction the text is written straight to the control and
						// skips ITextEditable.SetText.
						ManuallySetText(value);
					}
				}
			}
		}

		/// <summary>
		/// Begins the editing operation.
		/// </summary>
		public virtual void BeginEdit()
		{
		}

		/// <summary>
		/// Finishes the edit on an element.
		/// </summary>
		public virtual void FinishEdit()
		{
			if (this.TextEditable != null &&
				this.Element.TransactionManager != null)
			{
				// Wraps TextEditable.FinishEdit so the change it makes is recorded as one non-user
				// transaction.
				IActiveTransaction transaction = Element.TransactionManager.BeginTransaction("finish edit", TransactionPurpose.NonUser);
				this.TextEditable.FinishEdit(AdornedElement);
				transaction.Commit();
			}
		}

		/// <summary>
		/// Customizes the text (foreground, etc) of the given TextBox to match that
		/// of overlaying text currently.
		/// </summary>
		/// <param name="box">TextBox to customize.</param>
		public virtual void CustomizeTextBox(TextBox box)
		{
			box.Background = Brushes.Transparent;
			box.Foreground = AdornedElementForeground;
			box.Text = CurrentText;
			TextEditable.CustomizeTextBox(box);
		}

		/// <summary>
		/// Creates a TextEditor corresponding to the given FrameworkElement.
		/// </summary>
		/// <param name="editableText">Element with ITextEditable service.</param>
		/// <param name="source">FrameworkElement to create the TextEditor from.</param>
		/// <returns>A TextEditor instance corresponding to the given element.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "TODO-Idon'tknowwhythiscannotbethebasetype")]
		public static TextEditor CreateTextEditor(ITextEditable editableText, FrameworkElement source)
		{
			TextEditor texteditor = null;
			// Type checks run on the modeled visual, not the wrapper that was passed.
			source = DesignerNodeHelpers.ModeledVisualFromElement(source);

			if (source is TextBlock)
			{
				texteditor = new TextBlockTextEditor(editableText, (TextBlock)source);
			}
			else if (source is ContentControl)
			{
				texteditor = new ContentControlTextEditor(editableText, (ContentControl)source);
			}
			else if (source is Selector)
			{
				texteditor = new SelectorTextEditor(editableText, (Selector)source);
			}

			// Null when the visual is none of the handled types; callers must check for it.
			return texteditor;
		}

		/// <summary>
		/// Edits the element that was positioned in a specified direction relative to the AdornedElement.
		/// </summary>
		/// <param name="dir">The direction in regards to the Adorned element in which to edit.</param>
		/// <returns>The FrameworkElement "newly" edited.</returns>
		public virtual FrameworkElement EditNewElement(TextEditorNavigation dir)
		{
			if (TextEditable != null)
			{
				IActiveTransaction transaction
					= BeginTransaction("edit new element", TransactionPurpose.NonUser);
				FrameworkElement fe = TextEditable.EditText(AdornedElement, dir);
				if (transaction != null)
				{
					transaction.Commit();
				}

				if (fe != null)
				{
					return fe;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the Foreground for the FrameworkElement currently being edited.
		/// </summary>
		protected Brush AdornedElementForeground
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether the Foreground of the adorned element has been explicitly set.
		/// </summary>
		protected Boolean AdornedElementForegroundSet
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the FrameworkElement being edited.
		/// </summary>
		public FrameworkElement AdornedElement 
		{
			get
			{
				return _adornedElement;
			}

			private set
			{
				_adornedElement = value;
				// Element depends on TextEditable, so the constructor must set TextEditable before
				// AdornedElement.
				Element = DesignerNodeHelpers.GetModelForVisual(_adornedElement);
				String adornedText = TextEditable.GetText(_adornedElement);
				if (adornedText == null)
				{
					adornedText = String.Empty;
				}
				// Sets the field directly so no transaction is started during construction.
				_currentText = adornedText;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Element"/> (Framework) being edited.
		/// </summary>
		protected Element Element
		{
			get;
			set;
		}

		/// <summary>
		/// Gets the textEditable service associated with the element being edited.
		/// </summary>
		protected ITextEditable TextEditable
		{
			get;
			private set;
		}

		private IActiveTransaction BeginTransaction(String description, TransactionPurpose purpose)
		{
			IActiveTransaction transaction = null;
			ITransactionManager manager = this.Element.TransactionManager;

			if (manager != null)
			{
				transaction = manager.BeginTransaction(description, purpose);
			}

			return transaction;
		}

		private void EndTransaction(IActiveTransaction transaction)
		{
			if (transaction != null)
			{
				if (TextEditable != null)
				{
					TextEditable.SetText(AdornedElement, CurrentText);
				}

				transaction.Commit();
			}
		}

		/// <summary>
		/// A "hack" to make TextBlocks fill up the layout root correctly.
		/// </summary>
		/// <param name="layoutRoot">The Grid that is the parent of this TextEditor.</param>
		internal virtual void MeasureOverride(Grid layoutRoot)
		{
		}
	}
}

using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Design
{
    // Written new (309's array element view and 351's test panel label derive from it; 267's text nodes look for it as a
    // variable's view): the view of a text element, a content control bound to the text element's view model, whose
    // text it edits in a text box.

    /// <summary>
    /// The view of a text element (a label or a text content): a content control bound to the element's view model.
    /// </summary>
    public class TextContentElementView : ContentControl, IElementPresentation
    {
        /// <summary>Initializes a new instance of the <see cref="TextContentElementView"/> class.</summary>
        public TextContentElementView()
        {
            DefaultStyleKey = typeof(TextContentElementView);
        }

        /// <summary>Gets the view model the view shows, or null before it is bound.</summary>
        public IViewElementViewModel ViewModel { get; private set; }

        /// <summary>Gets the text box the view edits its element's text in (its content, made when the view is bound to a
        /// text element's view model and has no content of its own; 267's text node focuses it to edit a new variable's
        /// name), or null.</summary>
        public TextBox TextBox => Content as TextBox;

        /// <summary>Gets whether binding the view makes the view model its data context (true by default; a view shown
        /// inside another's data context, as an array's element, keeps that one).</summary>
        protected virtual bool SetDataContextOnBind => true;

        /// <inheritdoc />
        public virtual void BindToElement(IViewElementViewModel viewModel)
        {
            ViewModel = viewModel;
            if (SetDataContextOnBind)
            {
                DataContext = viewModel;
            }
            if (Content == null && viewModel is ITextContentElementViewModel)
            {
                var textBox = new TextBox();
                textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(ITextContentElementViewModel.TransactedText)) { Source = viewModel });
                Content = textBox;
            }
        }
    }
}

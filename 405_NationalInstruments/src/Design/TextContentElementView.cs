using System.Windows.Controls;

namespace NationalInstruments.Design
{
    // Written new (309's array element view and 351's test panel label derive from it; 267's text nodes look for it as a
    // variable's view): the view of a text element, a content control bound to the text element's view model.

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
        }
    }
}

using System.ComponentModel;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Wraps a call to <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.HtmlContentProvider"/>
    /// to allow us to display platform-specific views via HTML.
    /// </summary>
    internal class TextNodeHtmlContentProvider : HtmlContentProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// Built on first use and reused for every later GetContent call.
        /// </summary>
        private PlatformVisual _parameterInfoControl;
        private object _childControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextNodeHtmlContentProvider"/> class.
        /// </summary>
        /// <param name="htmlSnippet">The html snippet to give to the base <see cref="HtmlContentProvider"/></param>
        public TextNodeHtmlContentProvider(string htmlSnippet) : base(htmlSnippet)
        {
        }

        /// <summary>
        /// Gets the content from the base <see cref="HtmlContentProvider"/> and adds it to the
        /// <see cref="TextNodeHtmlContentProvider.ChildControl"/> property, then evaluates the
        /// <see cref="ParameterInfoControl"/>
        /// template and inserts the output into that view, for display on the underlying UI framework
        /// </summary>
        /// <returns>The platform-specific ParameterInfoControl control, with the text node HTML inserted</returns>
        public override object GetContent()
        {
            // The wrapper is created only while the field still holds the null visual. Its
            // DataContext is this provider, so the template can bind to ChildControl.
            if (_parameterInfoControl == PlatformVisual.NullVisual)
            {
                _parameterInfoControl = new ParameterInfoControl{DataContext = this};
            }
            // The HTML content is fetched again on every call. Setting it through the property
            // raises PropertyChanged, so the reused wrapper shows the new content.
            ChildControl = base.GetContent();
            return _parameterInfoControl.AsPlatformSpecificView;
        }

        /// <summary>
        /// The underlying <see cref="HtmlContentProvider"/> content that should be displayed in the control template
        /// of <see cref="ParameterInfoControl" /> when it is displayed to the user
        /// </summary>
        public object ChildControl
        {
            get { return _childControl; }
            // A change notification is raised on every set, even when the value is unchanged.
            set
            {
                _childControl = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Occurs when there is a property change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied first, so a handler removed on another thread between the
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

using System;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// A basic implementation of <see cref="IDocumentEditControlInfo"/>
    /// suitable for simple document editors.
    /// </summary>
    /// <typeparam name="T">The type of object to insantiate to edit documents.</typeparam>
    public class DocumentEditControlInfo<T> : IDocumentEditControlInfo where T : DocumentEditControl, new()
    {
        private Document _document;
        private string _name;
        private ImageSource _largeImage;
        private ImageSource _mediumImage;
        private ImageSource _smallImage;
        private IDocumentEditControlInfo _nextLevelOfDetailEditor;
        private Element _rootElement;
        
        #region Constructors and Destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEditControlInfo&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="rootElement">The root element being edited.</param>
        /// <param name="name">The name.</param>
        /// <param name="largeImagePath">The large image path.</param>
        /// <param name="smallImagePath">The small image path.</param>
        public DocumentEditControlInfo(Document document, Element rootElement, string name, string largeImagePath, string smallImagePath) :
            this(document, rootElement, name, largeImagePath, string.Empty, smallImagePath, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEditControlInfo&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="rootElement">The root element being edited.</param>
        /// <param name="name">The name.</param>
        /// <param name="largeImagePath">The large image path.</param>
        /// <param name="mediumImagePath">The medium image path.</param>
        /// <param name="smallImagePath">The small image path.</param>
        public DocumentEditControlInfo(Document document, Element rootElement, string name, string largeImagePath, string mediumImagePath, string smallImagePath) :
            this(document, rootElement, name, largeImagePath, mediumImagePath, smallImagePath, null)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEditControlInfo&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="rootElement">The root element being edited.</param>
        /// <param name="name">The name.</param>
        /// <param name="largeImagePath">The large image path.</param>
        /// <param name="smallImagePath">The small image path.</param>
        /// <param name="nextEditor">The next level of detail (reduced simplified editor) if any.</param>
        public DocumentEditControlInfo(Document document, Element rootElement, string name, string largeImagePath, string smallImagePath, IDocumentEditControlInfo nextEditor) :
            this(document, rootElement, name, largeImagePath, string.Empty, smallImagePath, nextEditor)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEditControlInfo&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <param name="rootElement">The root element being edited.</param>
        /// <param name="name">The name.</param>
        /// <param name="largeImagePath">The large image path.</param>
        /// <param name="mediumImagePath">The medium image path.</param>
        /// <param name="smallImagePath">The small image path.</param>
        /// <param name="nextEditor">The next level of detail (reduced simplified editor) if any.</param>
        public DocumentEditControlInfo(Document document, Element rootElement, string name, string largeImagePath,
            string mediumImagePath, string smallImagePath, IDocumentEditControlInfo nextEditor)
        {
            // The document is kept for CreateEditor, which reads its Host and adds each new editor
            // to its Editors list, so it must not be null by then.
            _document = document;
            // A null root element means this editor claims every element; see EditsModelElement.
            _rootElement = rootElement;
            _name = name;
            // Null or empty image paths leave the matching image null, so callers of LargeImage,
            // MediumImage and SmallImage must allow for a missing image.
            if (!string.IsNullOrEmpty(largeImagePath))
            {
                // Images are resolved against the assembly of T, so the paths are relative to the
                // editor type's resources, not to this class.
                _largeImage = ResourceHelpers.LoadBitmapImage(typeof(T), largeImagePath);
            }
            if(!string.IsNullOrEmpty(mediumImagePath))
            {
                _mediumImage = ResourceHelpers.LoadBitmapImage(typeof(T), mediumImagePath);
            }
            if(!string.IsNullOrEmpty(smallImagePath))
            {
                _smallImage = ResourceHelpers.LoadBitmapImage(typeof(T), smallImagePath);
            }
            _nextLevelOfDetailEditor = nextEditor;
            // Every instance starts as a principal editor; callers that should stay out of
            // document file menus set this to false after construction.
            PrincipalEditor = true;
        }
        #endregion
        #region IDocumentEditControlInfo Members
        /// <summary>
        /// Returns the name of the ribbon tab control that the multi-document edit control
        /// should maintain for this tab. This should be empty string if the
        /// editor doesn't host any ribbon items itself and the document hosting the edit
        /// should use the tab.
        /// </summary>
        public virtual string RibbonTabName
        {
            // Empty means the editor hosts no ribbon items of its own and the hosting document's
            // tab is used; subclasses override to name their own tab.
            get { return string.Empty; }
        }
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Gets the large image.
        /// </summary>
        /// <value>The large image.</value>
        public ImageSource LargeImage
        {
            get { return _largeImage; }
        }
        /// <summary>
        /// Gets the medium sized image.
        /// </summary>
        /// <value>The medium sized image.</value>
        public ImageSource MediumImage
        {
            get { return _mediumImage; }
        }
        /// <summary>
        /// Gets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public ImageSource SmallImage
        {
            get { return _smallImage; }
        }        
        /// <summary>
        /// The document.
        /// </summary>
        public Document Document
        {
            get { return _document; }
        }
        /// <summary>
        /// Creates an editor for this document. This callback is invoked on demand
        /// the first time an editor's content is needed because this can be expensive.
        /// </summary>
        public virtual DocumentEditControl CreateEditor()
        {
            // A new editor is built on every call, so each call adds another entry to
            // Document.Editors.
            DocumentEditControl editor = new T();
            // Imports are satisfied before EditorInfo is set and before the editor joins the
            // document, so imported parts are available to anything those steps trigger.
            AttributedModelServices.SatisfyImportsOnce(Document.Host.CompositionContainer, editor);
            editor.EditorInfo = this;
            Document.Editors.Add(editor);
            // The new() constraint makes the instance a T, so this cast never yields null.
            return editor as T;
        }
        /// <summary>
        /// Gets the next level of detail editor (if any is defined). Generally this is used
        /// by list box control hosting document editors (the window shell design view uses
        /// this property for the primary page in the designer toolbar list box). It is also
        /// used by the statemachine designer for displaying in reduced complexity versions
        /// of those documents.
        /// </summary>
        public IDocumentEditControlInfo NextLevelOfDetailEditor
        {
            get { return _nextLevelOfDetailEditor; }
        }
        /// <summary>
        /// True if this editor represents the primary editor for the document. For example
        /// the file document editors return false for this property to don't show up in document
        /// file menus. The state design window returns true for example since you can switch
        /// to editing different state content within the context of the document.
        /// </summary>
        public bool PrincipalEditor { get; set; }
        /// <summary>
        /// Returns true if the editor is used to edit the given element
        /// </summary>
        public bool EditsModelElement(Element element)
        {
            // With no root element the editor accepts any element, including ones from other
            // files.
            if (_rootElement == null)
                return true;
            // The element must not be null here when a root is set. Both descendants and the root
            // itself count as edited.
            if (element.IsDescendantOf(_rootElement) || element == _rootElement)
                return true;
            return false;
        }
        /// <inheritdoc />
        public object DataContext
        {
            get
            {
                // The root element is what the editor binds to, and is null when the editor covers
                // the whole document.
                return _rootElement;
            }
        }
        
        /// <inheritdoc />
        public Type EditorType
        {
            get
            {
                return typeof(T);
            }
        }
        #endregion
    }
}

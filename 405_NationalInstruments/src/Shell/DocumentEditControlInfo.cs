using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// An editor of a document made by an edit control of type <typeparamref name="T"/>: what it edits, its name and
    /// images, and the keywords its commands are bound by (the edit control's type, then the base edit control's).
    /// </summary>
    /// <typeparam name="T">The type of the edit control.</typeparam>
    public class DocumentEditControlInfo<T> : IDocumentEditControlInfo, IEditControlFactory
        where T : DocumentEditControl, new()
    {
        /// <summary>
        /// Describes an editor.
        /// </summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="dataContext">What it edits.</param>
        /// <param name="name">Its name.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it shows.</param>
        /// <param name="largeImagePath">The path of its large image (a resource path).</param>
        /// <param name="smallImagePath">The path of its small image (a resource path).</param>
        public DocumentEditControlInfo(string uniqueId, Document document, object dataContext, string name, string paletteIdentifier, string largeImagePath, string smallImagePath)
        {
            UniqueId = uniqueId;
            Document = document;
            DataContext = dataContext;
            Name = name;
            PaletteIdentifier = paletteIdentifier;
            LargeImagePath = largeImagePath;
            SmallImagePath = smallImagePath;
        }

        /// <summary>
        /// Describes an editor whose root element may be worked out when it is asked for (309's
        /// DiagramDocumentEditControlInfo&lt;T&gt;, the diagram editors of 351 and 381).
        /// </summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="rootElement">The root element it shows.</param>
        /// <param name="determineRootElement">Works out the root element when it is asked for (null: the one given).</param>
        /// <param name="name">Its name.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it shows.</param>
        /// <param name="largeImagePath">The path of its large image.</param>
        /// <param name="mediumImagePath">The path of its medium image.</param>
        /// <param name="smallImagePath">The path of its small image.</param>
        public DocumentEditControlInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath)
            : this(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
        {
            _determineRootElementOfInfo = determineRootElement;
            MediumImagePath = mediumImagePath;
        }

        private readonly Func<Element> _determineRootElementOfInfo;

        /// <inheritdoc />
        public string UniqueId { get; }

        /// <inheritdoc />
        public Document Document { get; }

        /// <inheritdoc />
        public object DataContext { get; }

        /// <inheritdoc />
        public virtual Element RootElement => _determineRootElementOfInfo?.Invoke() ?? DataContext as Element;

        /// <summary>
        /// Gets whether the editor edits a model element: by default, the root element and the elements under it.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>True when the editor edits the element.</returns>
        public virtual bool EditsModelElement(Element element)
        {
            var root = RootElement;
            return root != null && element != null && (ReferenceEquals(root, element) || root.IsAncestorOf(element));
        }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public virtual string PaletteIdentifier { get; }

        /// <summary>Gets the path of the editor's large image.</summary>
        public string LargeImagePath { get; }

        /// <summary>Gets or sets the path of the editor's medium image.</summary>
        public string MediumImagePath { get; protected set; }

        /// <summary>Gets the path of the editor's small image.</summary>
        public string SmallImagePath { get; }

        /// <summary>Gets the editor's large image: the image at <see cref="LargeImagePath"/> in the edit control's
        /// assembly, or none.</summary>
        public virtual PlatformImage LargeImage => LoadImage(LargeImagePath);

        /// <summary>Gets the editor's small image: the image at <see cref="SmallImagePath"/> in the edit control's
        /// assembly, or none.</summary>
        public virtual PlatformImage SmallImage => LoadImage(SmallImagePath);

        private static PlatformImage LoadImage(string path) => string.IsNullOrEmpty(path) ? default(PlatformImage) : ResourceHelpers.LoadImage(typeof(T), path);

        /// <summary>Gets or sets the path of the icon of the palette the editor shows.</summary>
        public string PaletteIconPath { get; protected set; }

        /// <inheritdoc />
        public Type EditorType => typeof(T);

        /// <inheritdoc />
        public bool ActivateViaKeyboard { get; set; } = true;

        /// <inheritdoc />
        public virtual string ClipboardDataFormat { get; set; }

        /// <summary>Gets or sets the id of the configuration pane (a tool window) the edit site shows when it switches
        /// to the editor, or null for none.</summary>
        public string DefaultConfigurationPane { get; set; }

        /// <summary>
        /// Gets the keywords the editor's commands are bound by, from the most derived: the edit control's type, then
        /// the base edit control's.
        /// </summary>
        public virtual IEnumerable<BindingKeyword> BindingKeywords
        {
            get
            {
                yield return EditorType.FullName;
                yield return typeof(DocumentEditControl).FullName;
            }
        }

        /// <summary>
        /// Makes the edit control of the editor.
        /// </summary>
        /// <returns>The edit control.</returns>
        public virtual T CreateEditControl() => new T();

        /// <summary>Gives the data context of the editor's new edit control.</summary>
        /// <param name="editControl">The edit control.</param>
        /// <returns>What the editor edits.</returns>
        protected virtual object CreateDataContext(T editControl) => DataContext;

        DocumentEditControl IEditControlFactory.CreateEditControl()
        {
            var editControl = CreateEditControl();
            editControl.DataContext = CreateDataContext(editControl);
            return editControl;
        }
    }

    /// <summary>
    /// An editor whose edit control of type <typeparamref name="T"/> is driven by a view model of type
    /// <typeparamref name="TViewModel"/>; the root element it shows may be worked out when it is asked for.
    /// </summary>
    /// <typeparam name="TViewModel">The type of the edit control's view model.</typeparam>
    /// <typeparam name="T">The type of the edit control.</typeparam>
    public class DocumentEditControlViewModelInfo<TViewModel, T> : DocumentEditControlInfo<T>
        where TViewModel : DocumentEditControlViewModel, new()
        where T : DocumentEditControl, new()
    {
        private readonly Func<Element> _determineRootElement;

        /// <summary>
        /// Describes an editor.
        /// </summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="rootElement">The root element it shows.</param>
        /// <param name="determineRootElement">Works out the root element when it is asked for (null: the one given).</param>
        /// <param name="name">Its name.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it shows.</param>
        /// <param name="largeImagePath">The path of its large image.</param>
        /// <param name="mediumImagePath">The path of its medium image.</param>
        /// <param name="smallImagePath">The path of its small image.</param>
        public DocumentEditControlViewModelInfo(string uniqueId, Document document, Element rootElement, Func<Element> determineRootElement,
            string name, string paletteIdentifier, string largeImagePath, string mediumImagePath, string smallImagePath)
            : base(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
        {
            _determineRootElement = determineRootElement;
            MediumImagePath = mediumImagePath;
        }

        /// <summary>
        /// Describes an editor whose root element is the one given.
        /// </summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="rootElement">The root element it shows.</param>
        /// <param name="name">Its name.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it shows.</param>
        /// <param name="largeImagePath">The path of its large image.</param>
        /// <param name="smallImagePath">The path of its small image.</param>
        public DocumentEditControlViewModelInfo(string uniqueId, Document document, Element rootElement, string name, string paletteIdentifier,
            string largeImagePath, string smallImagePath)
            : this(uniqueId, document, rootElement, null, name, paletteIdentifier, largeImagePath, null, smallImagePath)
        {
        }

        /// <summary>
        /// Describes an editor of an element with a display name and no palette or images (259's distribution editor).
        /// </summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="element">The root element it shows.</param>
        /// <param name="displayName">Its name.</param>
        public DocumentEditControlViewModelInfo(string uniqueId, Document document, Element element, string displayName)
            : this(uniqueId, document, element, null, displayName, null, null, null, null)
        {
        }

        /// <inheritdoc />
        public override Element RootElement => _determineRootElement?.Invoke() ?? base.RootElement;

        /// <summary>
        /// Makes the view model of the editor's edit control.
        /// </summary>
        /// <param name="editControl">The edit control.</param>
        /// <returns>The view model.</returns>
        public virtual TViewModel CreateViewModel(T editControl) => new TViewModel { EditControl = editControl };

        /// <summary>Gives the data context of the editor's new edit control: its view model.</summary>
        /// <param name="editControl">The edit control.</param>
        /// <returns>The view model.</returns>
        protected override object CreateDataContext(T editControl) => CreateViewModel(editControl);
    }

    /// <summary>An editor that makes its edit control itself, with its data context.</summary>
    internal interface IEditControlFactory
    {
        /// <summary>Gets the id of the configuration pane the edit site shows with the editor, or null.</summary>
        string DefaultConfigurationPane { get; }

        /// <summary>Makes the edit control of the editor, its data context set.</summary>
        DocumentEditControl CreateEditControl();
    }

    /// <summary>Makes the edit controls of editors.</summary>
    /// <summary>Makes editors outside an edit site.</summary>
    public static class DocumentEditControlInfoExtensions
    {
        /// <summary>Makes the editor's edit control, initialized for the editor in no edit site (its host places it, as
        /// 212's compare document places each side's editor), and gives its view model.</summary>
        /// <param name="editorInfo">The editor.</param>
        /// <returns>The view model of the new edit control (a plain one when the edit control has none).</returns>
        public static DocumentEditControlViewModel CreateEditorViewModel(this IDocumentEditControlInfo editorInfo)
        {
            var editControl = DocumentEditControlInfos.CreateEditControl(editorInfo);
            editControl.Initialize(editorInfo, null);
            return editControl.ViewModel ?? new DocumentEditControlViewModel { EditControl = editControl };
        }
    }

    internal static class DocumentEditControlInfos
    {
        /// <summary>Makes the edit control of an editor: the one the editor makes, else one of its editor type whose
        /// data context is what the editor edits.</summary>
        public static DocumentEditControl CreateEditControl(IDocumentEditControlInfo editorInfo)
        {
            var editControl = (editorInfo as IEditControlFactory)?.CreateEditControl();
            if (editControl == null)
            {
                editControl = (DocumentEditControl)Activator.CreateInstance(editorInfo.EditorType);
                editControl.DataContext = editorInfo.DataContext;
            }
            return editControl;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Interface provider for defining contextual ribbon tab groups.
	/// </summary>
	public interface IContextualRibbonTabGroup
	{
		/// <summary>
		/// The weight that context switching will use to order which context is more important.
		/// </summary>
		double ContextWeight { get; }

		/// <summary>
		/// Get the context for this particular tab group given the SourceFile environment
		/// being displayed in a new Document window.
		/// </summary>
		/// <returns>Context of the environment</returns>
		RibbonContextualTabGroup CreateEditingContext();

		/// <summary>
		/// Give the list of tabs defined for a particular context.
		/// </summary>
		/// <returns>List of <see cref="RibbonTab"/> in this context</returns>
		IEnumerable<RibbonTab> CreateTabs();
	}

	/// <summary>
	/// Metadata of <see cref="IContextualRibbonTabGroup"/>.
	/// </summary>
	public interface IContextualRibbonTabGroupInfo
	{
		/// <summary>
		/// Name of the context for this particular tab group given the SourceFile environment
		/// being displayed.
		/// </summary>
		string ContextName { get; }

		/// <summary>
		/// List of alias names contributing ribbon tab in this context.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		IEnumerable<String> AliasName { get; }

		/// <summary>
		/// List of alias names contributing ribbon tab in this context even when it is not the active ribbon tab.
		/// </summary>
		[System.ComponentModel.DefaultValue(null)]
		IEnumerable<String> WhenActiveAliasName { get; }
	}
	
	/// <summary>
	/// Facade for a resource item rendered by <see cref="NationalInstruments.SourceModel.Designer"/>.
	/// Abstracts away the details of having a model, a design-time view, and a run-time view.
	/// </summary>
	/// <remarks>
	/// Designer items are used as proxies for drag-and-drop, and also for determining run-time
	/// behavior of XAML drop effects.
	/// </remarks>
	public interface IDesignerItem
	{
		/// <summary>
		/// Model
		/// </summary>
		Element Model { get; }

		/// <summary>
		/// ViewModel
		/// </summary>
		IElementViewModel ViewModel { get; }

		/// <summary>
		/// XAML view (design time).
		/// </summary>
		FrameworkElement View { get; }

		/// <summary>
		/// Query the designer item for a service.
		/// </summary>
		/// <typeparam name="T">Service to be queried</typeparam>
		/// <returns>Service of the designer item</returns>
		T QueryService<T>() where T : class;
	}

	/// <summary>
	/// Describes a view on a source file. Represents editing "submodel" opportunities with a given
	/// source file.
	/// </summary>
	/// <remarks>
	/// Source files may have multiple document editors registered to support a variety of
	/// ways to edit information in the model. For example, a vertical split "reduced information" view
	/// called a front panel, a horizontal split from a function designer to a code explorer called a 
	/// block diagram, and a container wall around both that provides menus and layout tabs. Each
	/// of these is a DocumentEditControl describing submodels of the source file that the editor
	/// can edit.
	/// </remarks>
	public interface IDocumentEditControlInfo
	{
		/// <summary>
		/// Name of the editor.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Large image representing the editor.
		/// </summary>
		ImageSource LargeImage { get; }

		/// <summary>
		/// Medium image representing the editor.
		/// </summary>
		ImageSource MediumImage { get; }

		/// <summary>
		/// Small image representing the editor.
		/// </summary>
		ImageSource SmallImage { get; }

		/// <summary>
		/// Indicates whether an editor is a principal editor or not.
		/// </summary>
		bool PrincipalEditor { get; }

		/// <summary>
		/// Document to edit.
		/// </summary>
		Document Document { get; }

		/// <summary>
		/// Create an editor for the <see cref="Document"/>.
		/// </summary>
		/// <returns>Created editor</returns>
		DocumentEditControl CreateEditor();

		/// <summary>
		/// Returns next level of detail editor.
		/// <example>The Block Diagram's editor Info returns Code Editor's document edit control info, 
		///          the Code Editor's document edit control info returns null if model language is
		///          LabVIEW. The Block Diagram becomes 'root' of the chain of info objects.  >
		/// </example>
		/// </summary>
		IDocumentEditControlInfo NextLevelOfDetailEditor { get; }

		/// <summary>
		/// Returns <see langword="true"/> if an editor supports editing the provided model element, otherwise <see langword="false"/>.
		/// </summary>
		/// <param name="element">Element to edit</param>
		/// <returns><see langword="true"/> if an editor supports editing the provided model element, otherwise <see langword="false"/></returns>
		bool EditsModelElement(Element element);

		/// <summary>
		/// Data context of the editor.
		/// </summary>
		object DataContext { get; }

		/// <summary>
		/// Type of the editor to be used.
		/// </summary>
		Type EditorType { get; }

		/// <summary>
		/// Name of the ribbon tab being represented by the current document edit control info.
		/// </summary>
		string RibbonTabName { get; }
	}

	/// <summary>
	/// Interface to buffer information about project and its documents, opening/closing of projects 
	/// and documents and managing existing opened documents.
	/// </summary>
	public interface IDocumentManager : System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Asynchronously opens a project located in the specified path.
		/// <example> 
		/// <code>
		/// documentService.OpenProject(true, "SourceFiles\Project.iwproj", (success, exception) => ...
		/// </code>
		/// </example></summary>
		/// <param name="promptToCloseExisting">Indicates whether user is to be prompted to save unsaved changes 
		/// before opening the project.</param>
		/// <param name="storageType">StorageType for the project</param>
		/// <param name="projectStorageName">path of project file within storage type</param>
		/// <param name="openComplete">Callback to be invoked when opening a project is complete, 
		/// returns a boolean to indicate if successful and exception if it failed</param>
		void OpenProject(bool promptToCloseExisting, IStorageType storageType, string projectStorageName, Action<bool, Exception> openComplete);

		/// <summary>
		/// Asynchronously closes any existing opened project including all associated source files.
		/// </summary>
		/// <param name="promptToSave">Indicates whether user is to be prompted to save unsaved changes 
		/// before closing the project.</param>
		/// <param name="closeComplete">Callback to be invoked when closing a project is complete with 
		/// a boolean indicating whether project was closed successfully</param>
		void CloseProject(bool promptToSave, Action<bool> closeComplete);

		/// <summary>
		/// Asynchronously creates and opens a new project.
		/// </summary>
		/// <param name="promptToCloseExisting">Indicates whether user is to be prompted to save unsaved changes 
		/// before opening the project.</param>
		/// <param name="storageType">storage type of project to create</param>
		/// <param name="createComplete">Callback to be invoked when creating a project is complete, 
		/// with a boolean indicating whether the project was created successfully</param>
		void NewProject(bool promptToCloseExisting, IStorageType storageType, Action<bool> createComplete);

		/// <summary>
		/// Imports project structure and content from a Zip stream.
		/// </summary>
		/// <param name="zipStream">Zip Stream to be imported</param>
		/// <returns>True, if successfully imported</returns>
		bool ImportProjectFromZip(Stream zipStream);

		/// <summary>
		/// Tries to import specified file or directory using the specified target and operation.
		/// </summary>
		/// <param name="name">Name of the file</param>
		/// <param name="stream">Contents of the file</param>
		/// <param name="parent">Intended parent or null to use the active project</param>
		/// <param name="openEditor">Indicates whether the editor for the imported file should be opened</param>
		/// <returns>Success/failure</returns>
		bool TryImportFile(string name, Stream stream, Envoy parent, bool openEditor);

		/// <summary>
		/// Binds <see cref="NationalInstruments.SourceModel.Document"/> with a <see cref="SourceFile"/>.
		/// </summary>
		/// <param name="sourceFile">Instance of <see cref="SourceFile"/> to be bound</param>
		/// <returns>Bound document</returns>
		Document BindDocument(SourceFile sourceFile);

		/// <summary>
		/// Binds <see cref="NationalInstruments.SourceModel.Document"/> with a <see cref="Envoy"/>.
		/// </summary>
		/// <param name="envoy">Instance of <see cref="Envoy"/> to be bound</param>
		/// <returns>Bound document</returns>
		Document BindDocument(Envoy envoy);

		/// <summary>
		/// Attempts to return a bound document from the specified envoy, but only if one was already bound.
		/// </summary>
		/// <remarks>
		/// A document will automatically become bound when a single document editor is
		/// asked to edit it. To avoid this, use this method to pick up a document only if one
		/// was already bound (to something else, or the same document).
		/// </remarks>
		/// <param name="envoy">The envoy to locate a document.</param>
		/// <returns>The document bound to an envoy or null if one was not already bound.</returns>
		Document GetAlreadyBoundDocument(Envoy envoy);

		/// <summary>
		/// Remove a particular envoy (and by association, its document) from the project.
		/// </summary>
		/// <param name="envoy">The envoy to remove from the project.</param>
		void RemoveFromProject(Envoy envoy);

		/// <summary>
		/// Gets observable collection of opened documents.
		/// </summary>
		ObservableCollection<Document> OpenDocuments { get; }

		/// <summary>
		/// Indicates whether a document is currently open or not
		/// </summary>
		/// <param name="document">Document to test for being open.</param>
		/// <returns>True if document is in collection, false otherwise</returns>
		bool IsOpen(Document document);

		/// <summary>
		/// Closes the editor on the provided document.
		/// </summary>
		/// <param name="document">Document to be closed</param>
		/// <param name="promptToSave">Indicates whether user is to be prompted 
		/// to save unsaved changes before closing the document</param>
		/// <param name="closeComplete">Callback to be invoked when closing a document is complete, with a boolean
		/// indicating whether closing is successful or not</param>
		void CloseDocument(Document document, bool promptToSave, Action<bool> closeComplete);

		/// <summary>
		/// Asynchronously closes all opened documents in active project, prompting the user first if 
		/// no changes must be saved.
		/// </summary>
		/// <param name="promptToSave">Indicates whether user is to be prompted to save unsaved changes 
		/// before closing the document</param>
		/// <param name="closeComplete">Callback to be invoked when all documents are closed, with a boolean
		/// indicating whether or not the documents were successfully closed</param>
		void CloseAll(bool promptToSave, Action<bool> closeComplete);

		/// <summary>
		/// Checks to see if prompt is necessary when closing this document and then does save.
		/// </summary>
		/// <param name="document">Document to be saved</param>
		/// <param name="prompt">Indicates whether user is to be prompted 
		/// to save unsaved changes before closing the document</param>
		/// <param name="saveComplete">Callback to be invoked when saving is complete</param>
		void PromptToSaveOnClose(Document document, bool prompt, SaveComplete saveComplete);

		/// <summary>
		/// Asynchronously saves a single document either transient or persistent.
		/// </summary>
		/// <param name="document">Document that is to be saved</param>
		/// <param name="storagePath">The path where document is to be saved</param>
		/// <param name="saveComplete">Callback to be invoked when saving is complete</param>
		void SaveDocument(Document document, string storagePath, SaveComplete saveComplete);

		/// <summary>
		/// Asynchronously saves all modified/unsaved persistent/transient documents 
		/// and the any referenced documents associated with the opened project.
		/// </summary>
		/// <param name="saveComplete">Callback to be invoked when saving of all documents is complete</param>
		void SaveAll(Action<bool> saveComplete);

		/// <summary>
		/// Asynchronously saves the project, the project file, and all the
		/// referenced documents.
		/// </summary>
		/// <param name="saveComplete">Callback to be invoked when project is saved</param>
		void SaveProject(SaveComplete saveComplete);

		/// <summary>
		/// Edits the document using its default editor.
		/// 
		/// The editor used is IDocument.EditorTypes[0]
		/// </summary>
		/// <param name="document">The document to edit</param>
		/// <param name="activateExisting">Activates the existing editor, if one is found.
		/// <para>If false, will allow multiple editors to open.</para></param>
		void EditDocument(Document document, bool activateExisting);

		/// <summary>
		/// Creates and edits a document using the default (first) editor provided in the document's own list of editors.
		/// Returns the created DocumentEditControl so that the editor can be customized and diagram syncing enabled between the created editor and other editors.
		/// </summary>
		/// <param name="document">Document to be edited</param>
		/// <returns>Created document edit control</returns>
		IHostedDocumentEditor CreateHostedEditor(Document document);

		/// <summary>
		/// Edits the document using an explicit editor type.
		/// 
		/// The editor type must be one of the EditorTypes of the document.
		/// </summary>
		/// <param name="document">Document to be edited</param>
		/// <param name="initialEditorType">Type of the editor</param>
		/// <param name="activateExisting">Activates the existing editor, if one is found.
		/// <para>If false, will allow multiple editors to open.</para></param>
		void EditDocument(Document document, Type initialEditorType, bool activateExisting);

		/// <summary>
		/// Asynchronously creates a document of a specified type and title.
		/// </summary>
		/// <param name="documentType">Type of document to be created</param>
		/// <param name="parent">Associated folder or project for the new document</param>
		/// <returns>The created document, or null if creation failed</returns>
		Document CreateNewDocument(string documentType, Envoy parent);

		/// <summary>
		/// Creates a document of a specified type and title, with an option for transient creation.
		/// </summary>
		/// <param name="documentType">Type of document</param>
		/// <param name="parent">Parent of document</param>
		/// <param name="persistent">True to create a persistent document, false to create a transient one</param>
		/// <returns>Returns the created document or null if document could not be created</returns>
		Document CreateNewDocument(string documentType, Envoy parent, bool persistent);

		/// <summary>
		/// Gets the open document with the given name.
		/// </summary>
		/// <param name="documentName">Name of the document to retrieve</param>
		/// <returns>Returns located document or null</returns>
		Document GetDocumentByName(string documentName);

		///<summary>
		/// Delete source file from the member set, delete <see cref="DefinitionReference"/> from the specified project file and
		/// attempt deleting file on disk.
		///</summary>
		/// <param name="document">Document to be deleted</param>
		/// <param name="prompt">Indicates whether prompt comes up or not</param>
		/// <param name="deleteComplete">Callback that is set when deletion is complete</param>
		void DeleteSourceFileReference(SourceFileReference document, bool prompt, SaveComplete deleteComplete);

		/// <summary>
		/// Asynchronously Exports the opened project and all its source files to the specified Zip stream.
		/// </summary>
		/// <param name="resultStream">The stream to save project data to</param>
		/// <param name="exportComplete">The delegate to be invoked when export is complete with success/failure</param>
		void ExportProjectToZipStream(Stream resultStream, Action<bool> exportComplete);

		///<summary>
		/// Gets the currently active <see cref="Project"/>.
		///</summary>
		Project ActiveProject { get; }

		///<summary>
		/// Gets the default <see cref="SourceFile"/> of active <see cref="Project"/>.
		///</summary>
		SourceFile ActiveProjectFile { get; }

		/// <summary>
		/// Provides icon of the document type to be displayed in the project explorer
		/// of type <see cref="Envoy"/>.
		/// </summary>
		/// <param name="document">Document to get the icon for</param>
		/// <param name="kind">kind of icon to get</param>
		/// <returns>Image source for the icon for the specified document</returns>
		ImageSource GetIconForSourceFileReference(SourceFileReference document, DocumentTypeIconKind kind);

		/// <summary>
		/// Provides icon of the sourceFile type to be displayed in the project explorer
		/// of type <see cref="Document"/>.
		/// </summary>
		/// <param name="document">Document to get the icon for</param>
		/// <param name="kind">kind of icon to get</param>
		/// <returns>Image source for the icon for the specified document</returns>
		ImageSource GetIconForDocument(Document document, DocumentTypeIconKind kind);

		/// <summary>
		/// Returns icon corresponding to the specified document type.
		/// </summary>
		/// <param name="modelDefinitionType">Type of document to retrieve the icon for</param>
		/// <param name="kind">kind of icon to retrieve</param>
		/// <returns>Requested image source</returns>
		ImageSource GetIconForDocumentType(string modelDefinitionType, DocumentTypeIconKind kind);

		/// <summary>
		/// Returns DocumentTypeInfo of specified document type.
		/// </summary>
		/// <param name="modelDefinitionType">Type of document to be returned</param>
		/// <returns>DocumentTypeInfo of the specified document type</returns>
		IDocumentTypeInfo GetDocumentTypeInfo(string modelDefinitionType);

		/// <summary>
		/// Returns document type information of the provided Envoy.
		/// </summary>
		/// <param name="envoy">Envoy to get the document type info from</param>
		/// <returns>Document type info for the provided Envoy</returns>
		IDocumentTypeInfo GetDocumentTypeInfo(Envoy envoy);

		///<summary>
		/// Returns a filter to be used in a FileDialog for a particular modelDefinitionType.
		/// Use this when you want to limit the types of files shown in a save dialog for instance.
		///</summary>
		///<param name="modelDefinitionType">Type of document for which to return the filename filter.</param>
		///<param name="overridingModelDefinitionType">Type of document that can override the file suffix to be used in the name filter.</param>
		///<returns></returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Filename", Justification = "TODO")]
		string GetDocumentTypeFilenameFilter(string modelDefinitionType, string overridingModelDefinitionType);

		/// <summary>
		/// Returns the filter to be used while opening a document.
		/// </summary>
		string OpenDocumentFilter { get; }

		/// <summary>
		/// Returns the create new command to be used for the given document type
		/// </summary>
		/// <param name="modelDefinitionType">Type of document for which the create new command will be returned</param>
		/// <returns>create new command</returns>
		System.Windows.Input.ICommand GetCreateNewCommand(string modelDefinitionType);

		/// <summary>
		/// Gets list of supported open project commands.
		/// </summary>
		IEnumerable<System.Windows.Input.RoutedCommand> OpenProjectCommands { get; }
	}

	/// <summary>
	/// Interface implemented on factory providers for documents.
	/// </summary>
	public interface IDocumentType
	{
		/// <summary>
		/// Create a document.
		/// </summary>
		Document CreateDocument();

		/// <summary>
		/// Creates a project-file item based on the given input parameters.
		/// </summary>
		/// <param name="project">The project object that will be passed to the <see cref="CreateDefinitionReferenceEvent"/>.</param>
		/// <param name="fileName">Name of the new file.</param>
		/// <param name="filePath">Path of the new file on disk.</param>
		/// <returns>The <see cref="DefinitionReference"/> if it's successful.</returns>
		DefinitionReference CreateProjectItemForFile(Project project, string fileName, string filePath);

		/// <summary>
		/// Creates a project-file item based on the given input parameters.
		/// </summary>
		/// <param name="project">The project object that will be passed to the <see cref="CreateDefinitionReferenceEvent"/>.</param>
		/// <param name="fileName">Name of the new file.</param>
		/// <param name="relativeFilePath">Relative path of the new file within the storage type.</param>
		/// <param name="fileExtension">Extension to be used on the new file.</param>
		/// <param name="fileStream">Stream containing file contents</param>
		/// <returns>The <see cref="DefinitionReference"/> if it's successful.</returns>
		DefinitionReference CreateProjectItemForStream(Project project, string fileName, string relativeFilePath, string fileExtension, Stream fileStream);

		/// <summary>
		/// Allows the document type to create a name other than the default one provided by <see cref="IDocumentManager.CreateNewDocument"/>.
		/// </summary>
		/// <returns>The document name to use or null to use the default name</returns>
		string OverrideDefaultDocumentName { get; }
	}
}

using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (declared in no part; 351's and 381's VI icon editor, 238's icon editor and 212's compare views name it):
// the editor of a document's icon and connector pane — its edit control, its view model and its editor description —
// and the edit control of an icon shown as a document of its own.
namespace NationalInstruments.PlatformFramework.Resources
{
    /// <summary>The icon editor's name.</summary>
    public partial class LocalizedStrings
    {
        /// <summary>Gets the name of the icon and connector pane editor.</summary>
        public static string IconEditControlInfo_IconEditorControlName { get { return ResourceManager.GetString("IconEditControlInfo_IconEditorControlName", resourceCulture); } }
    }
}

namespace NationalInstruments.Design
{
    /// <summary>
    /// The edit control of a document's icon and connector pane; documents derive their own (the VI's, a diagram's).
    /// </summary>
    public class IconAndConnectorPaneDocumentEditControl : DocumentEditControl
    {
        /// <summary>Starts the edit control, then adds its document alert (<see cref="AddDocumentAlert"/>); an edit control
        /// that shows nothing else shows its connector pane editor's list view.</summary>
        protected override void Initialize()
        {
            base.Initialize();
            if (Content == null && DataContext is IconAndConnectorPaneDocumentEditViewModel viewModel)
            {
                Content = new ListViewEditorControl(viewModel.ConnectorPaneEditorViewModel);
            }
            AddDocumentAlert();
        }

        /// <summary>Adds the alert the document shows while the icon editor is active; none by default.</summary>
        protected virtual void AddDocumentAlert()
        {
        }
    }

    /// <summary>
    /// The edit control of an icon shown as a document of its own (its view model: <see cref="IconDocumentEditViewModel"/>;
    /// 206's composition cache names it as the diagram type of the icon editor's view models, 309's class icon commands
    /// show only in it).
    /// </summary>
    public class IconDocumentEditControl : IconAndConnectorPaneDocumentEditControl
    {
        /// <summary>The clipboard format of the icon editor's content (238's diagram document gives it to its icon editor).</summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + "Icon", "Icon");
    }

    /// <summary>
    /// The view model of an icon and connector pane editor.
    /// </summary>
    public class IconAndConnectorPaneDocumentEditViewModel : DocumentEditControlViewModel
    {
        private static ICommandEx _connectionHeaderCommand;
        private static ICommandEx _editConnectorPaneCommand;

        /// <summary>Gets the group of the connection commands in a panel's configuration pane.</summary>
        public static ICommandEx ConnectionHeaderCommand => _connectionHeaderCommand ??= new ShellRelayCommand
        {
            UniqueId = "NI.IconAndConnectorPane:ConnectionHeaderCommand",
            LabelTitle = "Connections"
        };

        /// <summary>Gets the command that opens the connector pane for editing; routed to the editors that bind it.</summary>
        public static ICommandEx EditConnectorPaneCommand => _editConnectorPaneCommand ??= new ShellRoutedCommand
        {
            UniqueId = "NI.IconAndConnectorPane:EditConnectorPaneCommand",
            LabelTitle = "Edit Connector Pane"
        };

        private ConnectorPaneEditorViewModel _connectorPaneEditorViewModel;

        /// <summary>Gets the editor's connector pane editor (made on first use).</summary>
        public ConnectorPaneEditorViewModel ConnectorPaneEditorViewModel => _connectorPaneEditorViewModel ??= new ConnectorPaneEditorViewModel(this);

        /// <summary>Gets whether the usage of the connector pane's terminals may be changed (the presentation menu is
        /// offered); true by default.</summary>
        public virtual bool CanChangeUsage => true;

        /// <summary>
        /// Opens the icon editor of the icon an element hosts (an entry point's) in the edit site of
        /// <paramref name="editControl"/>: the document's editor of that icon, else an icon editor made for it; an open
        /// edit control of the icon is activated again. Nothing when the element hosts no icon panel.
        /// </summary>
        /// <param name="editControl">The edit control the request comes from.</param>
        /// <param name="element">The element whose icon is edited.</param>
        public static void EditHostedIconWithConnectorPane(DocumentEditControl editControl, Element element)
        {
            var site = editControl?.EditSite;
            var iconModel = element?.Components.OfType<Icon>().FirstOrDefault()?.Model;
            if (site == null || iconModel == null || !(editControl.Document is SourceFileDocument document) || !(site.DocumentEditor is ContentControl editor))
            {
                return;
            }
            var editorInfo = document.EditControlInfos.FirstOrDefault(info => info.EditsModelElement(iconModel))
                ?? IconTemplateDocumentEditViewModel.CreateDefaultInfo(document, iconModel);
            editor.Content = document.OpenEditControl(site, editorInfo, null, control => control.EditorInfo?.RootElement == iconModel);
        }
    }

    /// <summary>
    /// The view model of the editor of an icon shown as a document of its own; the name the icon is shown under can be set
    /// (295's entry points give theirs).
    /// </summary>
    public class IconDocumentEditViewModel : IconAndConnectorPaneDocumentEditViewModel
    {
        /// <summary>The prefix of the ids of the icon editor's commands (309's class icon commands).</summary>
        public const string IconEditorCommandsUniqueIdPrefix = "NI.IconEditor:";

        private string _iconName;

        /// <summary>Gets or sets the name the icon is shown under.</summary>
        public string IconName
        {
            get => _iconName;
            set
            {
                if (_iconName != value)
                {
                    _iconName = value;
                    NotifyPropertyChanged(nameof(IconName));
                }
            }
        }
    }

    /// <summary>
    /// Describes an icon and connector pane editor of a document: the editor's edit control and view model, its help
    /// page, and whether the document's editor selector lists it.
    /// </summary>
    /// <typeparam name="TViewModel">The type of the edit control's view model.</typeparam>
    /// <typeparam name="T">The type of the edit control.</typeparam>
    public class IconAndConnectorPaneDocumentEditControlInfo<TViewModel, T> : DocumentEditControlViewModelInfo<TViewModel, T>
        where TViewModel : IconAndConnectorPaneDocumentEditViewModel, new()
        where T : IconAndConnectorPaneDocumentEditControl, new()
    {
        /// <summary>Describes an icon and connector pane editor.</summary>
        /// <param name="uniqueId">The identifier of the editor.</param>
        /// <param name="document">The document it edits.</param>
        /// <param name="rootElement">The root element it shows.</param>
        /// <param name="name">Its name.</param>
        /// <param name="paletteIdentifier">The identifier of the palette it shows.</param>
        /// <param name="largeImagePath">The path of its large image.</param>
        /// <param name="smallImagePath">The path of its small image.</param>
        /// <param name="helpPath">The path of its help content.</param>
        public IconAndConnectorPaneDocumentEditControlInfo(string uniqueId, Document document, Element rootElement, string name, string paletteIdentifier,
            string largeImagePath, string smallImagePath, string helpPath)
            : base(uniqueId, document, rootElement, name, paletteIdentifier, largeImagePath, smallImagePath)
        {
            HelpPath = helpPath;
        }

        /// <summary>Gets the path of the editor's help content.</summary>
        public string HelpPath { get; }

        /// <summary>Gets or sets whether the document's editor selector lists the editor.</summary>
        public bool ShowInSelector { get; set; } = true;
    }
}

using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SharedLibraryDocumentResources = NationalInstruments.ExternalCode.Resources.SharedLibraryDocument;

namespace NationalInstruments.ExternalCode.Design
{
  /// <summary>
  /// This class declares
  /// building blocks for the SL designer document.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "Dynamically registered.")]
  [Export(typeof(SourceFileDocument))]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class SharedLibraryDocument : ExternalLibraryDocument
  {
    /// <summary>
    /// The TypeName of the DocumentType.
    /// </summary>
    public const string TypeName = "NationalInstruments.ExternalCode.Designer.SharedLibraryDocumentType";

    /// <summary>
    /// Also the first half of SharedLibraryDocumentBindingKeyword below, so renaming it changes
    /// which links bind to this document.
    /// </summary>
    public const string SharedLibraryDocumentIdentifier = "SharedLibraryDocument";

    /// <summary>
    /// The palette name.
    /// </summary>
    public static readonly string PaletteName = "SharedLibrary";

    /// <summary>
    /// The BindingKeyword value for SL documents.
    /// </summary>
    public static readonly BindingKeyword SharedLibraryDocumentBindingKeyword =
      new BindingKeyword(SharedLibraryDocumentIdentifier, "http://www.ni.com/ExternalCode");

    /// <summary>
    /// Gets the SharedLibrary value.
    /// </summary>
    public SharedLibraryDefinition SharedLibrary
    {
      get
      {
        // Null when Library is not a SharedLibraryDefinition; callers such as
        // CreateDefaultEditControls dereference it without a check.
        return this.Library as SharedLibraryDefinition;
      }
    }

    /// <summary>
    /// When overridden in a derived class, creates the default edit controls for this document.
    /// </summary>
    /// <returns>An IEnumerable of IEditControlCallbackModels.</returns>
    protected override System.Collections.Generic.IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
    {
      // The first editor yielded is the entry point editor keyed by
      // SharedLibraryDocumentEditorView.UniqueId, which EditorSwitcherVisibility.SpecificUniqueIds
      // relies on to pick it out.
      yield return new SharedLibraryDocumentEditorViewInfo<DocumentEditControlViewModel, SharedLibraryDocumentEditorView>(
        SharedLibraryDocumentEditorView.UniqueId,
        this,
        this.SharedLibrary,
        SharedLibraryDocumentResources.SharedLibraryDocument_SharedLibraryEditorDisplayName,
        string.Empty,
        string.Empty,
        string.Empty)
      {
        ClipboardDataFormat = SharedLibraryDocumentEditorView.ClipboardDataFormat
      };
      // The icon editor is offered alongside, and
      // SharedLibraryDocumentEditorViewInfo.EditsModelElement declines icon elements so they route
      // here instead.
      yield return IconTemplateDocumentEditViewModel.CreateDefaultInfo(this, this.SharedLibrary.Icon.Model);
    }

    /// <summary>
    /// Replaces the content in the object's visual tree with command user interface.
    /// </summary>
    /// <param name="context">The context of the command presentation.  Use this context to add all the commands to the object's (and its children's) visual trees to form the command user interface.</param>
    protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
    {
      // Base content is added first so the shared-library groups below are appended to whatever
      // the base document registers.
      base.CreateCommandContentForDocument(context);
      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
        {
          // Restricts the browse dialog to .dll files; the editor view adds the same filter to its
          // own path selector in Initialize.
          var dllFilter = new FileDialogFilter()
          {
            Extensions = new[] { "dll" },
            Label = SharedLibraryDocumentResources.SharedLibraryDocumentEditorViewModel_DLLFileBrowseName
          };
          context.Add(
            SharedLibraryCommands.LibraryNameCommand,
            new PathSelectorFactory()
            {
              Filters = EnumerableHelper.ToEnumerable(dllFilter)
            });
          context.Add(SharedLibraryCommands.AllowInliningCommand);
        }

        // The threading, reentrancy and error checking groups are nested in one category, so each
        // radio group lays out under the entry point defaults heading.
        using (context.AddGroup(SharedLibraryCommands.EntryPointDefaultsGroupCommand, CategoryLayoutFactory.ForConfigurationPane))
        {
          using (context.AddGroup(SharedLibraryCommands.ThreadingGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
          {
            context.Add(SharedLibraryCommands.LibraryThreadingUIRadioButtonCommand, RadioButtonFactory.ForConfigurationPane);
            context.Add(SharedLibraryCommands.LibraryThreadingAnyRadioButtonCommand, RadioButtonFactory.ForConfigurationPane);
          }

          using (context.AddGroup(SharedLibraryCommands.ReentrancyGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
          {
            // These two buttons are added without RadioButtonFactory.ForConfigurationPane, unlike
            // the other radio groups, so they take the default presentation.
            context.Add(SharedLibraryCommands.LibraryReentrancyNoneRadioButtonCommand);
            context.Add(SharedLibraryCommands.LibraryReentrancyStatelessRadioButtonCommand);
          }

          using (context.AddGroup(SharedLibraryCommands.ErrorCheckingGroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
          {
            context.Add(SharedLibraryCommands.LibraryErrorCheckingMaximumRadioButtonCommand, RadioButtonFactory.ForConfigurationPane);
            context.Add(SharedLibraryCommands.LibraryErrorCheckingDefaultRadioButtonCommand, RadioButtonFactory.ForConfigurationPane);
            context.Add(SharedLibraryCommands.LibraryErrorCheckingDisabledRadioButtonCommand, RadioButtonFactory.ForConfigurationPane);
          }
        }

        using (context.AddGroup(SharedLibraryCommands.CreateCFileGroupCommand))
        {
          context.Add(
            SharedLibraryCommands.CreateCFileCommand,
            ButtonFactory.ForConfigurationPane);
        }

        using (context.AddGroup(SharedLibraryCommands.StringEncodingGroupCommand))
        {
          context.Add(
            SharedLibraryCommands.LibraryStringEncodingUtf8RadioButtonCommand,
            RadioButtonFactory.ForConfigurationPane);
          context.Add(
             SharedLibraryCommands.LibraryStringEncodingSystemCodePageRadioButtonCommand,
            RadioButtonFactory.ForConfigurationPane);
        }
      }

      using (context.AddMenuContent())
      {
        context.Add(DocumentCommands.EditIconTemplateCommand);
        // Weight 0.41 positions the separator within the Edit menu relative to other weighted
        // items.
        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
        {
          Weight = 0.41,
          MenuParent = MenuPathCommands.EditMenu
        });
      }
    }

    /// <summary>
    /// When overridden in a derived class, returns an enumeration
    /// of the BindingKeyword strings for the document.  This will be added to
    /// the built-in binding keyword's already registered with the document.
    /// This includes anything needed for validation of a link.
    /// </summary>
    /// <returns>An IEnumerable of binding keyword strings.</returns>
    public override System.Collections.Generic.IEnumerable<BindingKeyword> BindingKeywords
    {
      get
      {
        // Appends to the base keywords rather than replacing them, keeping links validated by the
        // base document working.
        return base.BindingKeywords.Concat(new[] { SharedLibraryDocumentBindingKeyword });
      }
    }

    /// <summary>
    /// When overridden in a derived class, gets the EditorSwitcherVisibility
    /// for this Document.
    /// </summary>
    public override EditorSwitcherVisibility EditorSwitcherVisibility
    {
      get
      {
        // The switcher shows only editors with specific unique ids, such as the entry point and
        // icon editors yielded above.
        return EditorSwitcherVisibility.SpecificUniqueIds;
      }
    }

    /// <summary>
    /// When overridden in a derived class, obtains the overlay help content
    /// for this document type that appears in the main host overlay help zone.
    /// </summary>
    /// <returns>A collection of overlay help content objects.</returns>
    public override System.Collections.Generic.IEnumerable<ContextualHelp.View.DocumentOverlayHelpContent> GetOverlayHelpContent()
    {
      return new System.Collections.Generic.List<ContextualHelp.View.DocumentOverlayHelpContent>() {
        new ContextualHelp.View.DocumentOverlayHelpContent(ContextualHelp.View.OverlayHelpProviderVisualId.Document, "NI.OverlayHelp:SLIDocument", SharedLibraryDocumentResources.SharedLibraryDocument_DisplayName)
      };
    }
  }
}

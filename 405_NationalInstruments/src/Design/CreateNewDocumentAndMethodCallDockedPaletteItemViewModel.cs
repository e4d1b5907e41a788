using System;
using System.Windows;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.Design
{
  /// <summary>
  /// This PaletteItemViewModel, combined with the CreateNewDocumentAndMethodCallPaletteElementLeaf, knows how
  /// to create a new file and drag a method call into a document.
  /// </summary>
  public class CreateNewDocumentAndMethodCallDockedPaletteItemViewModel : DockedPaletteItemViewModel
  {
    /// <inheritdoc />
    public CreateNewDocumentAndMethodCallDockedPaletteItemViewModel()
    {
    }

    /// <inheritdoc />
    /// The "Create Method Call" uses the Target data member a little differently than other palette items. Normally,
    /// the Target is the URI to some reusable piece of VI/Method Content that we want to use in the diagram.
    /// However, this palette item uses the new-document functionality built into Source Model.
    /// The _mergeText is a string containing a placeholder in place of the text that should be added into the new VI. Once the
    /// VI is created, the "Target" will be reset to a method call to the new method/class.
    /// So you should always use the _mergeText not the target so we're sure to be first initializing the target.
    public override void Initialize(PaletteElement paletteModel, IViewModel mocHostingViewModel, DockedPaletteViewModel owningDockedPaletteVM)
    {
      base.Initialize(paletteModel, mocHostingViewModel, owningDockedPaletteVM);
      // The palette model's Target holds the merge text with its placeholder; it is kept here
      // because Target is overridden below and may later return the rewritten call.
      _mergeText = paletteModel.Target;
    }

    /// <summary>
    /// The Target for a Create Method Call palette item doesn't exist until it has been dragged into the document. At
    /// that time, a new document is created and the local method call to that document is saved off. Palette and MI
    /// clients expect this target to be immediately available after initialization.
    /// </summary>
    public override string Target
    {
      // Falls back to the base target until a drag has produced a non-empty rewritten target.
      get
      {
        // If the VM has successfully created the new document, return the method call info. Otherwise return the
        // base target.
        return !string.IsNullOrEmpty(_paletteItemViewModelTarget) ? _paletteItemViewModelTarget : base.Target;
      }
    }

    /// <summary>
    /// Type-casted version of <see cref="PaletteItemViewModel.ElementModel"/> for convenience.
    /// </summary>
    public CreateNewDocumentAndMethodCallPaletteElementLeaf LeafElementModel
    {
      get { return (CreateNewDocumentAndMethodCallPaletteElementLeaf)this.ElementModel; }
    }
    /// <inheritdoc/>
    public override void OnDragStarting(DocumentEditSite site)
    {
      // An empty overriding type means the leaf's own definition type decides what kind of
      // document gets created.
      var bindingType = LeafElementModel.OverridingModelDefinitionType.IsEmpty()
        ? LeafElementModel.ModelDefinitionType
        : LeafElementModel.OverridingModelDefinitionType;

      // The helper reports the rewritten target through this callback, so Target switches to the
      // new document's call before the drop completes.
      Action<string> setPaletteItemViewModelTarget = (mergeText) =>
      {
        _paletteItemViewModelTarget = mergeText;
      };

      // Each drag start creates a new file and opens a transaction; the returned action must run
      // once on completion to commit or cancel it.
      _dragDropComplete = CreateNewDocumentAndMethodCallDragDropHelper.OnDragStarting(site, bindingType, setPaletteItemViewModelTarget, _mergeText);

    }

    /// <inheritdoc/>
    public override void OnDragCompleted(DragDropEffects effects)
    {
      // Cleared after use so a second completion notification cannot commit or cancel the same
      // transaction twice.
      _dragDropComplete.InvokeIfNotNull(effects);
      _dragDropComplete = null;
    }    
    
    private string _mergeText;
    private Action<DragDropEffects> _dragDropComplete = null;
    private string _paletteItemViewModelTarget;
  }
}

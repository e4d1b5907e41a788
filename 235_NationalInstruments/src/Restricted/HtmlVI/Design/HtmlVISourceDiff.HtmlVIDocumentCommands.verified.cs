using System;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// Interaction logic for HtmlVIDocumentCommands.
  /// </summary>
  public static class HtmlVIDocumentCommands
  {
    #region Commands

    /// <summary>
    /// HTML VI document 'EditHtmlSource' command.
    /// </summary>
    internal static readonly NationalInstruments.Core.ICommandEx EditHtmlSourceCommand;

    private static void OnEditHtmlSource(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
    {
      // The command is shared across documents; any active document that is not an HtmlVIDocument
      // is ignored and no dialog opens.
      HtmlVIDocument document = site.ActiveDocument as HtmlVIDocument;
      if (document != null)
      {
        // ShowDialog is modal, so the command returns only after the source dialog closes.
        var dialog = new HtmlSourceDialog(document);
        dialog.ShowDialog();
      }
    }

    private static bool CanEditHtmlSource(NationalInstruments.Core.ICommandParameter parameter, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
    {
      HtmlVIDocument document = site.ActiveDocument as HtmlVIDocument;
      if (document != null)
      {
        // We can't use ResourceLockState to determine whether there is a source or not because
        // not everything has been loaded.  Instead, we just examine the source property on the model.
        var fp = (NationalInstruments.HtmlVI.SourceModel.HtmlFrontPanel)((NationalInstruments.VI.SourceModel.VirtualInstrument)document.Definition).FrontPanel;
        // Disabled for read-only edit controls and for panels whose Source is null or empty, so
        // the dialog never opens without page source.
        return !site.EditControl.IsReadOnly && !String.IsNullOrEmpty(fp.Source);
      }
      return false;
    }


    #endregion

    /// <summary>
    /// The readonly command field can only be assigned here, once per process, before any member of
    /// this class is used.
    /// </summary>
    static HtmlVIDocumentCommands()
    {
      // Edit control menu
      var editHTMLSourceCommand = new NationalInstruments.Controls.Shell.ShellRelayCommand(OnEditHtmlSource, CanEditHtmlSource)
      { UniqueId = "NI.HtmlVIDocumentCommands:EditHtmlSource",
        LabelTitle = NationalInstruments.LabVIEW.HtmlVI.Resources.LocalizedStrings.EditHtmlSourceCommandTitle,
        SmallImageSource = NationalInstruments.Core.NineGridParsing.LoadToImage(NationalInstruments.ResourceHelpers.MakeResourceUri(typeof(HtmlVIDocument), @"Resources/EditHtmlSource_16x24.xml"))
      };
      EditHtmlSourceCommand = editHTMLSourceCommand;
    }
  }
}

/*
 * Supplies one FindContainer per top-level document host and caches it on the root visual through
 * an attached property that holds a weak reference. GetFindReplaceControl creates the container on
 * the first request, or again once the cached one has been collected. ShowCustomSearchResults
 * fetches that container through the edit site, opens the find panel and lists the results
 * produced by the supplied callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
  [Export(typeof(IFindReplaceControlProvider))]
  [PartMetadata("ExportIdentifier", "{A96D62DB-6E72-4D08-83FA-5C76F2423B58}")]
  [PartCreationPolicy(CreationPolicy.Shared)]
  public class FindReplaceControlProvider : IFindReplaceControlProvider
  {
    /// <summary>
    /// Stores a WeakReference rather than the container itself, so the attachment alone does not
    /// keep the container alive.
    /// </summary>
    private static readonly PlatformDependencyProperty _findContainerProperty =
      PlatformDependencyProperty.RegisterAttached<WeakReference>("FindReplaceControlProvider", typeof (FindReplaceControlProvider));

    public FrameworkElement GetFindReplaceControl(DocumentEditSite documentEditSite)
    {
      if (documentEditSite == null)
      {
        return null;
      }

      // find should be attached to the existing top-level document host which may be a different edit site.
      PlatformVisual rootVisual = documentEditSite.RootVisual;
      // Evaluates to null when nothing is attached, when the value is not a WeakReference, or when
      // its target has been collected. In each of these cases a new container is created and
      // attached.
      var findContainer = (rootVisual.GetValue(_findContainerProperty) as WeakReference)?.Target as FindContainer;
      if (findContainer == null)
      {
        findContainer = new FindContainer(documentEditSite);
        rootVisual.SetValue(_findContainerProperty, new WeakReference(findContainer));
      }

      return findContainer;
    }

    public void ShowCustomSearchResults(DocumentEditSite documentEditSite, string title,
                                        Func<List<IHit>> resultProvider)
    {
      var findContainer = documentEditSite.GetFindReplaceControl() as FindContainer;
      findContainer.ViewModel.ShowFindControl();
      findContainer.ViewModel.FindInDocumentViewModel.ShowCustomResultsInFindDialog(title, resultProvider);
    }
  }
}

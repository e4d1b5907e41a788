/*
 * Wraps a shared IFindSettings for binding and exposes the exact-match flag and a merged list of
 * searchable symbol contents. Changes made through the view model are written straight to the
 * settings and then announced. Changes made elsewhere arrive through a weak PropertyChanged
 * listener, so the settings do not keep the view model alive. BeginUpdateSettings and
 * EndUpdateSettings bracket a batch of updates on the settings, and the end call can cancel it.
 * Symbol contents that share a ContentName are folded into one wrapper that switches them all
 * together.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
  public class FindSettingsViewModel : INotifyPropertyChanged, IWeakEventListener
  {
    private readonly IFindSettings _findSettings;
    private readonly IEnumerable<ISearchableSymbolContent> _searchableSymbolContent;

    public FindSettingsViewModel(IFindSettings settings, IEnumerable<ISearchableSymbolContent> searchableSymbols)
    {
      _findSettings = settings;
      _searchableSymbolContent = MergeSearchableSymbolContent(searchableSymbols);
      // An empty property name subscribes to every change on the settings. HandlePropertyChanged
      // then passes on only ExactMatch.
      PropertyChangedEventManager.AddListener(_findSettings, this, string.Empty);
    }

    public bool IsExactMatch
    {
      get { return _findSettings.ExactMatch; }
      set
      {
        _findSettings.ExactMatch = value;
        // Raised after every set, even when the value assigned equals the current one.
        NotifyPropertyChanged(nameof(IsExactMatch));
      }
    }

    public IEnumerable<ISearchableSymbolContent> SearchableSymbolContent
    {
      get { return _searchableSymbolContent; }
    }

    public void BeginUpdateSettings()
    {
      _findSettings.BeginUpdate();
    }

    public void EndUpdateSettings(bool cancel)
    {
      _findSettings.EndUpdate(cancel);
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == nameof(IFindSettings.ExactMatch))
        NotifyPropertyChanged(nameof(IsExactMatch));
    }

    bool IWeakEventListener.ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
    {
      if (managerType == typeof(PropertyChangedEventManager))
        HandlePropertyChanged(sender, (PropertyChangedEventArgs) e);

      // Returns true for every event, including events from other managers, which are ignored.
      return true;
    }

    private static IEnumerable<ISearchableSymbolContent> MergeSearchableSymbolContent(
      IEnumerable<ISearchableSymbolContent> searchableSymbols)
    {
      // Keyed by ContentName. For inputs A, B and A2, where A2 has the same name as A, the result
      // holds one wrapper over A and A2, plus B unchanged. A name that is seen only once keeps its
      // original object.
      var dic = new Dictionary<string, ISearchableSymbolContent>();
      foreach (var searchableSymbol in searchableSymbols)
      {
        ISearchableSymbolContent existingContentWrapper;
        if (!dic.TryGetValue(searchableSymbol.ContentName, out existingContentWrapper))
        {
          dic[searchableSymbol.ContentName] = searchableSymbol;
        }
        else
        {
          dic[searchableSymbol.ContentName] =
            SearchableSymbolContentWrapper.Merge(existingContentWrapper, searchableSymbol);
        }
      }

      return dic.Values.ToArray();
    }

    private sealed class SearchableSymbolContentWrapper : ISearchableSymbolContent
    {
      private readonly List<ISearchableSymbolContent> _searchableContent = new List<ISearchableSymbolContent>();

      private SearchableSymbolContentWrapper(ISearchableSymbolContent first)
      {
        _searchableContent.Add(first);
      }

      public static ISearchableSymbolContent Merge(ISearchableSymbolContent existing, ISearchableSymbolContent newContent)
      {
        // A third entry with the same name finds the wrapper built by the second merge and is
        // appended to it, so wrappers are never nested.
        SearchableSymbolContentWrapper wrapper = existing as SearchableSymbolContentWrapper ??
                                                 new SearchableSymbolContentWrapper(existing);
        wrapper._searchableContent.Add(newContent);
        // Brings the new member into line with the wrapper's current state, which is the first
        // entry's state, so all merged members start in sync.
        newContent.IsSymbolSearchEnabled = wrapper.IsSymbolSearchEnabled;
        return wrapper;
      }

      /// <summary>
      /// The first entry added is the reference for both the name and the enabled state.
      /// </summary>
      public string ContentName => _searchableContent[0].ContentName;

      public bool IsSymbolSearchEnabled
      {
        get { return _searchableContent[0].IsSymbolSearchEnabled; }
        set
        {
          // Acts only on a real change: it pushes the value to every member and raises a single
          // notification.
          if (IsSymbolSearchEnabled != value)
          {
            foreach (var searchable in _searchableContent)
            {
              searchable.IsSymbolSearchEnabled = value;
            }
            NotifyPropertyChanged(nameof(IsSymbolSearchEnabled));
          }
        }
      }

      public event PropertyChangedEventHandler PropertyChanged;

      private void NotifyPropertyChanged(string propertyName)
      {
        if (PropertyChanged != null)
        {
          PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
      }
    }
  }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): the view models of search results that the launcher's search pane lists.

    /// <summary>A category of results in a search pane.</summary>
    public interface ICategoryViewModel
    {
        /// <summary>Gets the category id.</summary>
        string Id { get; }

        /// <summary>Gets the session that searches the category.</summary>
        ISession Session { get; }
    }

    /// <summary>A search result in a search pane.</summary>
    public class HitViewModel : ViewModelBase
    {
        private HitViewModel _conflictingHit;

        /// <summary>Initializes a new instance of the <see cref="HitViewModel"/> class.</summary>
        public HitViewModel(IHit hit, ICategoryViewModel categoryViewModel)
        {
            Hit = hit;
            CategoryViewModel = categoryViewModel;
        }

        /// <summary>Gets the hit.</summary>
        public IHit Hit { get; }

        /// <summary>Gets the category of the hit.</summary>
        public ICategoryViewModel CategoryViewModel { get; }

        /// <summary>Gets the hit's title.</summary>
        public virtual string Title => Hit?.Title;

        /// <summary>Gets the hit's image (from its image path), or null when it has none.</summary>
        public virtual ImageSource Icon => string.IsNullOrEmpty(Hit?.ImagePath) ? null : new BitmapImage(new Uri(Hit.ImagePath, UriKind.RelativeOrAbsolute));

        /// <summary>Gets whether another hit of the list has the same title.</summary>
        public bool HasTitleConflict { get; private set; }

        /// <summary>Gets the title to show: a title shared with another hit is followed by the hit's target.</summary>
        public string DisplayTitle => HasTitleConflict && Hit?.Target != null
            ? string.Format(CultureInfo.CurrentCulture, "{0} ({1})", Title, Hit.Target)
            : Title;

        /// <summary>Records the hit's title in <paramref name="titleToHit"/>; when the title is there already, both
        /// hits are marked as conflicting, so each shows its target.</summary>
        public void CheckTitleConflicts(Dictionary<string, HitViewModel> titleToHit)
        {
            var title = Title ?? string.Empty;
            if (titleToHit.TryGetValue(title, out _conflictingHit))
            {
                _conflictingHit.MarkConflict();
                MarkConflict();
            }
            else
            {
                titleToHit.Add(title, this);
            }
        }

        private void MarkConflict()
        {
            HasTitleConflict = true;
            NotifyPropertyChanged(nameof(HasTitleConflict));
            NotifyPropertyChanged(nameof(DisplayTitle));
        }
    }
}

/*
 * Holds the editable state of one software feed for an add or edit form. The constructor fills
 * Name, Uri, Enabled and Trusted from the current feed, or from an empty default when that is
 * null, and keeps the original feed (or the same default) as the baseline that FieldsHaveChanged
 * compares against. A null original feed marks the form as an add. Changes to Name or Uri also
 * raise a notification for FieldsAreValid so bound controls re-evaluate it, and ToSoftwareFeed
 * builds the result with trimmed text.
 */
using System;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Feeds
{
    internal class AddEditSoftwareFeedViewModel : ViewModel
    {
        #region Fields

        private readonly SoftwareFeed _original;
        private string _name;
        private string _uri;
        private bool _enabled;
        private bool _trusted;

        #endregion

        #region Constructor

        public AddEditSoftwareFeedViewModel(SoftwareFeed currentFeed, SoftwareFeed originalFeed)
        {
            // With no original feed the default becomes the baseline, so FieldsHaveChanged turns
            // true as soon as any field differs from an empty name and URI, enabled, not trusted.
            _original = originalFeed ?? DefaultSoftwareFeed;
            // Current and original are taken separately so a re-prompt can show the user's last
            // entry while change detection still compares against the feed as it was before
            // editing.
            var effectiveSoftwareFeed = currentFeed ?? DefaultSoftwareFeed;

            IsAdd = originalFeed == null;
            Name = effectiveSoftwareFeed.Name;
            Uri = effectiveSoftwareFeed.Uri;
            Enabled = effectiveSoftwareFeed.IsEnabled;
            Trusted = effectiveSoftwareFeed.IsTrusted;
        }

        #endregion

        #region Properties

        public bool IsAdd { get; }

        public string Title
        {
            get
            {
                return IsAdd
                    ? Wpf.Resources.LocalizedResources.AddEditSoftwareFeed_Title_Add
                    : Wpf.Resources.LocalizedResources.AddEditSoftwareFeed_Title_Edit;
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // FieldsAreValid depends on Name, so its notification is raised only when
                // SetPropertyValue returns true.
                if (this.SetPropertyValue(ref _name, value))
                    RaisePropertyChanged(nameof(FieldsAreValid));
            }
        }

        public string Uri
        {
            get { return _uri; }
            set
            {
                if (this.SetPropertyValue(ref _uri, value))
                    RaisePropertyChanged(nameof(FieldsAreValid));
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { this.SetPropertyValue(ref _enabled, value); }
        }

        public bool Trusted
        {
            get { return _trusted; }
            set { this.SetPropertyValue(ref _trusted, value); }
        }

        /// <summary>
        /// Whitespace-only text fails, e.g. a Name of "   " makes this false.
        /// </summary>
        public bool FieldsAreValid => !string.IsNullOrWhiteSpace(Name) && !string.IsNullOrWhiteSpace(Uri);

        public bool FieldsHaveChanged
        {
            get
            {
                // Compares untrimmed values, so adding only a trailing space to the name counts as
                // a change.
                return Name != _original.Name
                    || Uri != _original.Uri
                    || Enabled != _original.IsEnabled
                    || Trusted != _original.IsTrusted;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Expects Name and Uri to be non-null, which FieldsAreValid being true ensures.
        /// </summary>
        public SoftwareFeed ToSoftwareFeed() =>
            new SoftwareFeed(Name.Trim(), Uri.Trim(), Enabled, Trusted);

        #endregion

        #region Fields

        /// <summary>
        /// One shared instance: empty name and URI, enabled, not trusted.
        /// </summary>
        private static readonly SoftwareFeed DefaultSoftwareFeed = new SoftwareFeed(string.Empty, string.Empty, true, false);

        #endregion
    }
}

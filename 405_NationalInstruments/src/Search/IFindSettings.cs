using System.ComponentModel;

namespace NationalInstruments.Search
{
    // Written new (declared in no part): the find settings contract that 334's FindSettings exports and the find panes
    // and search pane read (the contract name 206's and 335's caches import).

    /// <summary>The settings of find in the documents and the project.</summary>
    public interface IFindSettings : INotifyPropertyChanged
    {
        /// <summary>Gets or sets whether only whole matches of the query are found.</summary>
        bool ExactMatch { get; set; }

        /// <summary>Starts a change of the settings that <see cref="EndUpdate"/> may cancel.</summary>
        void BeginUpdate();

        /// <summary>Ends a change of the settings; a cancelled change restores the settings as they were at
        /// <see cref="BeginUpdate"/>.</summary>
        void EndUpdate(bool cancel);

        /// <summary>Gets whether the searchable content of the given name is left out of the search.</summary>
        bool IsContentFiltered(string name);
    }

    /// <summary>A kind of searchable symbol content (comments, literals, ...) that the find settings switch on and off.</summary>
    public interface ISearchableSymbolContent : INotifyPropertyChanged
    {
        /// <summary>Gets the name shown for the content.</summary>
        string ContentName { get; }

        /// <summary>Gets or sets whether the content is searched.</summary>
        bool IsSymbolSearchEnabled { get; set; }
    }
}

using System;
using System.ComponentModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An item for display in the Property panel
    /// </summary>
    /// <remarks>
    /// Subclasses should be simple views into objects for the purpose of transient view
    /// presentation: data display, formatting, editing, and validation.
    /// </remarks>
    public abstract class PropertyEntry : INotifyPropertyChanged, INotifyFilterStatus, IEquatable<PropertyEntry>, IPropertyFilterTarget
    {
        private bool _matchesFilter;

        /// <summary>
        /// Property name used for display purpose
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Underlying property name
        /// </summary>
        public abstract string PropertyName { get; }

        /// <summary>
        /// Underlying property Type
        /// </summary>
        public abstract Type PropertyType { get; }

        /// <summary>
        /// Category name used for grouping, accessibility filtering, enablement, and personalization
        /// </summary>
        public abstract string CategoryName { get; }

        /// <summary>
        /// Determines the EditorBrowsableState with which to display this property entry
        /// in the UI, or <see cref="EditorBrowsableState.Never"/> to indicate that this
        /// property should not be displayed at all.
        /// </summary>
        public abstract EditorBrowsableState Browsable { get; }

        /// <summary>
        /// Determines whether or not this property entry is read only.
        /// </summary>
        public abstract bool IsReadOnly { get; }

        /// <summary>
        /// Enables overriding the default editor and special cases like DataTemplateSelectors.
        /// This can be set to null to indicate to the property grid that default logic should be used to
        /// implement the selection of a property value editor.
        /// </summary>
        public virtual PropertyValueEditor PropertyValueEditor { get; set; }

        /// <inheritdoc />
        public virtual bool Equals(PropertyEntry that)
        {
            if (that == null)
            {
                return false;
            }

            // Entries of different subclasses are never equal, even with matching names and types.
            if (GetType() != that.GetType())
            {
                return false;
            }

            if (PropertyName == that.PropertyName &&
                PropertyType == that.PropertyType)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Matches Equals, which compares only name and type; entries of different subclasses
            // may share a hash.
            return PropertyName.GetHashCode() ^ PropertyType.FullName.GetHashCode();
        }

        #region INotifyPropertyChanged
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// For subclasses to notify others of a specific property changing by name.
        /// </summary>
        /// <param name="info">The name of the property that has changed</param>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion INotifyPropertyChanged

        #region INotifyFilterStatus

        /// <summary>
        /// Reflects if this target matches the current <see cref="IPropertyFilter"/>
        /// applied to it. In many cases this will match the filter result of the target
        /// and will be directly bound to a button's 'Enabled' property. But, in some targets
        /// that are marked as supporting multiple selection it can reflect the fact that
        /// one of the selected item's matches this <see cref="IPropertyFilter"/>. In those
        /// cases 'MatchesFilter' is better bound to a TextBlocks 'Enabled' property for
        /// reflecting property change filter predicates.
        /// </summary>
        /// <seealso cref="PropertyGridModel.SelectionFilterMatchesPartially"/>
        /// <seealso cref="PropertyGridModel.SelectionFilterMatches"/>
        public bool MatchesFilter
        {
            get { return _matchesFilter; }
            protected set
            {
                if (_matchesFilter != value)
                {
                    _matchesFilter = value;
                    NotifyPropertyChanged("MatchesFilter");
                }
            }
        }

        /// <summary>
        /// Applies an <see cref="IPropertyFilter"/> to the target. This will set its
        /// 'MatchesFilter' property appropriately and notify any subscribers (via the 
        /// 'StatusChanged' event).
        /// </summary>
        /// <param name="filter">An <see cref="IPropertyFilter"/> to be applied to this target.</param>
        public virtual void ApplyFilter(IPropertyFilter filter)
        {
            var matchesFilter = filter.Match(this);
            // Compared with the field so StatusChanged fires only on an actual change.
            if (matchesFilter != _matchesFilter)
            {
                MatchesFilter = matchesFilter;
                NotifyStatusChanged();
            }
        }

        /// <summary>
        /// Event that is fired when the filter matches status has changed.
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// Method to raise the <see cref="StatusChanged"/> event to notify
        /// any subscribers of this change.
        /// </summary>
        public void NotifyStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, new EventArgs());
            }
        }

        #endregion
    }
}

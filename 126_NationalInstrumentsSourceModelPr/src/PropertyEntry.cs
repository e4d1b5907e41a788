using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Describes a property that can be shown and edited.
    /// </summary>
    public abstract class PropertyEntry : INotifyPropertyChanged, INotifyFilterStatus, IEquatable<PropertyEntry>, IPropertyFilterTarget
    {
        /// <summary>
        /// Starts false, so an entry counts as not matching until a filter has been applied to it.
        /// </summary>
        private bool _matchesFilter;

        /// <summary>
        /// Gets the display name for the property.
        /// </summary>
        public abstract String DisplayName
        {
            get;
        }
        
        /// <summary>
        /// Gets the name of the property to which the property entry is bound.
        /// </summary>
        public abstract String PropertyName
        {
            get;
        }
        
        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        public abstract Type PropertyType
        {
            get;
        }
        
        /// <summary>
        /// Gets the category under which to organize the property.
        /// </summary>
        public abstract String CategoryName
        {
            get;
        }
        
        /// <summary>
        /// Gets a value indicating whether the property is browsable in the user interface (UI). 
        /// </summary>
        public abstract EditorBrowsableState Browsable
        {
            get;
        }
        
        /// <summary>
        /// Gets a value indicating whether the property is read-only.
        /// </summary>
        public abstract bool IsReadOnly
        {
            get;
        }

        /// <summary>
        /// Gets or sets the <see cref="PropertyValueEditor"/> to use to show and edit the
        /// value of the <see cref="PropertyEntry"/>
        /// </summary>
        public virtual PropertyValueEditor PropertyValueEditor { get; set; }

        /// <summary>
        /// Determines if this <see cref="PropertyEntry" /> is equal to <paramref name="that" />.
        /// </summary>
        /// <param name="that">
        /// The other <see cref="PropertyEntry" /> to compare.
        /// </param>
        /// <returns>
        /// True if the <see cref="PropertyEntry.PropertyName" /> values are equal.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public virtual bool Equals(PropertyEntry that)
        {
            if (that == null)
            {
                return false;
            }

            // Entries of different concrete types are never equal, even with the same name and
            // property type.
            if (GetType() != that.GetType())
            {
                return false;
            }

            bool res = (PropertyName == that.PropertyName) && (PropertyType == that.PropertyType);
            return res;
        }

        /// <summary>
        /// Gets the hash code for the <see cref="PropertyEntry" />.
        /// </summary>
        /// <returns>
        /// The hash code for the <see cref="PropertyEntry" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Equal entries share the same PropertyType and therefore the same FullName, which
            // keeps this consistent with Equals. PropertyName must not be null here.
            return PropertyName.GetHashCode() ^ PropertyType.FullName.GetHashCode();
        }

        #region INotifyPropertyChanged Members

        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Occurs when the value of a property changes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// This method is called by the containing instance's PropertyChanged handler to signal that a property
        /// changed.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Gets the status of whether this <see cref="PropertyEntry"/> matches an <see cref="IPropertyFilter"/> which may have been applied to it.
        /// </summary>
        /// <remarks>
        /// Triggers <see cref="PropertyChanged"/> if new filter value differs from current.
        /// </remarks>
        public bool MatchesFilter
        {
            get { return _matchesFilter; }
            protected set
            {
                // Notifies only on a real transition, so reapplying the same status raises
                // nothing.
                if (_matchesFilter != value)
                {
                    _matchesFilter = value;
                    NotifyPropertyChanged("MatchesFilter");
                }
            }
        }

        /// <inheritdoc/>
        public virtual void ApplyFilter(IPropertyFilter filter)
        {
            bool oldMatchesFilter = _matchesFilter;

            // filter must not be null. Only a changed result flips the status. PropertyChanged for
            // MatchesFilter is raised first, then StatusChanged.
            if (filter.Match(this) != oldMatchesFilter)
            {
                MatchesFilter = !oldMatchesFilter;
                NotifyStatusChanged();
            }
        }

        #region INotifyFilterStatus Members
        private EventHandler _statusChanged;
        /// <inheritdoc/>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler StatusChanged
        {
            add { _statusChanged += value; }
            remove { _statusChanged -= value; }
        }

        /// <inheritdoc/>
        public void NotifyStatusChanged()
        {
            // With no subscribers the delegate is null, so it is checked before invoking.
            if (_statusChanged != null)
            {
                _statusChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}

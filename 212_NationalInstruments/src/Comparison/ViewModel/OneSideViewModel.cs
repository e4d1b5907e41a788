using System;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;

namespace NationalInstruments.Comparison.ViewModel
{
    /// <summary> Manages the UI one side of the results.  This could be one single (OneSideObjectViewModel) or multiple (OneSideGroupViewModel) results.  </summary>
    public abstract class OneSideViewModel : ViewModelBase
    {
        #region Public members exposed as properties and events

        /// <summary>Gets or sets the other side view model against this view model. </summary>
        public OneSideViewModel OtherSideViewModel { get; protected set; }

        /// <summary>Gets the side category. </summary>
        public CompareSide Side { get; protected set; }

        /// <summary>Gets a value indicating whether this instance is source, false if it is target .</summary>
        public bool IsSource => CompareSide.Source.Equals(Side);

        /// <summary>Gets or sets a value indicating whether this object is focused.  </summary>
        /// <value>
        /// <c>true</c> if this object is focused; otherwise, <c>false</c>.  </value>
        public bool IsFocused
        {
            get
            {
                return _isFocused;
            }

            set
            {
                // The equality check ends the mirroring: the other side sets its value, calls back
                // here, finds no change and stops.
                if (_isFocused != value)
                {
                    _isFocused = value;
                    // Assumes the pair is connected; there is no null check on the other side.
                    OtherSideViewModel.IsFocused = value;

                    NotifyPropertyChanged(nameof(IsFocused));
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether this object is selected. </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    // Writes the other side's field directly so its setter does not run again; its
                    // notification is raised below by hand.
                    OtherSideViewModel._isSelected = value;

                    if (!_isSelected)
                    {
                        // Deselecting also closes the detail view on both sides.
                        ShowDetailChanges = false;
                        OtherSideViewModel.ShowDetailChanges = false;
                    }

                    NotifyPropertyChanged(nameof(IsSelected));
                    OtherSideViewModel.NotifyPropertyChanged(nameof(IsSelected));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the highlight details should be shown.
        /// </summary>
        public bool ShowDetailsAfterHighlight
        {
            get;
            set;
        }

        /// <summary>Gets or sets a value indicating whether this object is in the process of showing details of changes on the UI. </summary>
        public virtual bool ShowDetailChanges
        {
            get
            {
                return _showDetailChanges;
            }

            set
            {
                // toggle the detail change
                if (_showDetailChanges && value)
                {
                    _showDetailChanges = false;
                    NotifyPropertyChanged(nameof(ShowDetailChanges));
                }

                if (_showDetailChanges != value)
                {
                    _showDetailChanges = value;

                    NotifyPropertyChanged(nameof(ShowDetailChanges));
                }
            }
        }
        #endregion

        #region Constructor, Private or internal member variables

        private bool _isSelected;
        private bool _isFocused;
        private bool _showDetailChanges;
        private readonly Action<OneSideViewModel> _setSelectedItemAction;

        /// <summary>Sets this instance as selected. </summary>
        /// <param name="isSelected">If is set to <c>true</c> [is selected].</param>
        public void SetIsSelectedByUser(bool isSelected)
        {
            // Goes through the setter so both sides update before the callback.
            IsSelected = isSelected;
            // The callback runs only on selection, not on deselection.
            if (IsSelected)
            {
                _setSelectedItemAction.InvokeIfNotNull(this);
            }
        }

        /// <summary> Set the paired ViewModel and connect to this ViewModel  </summary>
        /// <param name="otherSideViewModel">The other side ViewModel </param>
        protected void SetupConnection(OneSideViewModel otherSideViewModel)
        {
            // Unlinks the old partner so it no longer points back here; the new partner's old link
            // is not changed.
            if (OtherSideViewModel != null)
            {
                // break up the connection
                OtherSideViewModel.OtherSideViewModel = null;
            }

            OtherSideViewModel = otherSideViewModel;
            // The link is set both ways, which IsFocused and IsSelected rely on.
            otherSideViewModel.OtherSideViewModel = this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OneSideViewModel"/> class.
        /// </summary>
        /// <param name="setSelectedItemAction">The action to set the selected item in the UI code behind.  </param>
        protected OneSideViewModel(Action<OneSideViewModel> setSelectedItemAction)
        {
            _setSelectedItemAction = setSelectedItemAction;
        }
        #endregion
    }
}

using System.ComponentModel;
using System.Globalization;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Data object used to describe web project storage quota sizes.
    /// </summary>
    public class QuotaData : INotifyPropertyChanged
    {
        public const double MaxQuotaMB = 1024;
		/// <summary>
		/// The cast to long applies to MaxQuotaMB before the multiplications, so the product is
		/// computed as a long: 1024 * 1024 * 1024 = 1,073,741,824 bytes.
		/// </summary>
		public const long MaxQuotaBytes = (long)MaxQuotaMB * 1024 * 1024;
       
        /// <summary>
        /// This is fixed at construction and only feeds CanIncreaseQuota.
        /// </summary>
        private bool _supportsIncrease;
        private double _availableQuotaMB;
        private double _usedQuotaMB;
        private double _totalQuotaMB;
        private double _usedQuotaPercentage;
        private bool _canIncreaseQuota;
        private string _quotaSummary;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="supportsIncrease">True if filesharing might allow an increase, false otherwise</param>
        public QuotaData(bool supportsIncrease)
        {
            _supportsIncrease = supportsIncrease;
        }

		/// <summary>
		/// Indicates that a property value has changed.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
			Justification = "L: the event is public")]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Notifies all listeners attached to <see cref="PropertyChanged"/> that a property has changed.
		/// </summary>
		/// <param name="propertyName">The name of the property whose value has changed.</param>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        #region Public Properties
        /// <summary>
        /// Gets or sets the current quota remaining.
        /// </summary>
        public double AvailableQuotaMB
        {
            get
            {
                return _availableQuotaMB;
            }
            set
            {
                _availableQuotaMB = value;
                NotifyPropertyChanged("AvailableQuotaMB");
                // Every size setter recomputes the derived properties, so the sizes can be
                // assigned in any order and still end up consistent.
                UpdateValues();
            }
        }

        /// <summary>
        /// Gets or sets the quota used.
        /// </summary>
        public double UsedQuotaMB
        {
            get
            {
                return _usedQuotaMB;
            }
            set
            {
                _usedQuotaMB = value;
                NotifyPropertyChanged("UsedQuotaMB");
                UpdateValues();
            }
        }

        /// <summary>
        /// Gets or sets the total quota available.
        /// </summary>
        public double TotalQuotaMB
        {
            get
            {
                return _totalQuotaMB;
            }
            set
            {
                _totalQuotaMB = value;
                NotifyPropertyChanged("TotalQuotaMB");
                UpdateValues();
            }
        }

        /// <summary>
        /// Gets the percentage of the quota that has been used (0-100%).
        /// </summary>
        public double UsedQuotaPercentage
        {
            get
            {
                return _usedQuotaPercentage;
            }
            // Any value assigned here is overwritten the next time one of the size properties is
            // set.
            set
            {
                _usedQuotaPercentage = value;
                NotifyPropertyChanged("UsedQuotaPercentage");
            }
        }

        /// <summary>
        /// Gets or sets whether or not we can increase the quota size
        /// </summary>
        public bool CanIncreaseQuota
        {
            get
            {
                return _canIncreaseQuota;
            }
            set
            {
                _canIncreaseQuota = value;
                NotifyPropertyChanged("CanIncreaseQuota");
            }
        }

        /// <summary>
        /// Gets or sets the quota summary text
        /// </summary>
        public string QuotaSummary
        {
            get
            {
                return _quotaSummary;
            }
            set
            {
                _quotaSummary = value;
                NotifyPropertyChanged("QuotaSummary");
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Update some complex properties based on other properties.
        /// </summary>
        private void UpdateValues()
        {
            // A zero total yields 0% rather than dividing by zero, which with doubles would give
            // NaN or infinity.
            if (_totalQuotaMB != 0.0)
            {
                // For example, 256 MB used of a 1024 MB total gives 25.
                UsedQuotaPercentage = (_usedQuotaMB * 100.0) / _totalQuotaMB;
            }
            else
            {
                UsedQuotaPercentage = 0;
            }

            // An increase is offered only below the 1024 MB cap. For example, a 512 MB total gives
            // true when increases are supported, and a 1024 MB total always gives false.
            CanIncreaseQuota = _totalQuotaMB < MaxQuotaMB && _supportsIncrease;
            // For example, "12.50MB / 1024.00MB". The decimal separator follows the current
            // culture.
            QuotaSummary = string.Format(CultureInfo.CurrentCulture, "{0:0.00}MB / {1:0.00}MB", UsedQuotaMB, TotalQuotaMB);
        }
        #endregion
    }
}

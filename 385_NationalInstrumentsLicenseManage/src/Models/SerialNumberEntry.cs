/*
 * A serial number typed for one license, reported to WPF validation through INotifyDataErrorInfo.
 * An empty serial number, or one that matches either serial number regex, counts as valid. Editing
 * the number clears both the error flag and the failure message. ErrorsChanged fires for
 * SerialNumber only when the flag actually flips. Callers either validate with the regexes or mark
 * an error directly.
 */
using National_Instruments_LicenseManagement.UI.Annotations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using static NationalInstruments.LicenseManagement.Common.Constants;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    internal class SerialNumberEntry : INotifyDataErrorInfo, INotifyPropertyChanged
    {
        private string _serialNumber;
        private bool _hasErrors = false;
        private string _failureMessage = string.Empty;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public string LicenseDisplayName { get; }

        public string SerialNumber
        {
            get => _serialNumber;
            set
            {
                // Resetting the error here hides any stale error as soon as the text changes. This
                // setter itself raises no PropertyChanged for SerialNumber.
                if (_serialNumber != value)
                {
                    HasErrors = false;
                    FailureMessage = string.Empty;
                    _serialNumber = value;
                }
            }
        }

        public string FailureMessage
        {
            get => _failureMessage;
            set
            {
                _failureMessage = value;
                OnPropertyChanged(nameof(FailureMessage));
            }
        }

        public bool HasErrors
        {
            get => _hasErrors;
            private set
            {
                // Fires ErrorsChanged only on a real transition, so repeated validations that give
                // the same result stay silent.
                if (_hasErrors != value)
                {
                    _hasErrors = value;
                    OnErrorsChanged(nameof(SerialNumber));
                }
            }
        }

        public SerialNumberEntry(string licenseDisplayName, string serialNumber)
        {
            LicenseDisplayName = licenseDisplayName;
            // Goes through the setter. Because _serialNumber starts null, any non-null value
            // enters the branch, but HasErrors is already false, so no event fires.
            SerialNumber = serialNumber;
        }

        public bool ValidateSerialNumber()
        {
            HasErrors = !IsSerialNumberValid();

            return !HasErrors;
        }

        /// <summary>
        /// Returns one empty message, which makes WPF apply its error template without error text.
        /// Readable text is carried separately by FailureMessage.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            return propertyName == nameof(SerialNumber) && HasErrors
                ? new List<string> {string.Empty}
                : null;
        }

        /// <summary>
        /// Lets a caller flag an error that the regexes do not catch. It raises ErrorsChanged only
        /// if the entry was not already in error.
        /// </summary>
        public void SetErrors()
        {
            HasErrors = true;
        }

        private bool IsSerialNumberValid()
        {
            return string.IsNullOrEmpty(SerialNumber) ||
                   SoftwareSerialNumberRegex.IsMatch(SerialNumber) ||
                   TopLevelSerialNumberRegex.IsMatch(SerialNumber);
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Wraps one activation response as a selectable choice for an entitlement conflict and raises
 * PropertyChanged when it is selected. Its display text comes from the response's conflict data.
 * The static factory builds a "do not activate" choice that has no response and starts selected.
 */
using National_Instruments_LicenseManagement.UI.Annotations;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.LocalizedResources;
using System;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    internal class EntitlementConflictOption : INotifyPropertyChanged
    {
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;
        public string DisplayString { get; }

        public bool IsSelected
        {
            get => _isSelected;
            // Raises PropertyChanged on every set, even when the value is unchanged, so the parent
            // conflict re-raises IsResolved each time.
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public PackageActivationResponse PackageActivationResponse { get; }

        public EntitlementConflictOption(PackageActivationResponse response)
        {
            PackageActivationResponse = response;
            // A null response gives an empty display string instead of reading conflict data.
            DisplayString = response == null ? string.Empty : GetConflictResolutionDisplayString(response.ConflictResolutionData);
        }

        /// <summary>
        /// Used only by the factory, so that option's PackageActivationResponse stays null.
        /// </summary>
        private EntitlementConflictOption(string displayString)
        {
            DisplayString = displayString;
        }

        public static EntitlementConflictOption CreateDoNotActivateOption()
        {
            return new EntitlementConflictOption(Localizer.GetString("EntitlementConflicts_DoNotActivate"))
            {
                IsSelected = true
            };
        }

        /// <summary>
        /// DateTimeOffset.MinValue yields an empty string. MaxValue shows the localized no-expiry
        /// text in the date slot. Any other date is formatted with the localized month-day-year
        /// pattern and LicensingEngine.Locale. The format arguments are, in order, package name,
        /// serial number and date.
        /// </summary>
        private static string GetConflictResolutionDisplayString(ConflictResolutionData conflictResolutionData)
        {
            if (conflictResolutionData.ExpirationDate == DateTimeOffset.MinValue)
            {
                return string.Empty;
            }

            return StringUtils.Format(LocalizedResources.LocalizedResources.EntitlementConflictOption_ConflictsDisplayFormat,
                conflictResolutionData.PackageDisplayName,
                conflictResolutionData.SerialNumber,
                conflictResolutionData.ExpirationDate == DateTimeOffset.MaxValue
                   ? LocalizedResources.LocalizedResources.EntitlementConflictOption_NoExpiry
                   : conflictResolutionData.ExpirationDate.ToString(LocalizedResources.LocalizedResources.EntitlementConflictOption_ShortDateFormatMonthDayYear, 
                       LicensingEngine.Locale));
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Holds one package activation request together with its conflicting activation responses, each
 * wrapped as a selectable option. Packages that are not core get one more option, "do not
 * activate", which starts selected. Each option's IsSelected change is re-raised as a change of
 * IsResolved, so bindings can track whether a choice has been made.
 */
using National_Instruments_LicenseManagement.UI.Annotations;
using NationalInstruments.LicenseManagement.Activation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    internal class EntitlementConflict : INotifyPropertyChanged
    {
        public List<EntitlementConflictOption> EntitlementConflictOptions { get; } = new List<EntitlementConflictOption>();

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName { get; }

        public PackageActivationRequest PackageActivationRequest { get; }

        public bool IsCore { get; }

        /// <summary>
        /// True once any option is selected. A non-core conflict therefore starts resolved through
        /// its preselected do-not-activate option, while a core conflict starts unresolved.
        /// </summary>
        public bool IsResolved => EntitlementConflictOptions.Any(option => option.IsSelected);

        public int EntitlementConflictOptionsCount { get; }

        public EntitlementConflict(string displayName,
            PackageActivationRequest packageActivationRequest,
            IEnumerable<PackageActivationResponse> responses,
            bool isCore)
        {
            DisplayName = displayName;
            PackageActivationRequest = packageActivationRequest;
            IsCore = isCore;
            // Counted before the do-not-activate option is added, so two responses for a non-core
            // package give a count of 2 while the list holds 3 options.
            EntitlementConflictOptionsCount = responses.Count();

            foreach (var option in from response in responses
                                   select new EntitlementConflictOption(response))
            {
                option.PropertyChanged += OnChildPropertyChanged;
                EntitlementConflictOptions.Add(option);
            }

            if (!IsCore)
            {
                var doNotActivateOption = EntitlementConflictOption.CreateDoNotActivateOption();
                doNotActivateOption.PropertyChanged += OnChildPropertyChanged;
                EntitlementConflictOptions.Add(doNotActivateOption);
            }
        }

        /// <summary>
        /// Unsubscribes before emptying the list, so the removed options no longer notify this
        /// conflict. Afterwards IsResolved is false.
        /// </summary>
        public void Clear()
        {
            foreach (EntitlementConflictOption conflictOption in EntitlementConflictOptions)
            {
                conflictOption.PropertyChanged -= OnChildPropertyChanged;
            }
            
            EntitlementConflictOptions.Clear();
        }

        /// <summary>
        /// Only IsSelected changes matter here, and they are forwarded under the IsResolved name.
        /// </summary>
        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(EntitlementConflictOption.IsSelected))
            {
                OnPropertyChanged(nameof(IsResolved));
            }
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

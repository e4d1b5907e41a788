using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public class SelectableComponentViewModel : SoftwareComponentViewModel
    {
        private VersionViewModel _selectedVersionComponent;
        private bool _isSelected;

        private SelectableComponentViewModel(
            IReadOnlyList<VersionViewModel> allVersionComponents,
            VersionViewModel initialSelection,
            SoftwareComponent installedComponent,
            bool canSelectIfRequired)
        {
            _selectedVersionComponent = initialSelection;
            AllVersionComponents = allVersionComponents;
            InstalledComponent = installedComponent;
            CanSelectIfRequired = canSelectIfRequired;
        }

        /// <summary>
        /// Creates a <see cref="SelectableComponentViewModel"/> with an initial version selection of the
        /// latest <see cref="SoftwareComponent"/> and with all the available <see cref="SoftwareComponent"/>s
        /// listed in the version selection drop down.
        /// </summary>
        public static SelectableComponentViewModel CreateForAdd(
            IEnumerable<SoftwareComponent> available,
            IEnumerable<string> packagesToPreCheck = null)
        {
            if (available == null)
            {
                throw new ArgumentNullException(nameof(available));
            }

            // Sorted newest first, so First() is the latest version and becomes the initial
            // selection.
            var versions = available
                .Select(x => new VersionViewModel(x))
                .OrderByDescending(x => x.PackageVersion)
                .ToList();

            if (!versions.Any())
            {
                throw new ArgumentException($"There must be at least one available {nameof(SoftwareComponent)}.", nameof(available));
            }

            var viewModel = new SelectableComponentViewModel(versions, versions.First(), null, true);

            if(packagesToPreCheck != null)
            {
                // Only the first component's Id is checked, which assumes every entry in available
                // shares one Id.
                viewModel.IsSelected = packagesToPreCheck.Contains(available.First().Id);
            }

            return viewModel;
        }

        /// <summary>
        /// Creates a <see cref="SelectableComponentViewModel"/> with an initial version selection of the
        /// latest <see cref="SoftwareComponent"/> and with the remaining versions of <see cref="SoftwareComponent"/>s
        /// with a newer version than <see cref="installed"/> listed in the version selection drop down.
        /// </summary>
        /// <param name="installed">The currently installed <see cref="SoftwareComponent"/>.</param>
        /// <param name="available">The pool of <see cref="SoftwareComponent"/>s to search for available updates.</param>
        public static SelectableComponentViewModel CreateForUpdate(
            SoftwareComponent installed,
            IEnumerable<SoftwareComponent> available)
        {
            if (installed == null)
            {
                throw new ArgumentNullException(nameof(installed));
            }

            if (available == null)
            {
                throw new ArgumentNullException(nameof(available));
            }

            var installedPackageVersion = new PackageVersion(installed.Version);
            var versions = available
                .Select(x => new VersionViewModel(x))
                .OrderByDescending(x => x.PackageVersion)
                .TakeWhile(x => x.PackageVersion > installedPackageVersion)
                .ToList();

            // Returns null instead of throwing when nothing newer exists, so callers must check
            // for null.
            if (!versions.Any())
            {
                return null;
            }

            return new SelectableComponentViewModel(versions, versions.First(), installed, true);
        }

        /// <summary>
        /// Creates a <see cref="SelectableComponentViewModel"/> with an initial version selection of the
        /// <see cref="SoftwareComponent"/> corresponding with the given <see cref="installed"/> and with only the
        /// <see cref="installed"/> listed in the version selection drop down.
        /// </summary>
        public static SelectableComponentViewModel CreateForRemove(SoftwareComponent installed)
        {
            if (installed == null)
            {
                throw new ArgumentNullException(nameof(installed));
            }

            var component = new VersionViewModel(installed);
            // Removal passes false for canSelectIfRequired, so required packages cannot be
            // selected for removal.
            return new SelectableComponentViewModel(new[] { component }, component, installed, false);
        }

        public event EventHandler SelectionUpdated;

        /// <summary>
        /// Gets the relevant <see cref="SoftwareComponent"/>, either the currently installed component or
        /// a selectable component, depending on whether this instance was created via
        /// <see cref="CreateForAdd"/>, <see cref="CreateForRemove"/>, or <see cref="CreateForUpdate"/>.
        /// </summary>
        protected override SoftwareComponent DisplayComponent => AllVersionComponents.First().SoftwareComponent;

        public IReadOnlyList<VersionViewModel> AllVersionComponents { get; }

        public VersionViewModel SelectedVersionComponent
        {
            get { return _selectedVersionComponent; }
            set
            {
                this.SetPropertyValue(ref _selectedVersionComponent, value);
                // Choosing a null version also deselects the row.
                IsSelected = _selectedVersionComponent != null;
            }
        }

        public SoftwareComponent InstalledComponent { get; }
        public bool IsRequiredPackage => DisplayComponent.IsRequired();
        public bool CanSelectIfRequired { get; private set; }
        public bool CanSelect => !IsRequiredPackage || CanSelectIfRequired;
        public virtual string ShortVersion => SelectedVersionComponent.ShortVersion;

        public override string FullVersion => SelectedVersionComponent.FullVersion;

        public bool IsSelected
        {
            get { return _isSelected; }
            // A rejected set on a package that cannot be selected still raises SelectionUpdated,
            // so listeners get notified even when nothing changed.
            set
            {
                if (CanSelect)
                {
                    this.SetPropertyValue(ref _isSelected, value);
                }

                OnSelectionUpdated();
            }
        }

        protected virtual void OnSelectionUpdated()
        {
            SelectionUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}

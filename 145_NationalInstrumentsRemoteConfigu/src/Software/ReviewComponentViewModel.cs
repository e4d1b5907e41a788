/*
 * Wraps a SoftwareComponent as one review-list entry tagged with a ReviewComponentGroup. The
 * factories choose the group from install or uninstall and user or automatic selection.
 * Broken-dependency entries show the Depender component with its title replaced by the formatted
 * dependency text and its version hidden.
 */
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public class ReviewComponentViewModel : SoftwareComponentViewModel
    {
        private string _customTitle;
        private bool _hideVersion;

        /// <summary>
        /// customTitle defaults to null, which makes Title fall back to the component's own title.
        /// </summary>
        private ReviewComponentViewModel(SoftwareComponent component, ReviewComponentGroup group, string customTitle = default, bool hideVersion = false)
        {
            DisplayComponent = component;
            Group = group;
            _customTitle = customTitle;
            _hideVersion = hideVersion;
        }

        public static ReviewComponentViewModel FromComponentToInstall(SoftwareComponent component, bool isUserSelected)
        {
            var group = isUserSelected ? ReviewComponentGroup.UserInstall : ReviewComponentGroup.AutoInstall;
            return new ReviewComponentViewModel(component, group);
        }

        public static ReviewComponentViewModel FromComponentToUninstall(SoftwareComponent component, bool isUserSelected)
        {
            var group = isUserSelected ? ReviewComponentGroup.UserRemove : ReviewComponentGroup.AutoRemove;
            return new ReviewComponentViewModel(component, group);
        }

        public static ReviewComponentViewModel FromBrokenDependency(Dependency dependency)
        {
            var title = InstallViewModel.FormatDependency(dependency);
            // The entry displays the Depender, and hideVersion blanks FullVersion because the
            // formatted title already contains both versions.
            return new ReviewComponentViewModel(dependency.Depender, ReviewComponentGroup.BrokenDependency, title, hideVersion: true);
        }

        /// <summary>
        /// Only broken-dependency entries supply a custom title; every other entry uses the base
        /// title.
        /// </summary>
        public override string Title => _customTitle ?? base.Title;

        public override string FullVersion => _hideVersion ? string.Empty : base.FullVersion;

        protected override SoftwareComponent DisplayComponent { get; }
        public ReviewComponentGroup Group { get; }
    }
}

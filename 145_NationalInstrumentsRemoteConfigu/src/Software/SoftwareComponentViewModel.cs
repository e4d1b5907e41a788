/*
 * Serves as the base of the component rows: derived classes supply DisplayComponent, and these
 * properties read from it.
 */
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    public abstract class SoftwareComponentViewModel : ViewModel
    {
        protected abstract SoftwareComponent DisplayComponent { get; }

        /// <summary>
        /// A null or empty Title falls back to the component Id.
        /// </summary>
        public virtual string Title => string.IsNullOrEmpty(DisplayComponent.Title) ? DisplayComponent.Id : DisplayComponent.Title;

        public string PackageName => DisplayComponent.Id;

        public string Description => DisplayComponent.Description;

        public virtual string FullVersion => DisplayComponent.Version;
    }
}

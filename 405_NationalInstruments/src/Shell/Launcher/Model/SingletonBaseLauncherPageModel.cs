using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Launcher.Model
{
    /// <summary>
    /// A base class that helps enforce launcher pages as singletons i.e., only one instance of each launcher page will ever exist.
    /// </summary>
    public abstract class SingletonBaseLauncherPageModel : BaseLauncherPageModel, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// An implementation of <see cref="IPartImportsSatisfiedNotification.OnImportsSatisfied"/> that does nothing. Inheriting classes may use <see cref="System.ComponentModel.Composition.PartCreationPolicyAttribute"/> instead of overriding this method.
        /// </summary>
        public virtual void OnImportsSatisfied()
        {
        }
    }
}

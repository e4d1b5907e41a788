using System;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// The wizard is also a service provider for the services it uses.
    /// </summary>
    internal interface IDesignerWizard : IServiceProvider
    {
        IDesignerWizardContext Context
        {
            get;
        }

        /// <summary>
        /// This object is shown in a PropertyGrid, so its public properties are the options the
        /// user can edit.
        /// </summary>
        object Options
        {
            get;
        }

        DesignerWizardDependency UpdateDependency
        {
            get;
        }

        /// <summary>
        /// Runs the wizard.
        /// </summary>
        /// <param name="mode">The mode in which the wizard should run.</param>
        /// <returns><see langword="true" /> if the component is modified by the wizard; otherwise, <see langword="false" />.</returns>
        bool Run(DesignerWizardMode mode);

        void ShowHelp();

        /// <summary>
        /// Raised on every option edit, and the preview is fully rebuilt each time.
        /// </summary>
        event EventHandler<EventArgs> OptionChanged;
    }
}

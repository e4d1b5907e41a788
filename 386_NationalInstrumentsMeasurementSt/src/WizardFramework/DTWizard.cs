using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    /// <summary>
    /// <para>
    /// Performs the base work for IDTWizard implementations.
    /// </para>
    /// <para>
    /// This implementation supports error handling and rollback.  If you must, you can
    /// override the <see langword="method" />RollBack and call the base implementation to
    /// perform this same rollback.
    /// </para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public abstract class DTWizard : ServiceProvider, IDisposable, IDTWizard
    {
        #region Instance variables

        private int _hwndOwner;
        /// <summary>
        /// Items that subclasses add here are deleted by RollBack when Execute fails.
        /// </summary>
        private List<ProjectItem> _newItems = new List<ProjectItem>();

        #endregion
  
        #region Constructors

        /// <summary>
        /// Creates a new DTWizard.
        /// @cnstrct
        /// </summary>
        protected DTWizard() {}
        
        /// <summary>
        /// Ends in the base Dispose, which does not release the shell provider from the finalizer.
        /// </summary>
        ~DTWizard()
        {
            Dispose(false);
        }

        #endregion
        
        #region Wizard properties
        /// <summary>
        /// Gets and sets the handle of the parent window.
        /// @prop
        /// </summary>
        protected int HwndOwner
        {
            get
            {
                return _hwndOwner;
            }
            set
            {
                // Zero is rejected, so the outer Execute passes hwndOwner 0 through its range
                // check and then fails here.
                ParameterCheck.ValidateNotZero(value, "value");
                _hwndOwner = value;
            }
        }

        /// <summary>
        /// The newly created projects (<see cref="System.Collections.Generic.List" />&lt;<see cref="EnvDTE.ProjectItem" />&gt; that rollback will try to remove if an exception is thrown).
        /// @prop
        /// </summary>
        protected List<ProjectItem> NewItems
        {
            get
            {
                return _newItems;
            }
        }

        /// <summary>
        /// Rollback any created projects if provided.
        /// </summary>
        protected virtual void RollBack()
        {
            // Items are deleted in the order they were added. The list is not cleared afterward,
            // so a second rollback tries again.
            foreach (ProjectItem projectItem in this.NewItems)
            {
                try
                {
                    projectItem.Delete();
                }
                // I want to catch everything here because we are already in an exception handler
                // The worst that can happen is we leave some extra files around which the user can easily delete, this is better then crashing VS.
                catch
                { }
            }
        }
        #endregion Wizard properties

        #region IDTWizard Members
        /// <summary>
        /// Runs the wizard, rolling back the created items if an error occurs.
        /// </summary>
        /// <param name="application">The development environment object.</param>
        /// <param name="hwndOwner">The handle of the parent window.</param>
        /// <param name="contextParameters">The parameters used inside the wizard.</param>
        /// <param name="customParameters">The parameters passed in by the user.</param>
        /// <param name="retVal">The result of the wizard.</param>
        public void Execute(
                object application, 
                IntPtr hwndOwner, 
                ref object[] contextParameters, 
                ref object[] customParameters, 
                ref wizardResult retVal)
        {
            // Save the UI state to set back to when we're done
            bool suppressUI = false;
            DTE dte = null;
            try
            {
                ParameterCheck.ValidateNotNull(application, "application");
                // Negative handles are rejected. Zero passes here but is refused by the HwndOwner
                // setter.
                ParameterCheck.ValidateRange(hwndOwner.ToInt32(), 0, Int32.MaxValue, "hwndOwner");
                ParameterCheck.ValidateNotNull(contextParameters, "contextParameters");
                ParameterCheck.ValidateNotNull(customParameters, "customParameters");
                ParameterCheck.ValidateEnum(retVal, "retVal");
                dte = application as DTE;
                // If application is not a DTE, dte is null and this throws NullReferenceException.
                // The catch below handles it.
                suppressUI = dte.SuppressUI;

                // The disposed check comes after reading SuppressUI, so the finally block can
                // still restore it.
                ThrowIfDisposed();
                this.HwndOwner = hwndOwner.ToInt32();

                // If application is not a COM service provider, the cast gives null and SetSite
                // throws ArgumentNullException.
                this.SetSite(application as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

                // We must unsuppress the UI so our progress bar will show
                dte.SuppressUI = false;

                // retVal is overwritten only on success. Any exception leads to rollback and a
                // failure result.
                retVal = this.Execute(contextParameters, customParameters);
            }
            catch (Exception ex)
            {
                IServiceProvider serviceProvider = this;
                // Once the wizard is disposed it cannot serve services, so the handler gets no
                // provider.
                if (this.Disposed)
                {
                    serviceProvider = null;
                }

                ExceptionHandler.HandleException(serviceProvider, ex, NationalInstruments.MeasurementStudio.PublicResources.ContactNationalInstruments, ErrorType.MissingComponent);
                // Rollback runs after the error is reported, so the report does not wait on item
                // deletion.
                this.RollBack();
                retVal = wizardResult.wizardResultFailure;
            }
            finally
            {
                // SuppressUI is restored only if the DTE cast succeeded. Otherwise it was never
                // read or changed.
                if (dte != null)
                {
                    dte.SuppressUI = suppressUI;
                }
            }
        }
        #endregion IDTWizard Members     

        #region Protected methods
        /// <summary>
        /// Executes the wizard.
        /// </summary>
        /// <param name="contextParameters">The parameters used inside the wizard.</param>
        /// <param name="customParameters">The parameters passed in by the user.</param>
        /// <returns><see cref="EnvDTE.wizardResult.wizardResultSuccess" /> if this succeeded, <see cref="EnvDTE.wizardResult.wizardResultCancel" /> if the user cancelled the wizard, and <see cref="EnvDTE.wizardResult.wizardResultFailure" /> if there was an error running the wizard.</returns>
        protected abstract wizardResult Execute(object[] contextParameters, object[] customParameters);
        #endregion Protected methods
    }
}

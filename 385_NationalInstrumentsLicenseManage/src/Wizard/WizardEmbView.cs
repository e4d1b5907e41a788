using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// Wizard2016 embedded view base class.
    /// </summary>
    [Localizer.DoNotLocalizeChildren]
    internal class WizardEmbView : EmbeddedView
    {
        #region Properties

        /// <summary>
        /// Indicates if this is a dialog which is not intended to be moved back and forward like the waiting screen
        /// </summary>
        public virtual bool IsTransient
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Indicates to show the login dialog, set to false for transient dialogs and show own its own logic, e.g. UAU login
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Preferred term")]
        public virtual bool ShowLogin
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Keyword for the help dialog.
        /// </summary>
        public virtual string HelpDialogKeyword
        {
            get
            {
                // An empty keyword is the default for views that do not override this.
                return string.Empty;
            }
        }

        /// <summary>
        /// Image which is set as wizard background when this dialog is shown.
        /// </summary>
        public virtual Bitmap WizardBackgroundImage
        {
            get
            {
                // Default background for every view. Subclasses override this to change the wizard
                // backdrop while they are shown.
                return NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardBackgroundCover_Full;
            }
        }

        /// <summary>
        /// Model object
        /// </summary>
        internal Model.IWizardModel Model
        {
            get;
        }

        /// <summary>
        /// Controller object: use this to perform user actions.
        /// </summary>
        protected IWizardController Controller
        {
            get;
        }

        #endregion //Properties

        /// <summary>
        /// Model and Controller are get-only and set only here, so they cannot change after
        /// construction. Waiting and login screens pass a null model.
        /// </summary>
        public WizardEmbView(Model.IWizardModel model, IWizardController controller, Control parent) : base(parent)
        {
            Model = model;
            Controller = controller;
        }

        /// <summary>
        /// This constructor is needed for the designer only.
        /// </summary>
        protected WizardEmbView()
        {
            // Leaves Model, Controller and the parent unset, so this view cannot perform actions
            // outside the designer.
            Logger.AssertTrue(ControlUtils.IsDesignTime, "This constructor is for the designer only");
        }

        #region Helper methods

        internal void SetParent(Control parentControl)
        {
            // Only attaches a view that has no parent yet. A later call with another control is
            // ignored.
            if (Parent == null)
                Parent = parentControl;
        }

        #endregion //Helper methods
    }
}

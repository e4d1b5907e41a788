using DevExpress.XtraBars.Ribbon;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends RibbonForm with IXRIDEX-specific behavior
    /// </summary>
    public class IxridexRibbonForm : DevExpress.XtraBars.Ribbon.RibbonForm, ILocalizable
    {
        /// <summary>
        /// These constants back both the constructor defaults and the DefaultValue attributes, so
        /// they must stay in sync.
        /// </summary>
        private const bool DefaultKeyPreview = true;
        private const RibbonVisibility DefaultRibbonVisibility = RibbonVisibility.Visible;

        /// <summary>
        /// Initializes this class
        /// </summary>
        static IxridexRibbonForm()
        {
            // This runs once per application domain, before the first IxridexRibbonForm or derived
            // form is constructed.
            ControlUtils.PerformApplicationInitialization();
        }

        /// <summary>
        /// Initializes this IxridexRibbonForm.
        /// </summary>
        public IxridexRibbonForm()
            : base()
        {
            // Unlike the static constructor, this runs for every form constructed, on the thread
            // that creates it.
            ControlUtils.PerformUIThreadInitialization();

            // Default values
            KeyPreview = DefaultKeyPreview;
            RibbonVisibility = DefaultRibbonVisibility;
            this.Icon = Resources.IXRIDEXMainIcon;
        }

        /// <summary>
        /// A lookup string used for localization
        /// </summary>
        [DefaultValue("[Default]")]
        public string ResourceLookupString { get { return Localizer.GetLookupString(storedLookupString, this, null); } set { storedLookupString = value; } }
        /// <summary>
        /// This is null until assigned. The public getter always goes through
        /// Localizer.GetLookupString and never returns this field directly.
        /// </summary>
        private string storedLookupString;

        /// <summary>
        /// Indicates whether the form's layout (size and position) should be preserved across application instances
        /// </summary>
        [DefaultValue(false), Description("Indicates whether the form's layout (size and position) should be preserved across application instances")]
        public bool PreserveFormLayout { get; set; }

        /// <summary>
        /// Indicates whether this Form should be notified of keyboard messages before the control with input focus
        /// </summary>
        [DefaultValue( DefaultKeyPreview )]
        public new bool KeyPreview
        {
            get { return base.KeyPreview; }
            set { base.KeyPreview = value; }
        }

        /// <summary>
        /// Determines whether or not the ribbon control is visible.
        /// </summary>
        [DefaultValue( DefaultRibbonVisibility )]
        public new RibbonVisibility RibbonVisibility
        {
            get { return base.RibbonVisibility; }
            set { base.RibbonVisibility = value; }
        }

        /// <summary>
        /// Ensures that a simpler kind of minimum size gets serialized
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }

        /// <summary>
        /// Ensures that a simpler kind of maximum size gets serialized
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }

        /// <summary>
        /// Called when the user interface control is first loaded.
        /// </summary>
        /// <param name="e">An @ref &quot;EventArgs&quot; that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            if (ControlUtils.IsDesignTime)
            {
                base.OnLoad(e);
                return;
            }

            // The designed size is captured before the stored layout is restored. Sizable forms
            // later use it as their minimum size.
            Size minimumSize = this.Size;
            // The form stays hidden while captions are localized and the saved bounds and window
            // state are applied. It is shown only after base.OnLoad.
            Hide();

            Localizer.LocalizeForm(this);
            // Layout is restored before base.OnLoad, so Load handlers already see the restored
            // size and position.
            RestoreFormLayout();
            
            // This is here to allow child controls (e.g. PanelControl) to perform custom initialization during their load event 
            base.OnLoad(e);
            Show();

            // Only sizable forms get the designed size as their minimum. If the restored bounds
            // were smaller, setting the minimum enlarges the form to it.
            this.MinimumSize = this.FormBorderStyle == FormBorderStyle.Sizable ? minimumSize : this.MinimumSize;

        }

        /// <summary>
        /// An event, which is raised after a form is initially shown.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Activate all windows on load
            Activate();
        }

        /// <summary>
        /// Called when the user interface control is closed.
        /// </summary>
        /// <param name="e">An @ref &quot;EventArgs&quot; that contains the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Layout is saved after the base Closed handlers run. The settings must define
            // "<Name>Bounds" and "<Name>Maximized", or the settings indexer throws. Forms that
            // share a Name share these entries.
            SaveFormLayout();
        }

        /// <summary>
        /// If this form is configured to preserve layout, preserve its layout
        /// </summary>
        private void SaveFormLayout()
        {
            if (this.PreserveFormLayout)
            {
                // When maximized or minimized, Bounds describes that state. RestoreBounds is
                // stored instead so the normal-state rectangle is kept.
                Settings.Default[this.Name + "Bounds"] = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
                // A minimized form is saved as not maximized, so it comes back in the Normal
                // state.
                Settings.Default[this.Name + "Maximized"] = this.WindowState == FormWindowState.Maximized;
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// If this form is configured to preserve layout, restore its layout
        /// </summary>
        private void RestoreFormLayout()
        {
            if (this.PreserveFormLayout)
            {
                // "as" yields null when an entry is unset or holds another type. In that case
                // nothing is restored.
                Rectangle? bounds = Settings.Default[this.Name + "Bounds"] as Rectangle?;
                bool? maximized = Settings.Default[this.Name + "Maximized"] as bool?;
                
                // Check explicitly for non-null in case we read default values from a future or past version
                if (bounds != null && maximized != null)
                {
                    // Perform bounds sanity check before restoring the user's bounds  
                    Rectangle innerBounds = bounds.Value;
                    // The rectangle is shrunk by 50 px on every side, so at least that much of the
                    // window must overlap a screen. Example: bounds (-780, 0, 800, 600) become
                    // (-730, 50, 700, 500). That lies entirely left of a screen starting at x = 0,
                    // so it is rejected.
                    innerBounds.Inflate(-50, -50);
                    bool boundsValid = Screen.AllScreens.Any(screen => screen.Bounds.IntersectsWith(innerBounds));
                    if (boundsValid)
                    {
                        this.Bounds = bounds.Value;
                    }

                    // Always restore maximized mode, even if bounds weren't restored. 
                    // Otherwise, the user might have a funky unmaximized window stuck out in the middle of nowhere.
                    this.WindowState = maximized.Value ? FormWindowState.Maximized : FormWindowState.Normal;
                }
            }
        }
    }
}

using DevExpress.XtraBars.Ribbon;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends IxridexRibbonForm with a hidden ribbon
    /// </summary>
    public class IxridexSimpleForm : IxridexRibbonForm
    {
        /// <summary>
        /// Initializes a new instance of a IxridexSimpleForm class.
        /// </summary>
        public IxridexSimpleForm()
        {
            // Each simple form creates and owns its ribbon. It is added to Controls before being
            // assigned as the form's Ribbon.
            IxridexRibbonControl ribbon = new IxridexRibbonControl();
            Controls.Add(ribbon);
            base.Ribbon = ribbon;

            // This overrides the Visible default set by the IxridexRibbonForm constructor, which runs
            // first. It is set through base because this class hides RibbonVisibility from the
            // designer.
            base.RibbonVisibility = RibbonVisibility.Hidden;
        }

        /// <summary>
        /// Hide the inherited ribbon property, because it is managed by IxridexSimpleForm.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new RibbonControl Ribbon 
        {
            get { return base.Ribbon; }
            set { base.Ribbon = value; }
        }
        /// <summary>
        /// Hide the ribbon visibility so that it does not collapse the form or perform other operations that are unsupported in IxridexSimpleForm.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public new RibbonVisibility RibbonVisibility
        {
            get { return base.RibbonVisibility; }
            set { base.RibbonVisibility = value; }
        }
    }
}

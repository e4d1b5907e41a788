/*
 * A DevExpress ribbon page that can be localized like the other controls: it stores a lookup key,
 * resolves it through Localizer on read, and names its ribbon as the control that owns its
 * resources.
 */
using DevExpress.XtraBars.Ribbon;
using NationalInstruments.LicenseManagement.UI.Common;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    public sealed class IxridexRibbonPage : RibbonPage, ILocalizable, IResourceOwnerProvider
    {
        [DefaultValue("[Default]")]
        public string ResourceLookupString
        {
            get
            {
                return Localizer.GetLookupString(storedLookupString, this);
            }

            set
            {
                storedLookupString = value;
            }
        }

        /// <summary>
        /// The page is not a Control itself, so its owning ribbon is given as the owner.
        /// </summary>
        Control IResourceOwnerProvider.Owner
        {
            get
            {
                return Ribbon;
            }
        }

        /// <summary>
        /// Any page the base class creates through this method is an IxridexRibbonPage too, so it
        /// keeps the localization members.
        /// </summary>
        protected override RibbonPage CreatePage()
        {
            return new IxridexRibbonPage();
        }

        private string storedLookupString;
    }
}

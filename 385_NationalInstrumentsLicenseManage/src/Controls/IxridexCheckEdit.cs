/*
 * A DevExpress check box that can be localized: it stores the resource lookup key it is given and,
 * on read, returns what Localizer.GetLookupString makes of that key and this control.
 */
using DevExpress.XtraEditors;
using NationalInstruments.LicenseManagement.UI.Common;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ToolboxItem(true)]
    public sealed class IxridexCheckEdit : CheckEdit, ILocalizable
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
        /// Starts null, because the DefaultValue attribute only tells the designer which value to
        /// omit and never sets the field.
        /// </summary>
        private string storedLookupString;
    }
}

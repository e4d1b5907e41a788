using DevExpress.XtraTab;
using NationalInstruments.LicenseManagement.UI.Common;
using System.ComponentModel;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Extends DevExpress.XtraTab.XtraTabPage with IXRIDEX-specific behavior
    /// </summary>
    internal class IxridexTabPage : XtraTabPage, ILocalizable
    {
        /// <summary>
        /// A lookup string used for localization
        /// </summary>
        [DefaultValue("[Default]")]
        public string ResourceLookupString { get { return Localizer.GetLookupString(storedLookupString, this, null); } set { storedLookupString = value; } }
        /// <summary>
        /// This is null until assigned. The public getter always resolves through
        /// Localizer.GetLookupString.
        /// </summary>
        private string storedLookupString;

        /// <summary>
        /// Tab page collection that creates IxridexTabPage instances.
        /// </summary>
        internal class IxridexTabPageCollection : XtraTabPageCollection
        {
            /// <summary>
            /// It accepts only a IxridexTabControl, so only that control can own this collection.
            /// </summary>
            public IxridexTabPageCollection( IxridexTabControl tabControl )
                : base( tabControl )
            {
            }

            protected override XtraTabPage CreatePage()
            {
                // Every page the collection creates on its own is a IxridexTabPage, not a plain
                // XtraTabPage.
                return new IxridexTabPage();
            }
        }
    }
}

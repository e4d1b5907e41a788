using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Column that may by localized using <see cref="ILocalizable"/>
    /// </summary>
    public sealed class IxridexTreeListColumn : TreeListColumn, ILocalizable, IResourceOwnerProvider
    {
        /// <summary>
        /// Saves off the ResourceLookupString value
        /// </summary>
        private string storedLookupString;

        /// <summary>
        /// Gets or sets the resource lookup string -- accounts for defaults
        /// </summary>
        [DefaultValue("[Default]")]
        public string ResourceLookupString
        {
            get
            {
                // The stored value is resolved through the localizer against this column, which
                // resolves the "[Default]" value as the column's default lookup string.
                return Localizer.GetLookupString(this.storedLookupString, this);
            }

            set
            {
                this.storedLookupString = value;
            }
        }

        #region IResourceOwnerProvider
        /// <summary>
        /// Gets the control the strings will be bound to.
        /// </summary>
        Control IResourceOwnerProvider.Owner { get { return this.TreeList; } }
        #endregion IResourceOwnerProvider

        /// <summary>
        /// Overrides the original method to create and return the instance of TreeListOptionsColumn, where users can change various settings associated with a column.
        /// </summary>
        /// <returns> The newly created instance of TreeListOptionsColumn. </returns>
        protected override TreeListOptionsColumn CreateOptionsColumn()
        {
            return new IxridexTreeListOptionsColumn();
        }

        /// <summary>
        /// The IxridexTreeList's collection of columns, which creates <see cref="IxridexTreeListColumn"/> instances.
        /// </summary>
        internal class IxridexTreeListColumnCollection : TreeListColumnCollection
        {
            /// <summary>
            /// Initializes a new instance of the IxridexTreeListColumnCollection class
            /// </summary>
            /// <param name="owner">The owning tree list</param>
            public IxridexTreeListColumnCollection(IxridexTreeList owner)
                : base(owner) { }

            /// <summary>
            /// Overridden to create IxridexTreeListColumns in the collection
            /// </summary>
            /// <returns>A <see cref="IxridexTreeListColumn"/></returns>
            protected override TreeListColumn CreateColumn()
            {
                // Each column created through the designer or the collection is a
                // IxridexTreeListColumn, so Localize can find its ILocalizable columns.
                return new IxridexTreeListColumn();
            }
        }

        /// <summary>
        /// IxridexTreeListColumn's specific column options
        /// </summary>
        internal class IxridexTreeListOptionsColumn : TreeListOptionsColumn
        {
            private const bool DefaultAllowMove = false;
            private const bool DefaultAllowSort = false;

            /// <summary>
            /// Initializes a new instance of the class.
            /// </summary>
            public IxridexTreeListOptionsColumn()
                : base()
            {
                // By default both move and sorting are allowed; both of these should be avoided
                this.AllowMove = DefaultAllowMove;
                this.AllowSort = DefaultAllowSort;
            }

            /// <summary>
            /// Gets or sets a value indicating whether the column can be moved. Is accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultAllowMove)]
            public new bool AllowMove
            {
                get
                {
                    return base.AllowMove;
                }

                set
                {
                    base.AllowMove = value;
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether the column can be sorted. Is accessible from the Properties window.
            /// </summary>
            [DefaultValue(DefaultAllowSort)]
            public new bool AllowSort
            {
                get
                {
                    return base.AllowSort;
                }

                set
                {
                    base.AllowSort = value;
                }
            }
        }
    }
}

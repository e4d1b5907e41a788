using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Represents the class for a Measurement Studio .NET Windows Forms control
    /// that provides a container for ToolStripPropertyEditor and other tool strip items.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "Legacy")]
    [DefaultProperty("Items")]
    [DefaultEvent("ItemClicked")]
    [Description("Represents the class for a Measurement Studio .NET Windows Forms control that provides a container for ToolStripPropertyEditor and other tool strip items.")]
    [ToolboxItem(true)]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    public class InstrumerenreVotrip : ToolStrip
    {
        private bool disposingSite;

        #region Constructor.

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumerenreVotrip"/> class.
        /// </summary>
        public InstrumerenreVotrip()
        {
            // The empty using block validates the licence at construction and disposes it
            // immediately.
            using (LicenseManager.Validate(typeof(InstrumerenreVotrip), this))
            {
            }
            // Keeps the overflow menu open while a property editor inside it is editing; unhooked
            // in Dispose.
            OverflowButton.DropDown.Closing += OverflowButton_DropDown_Closing;
            disposingSite = false;
        }
        #endregion Constructor.

        #region Dispose.

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="InstrumerenreVotrip"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both unmanaged and managed resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Site != null)
                {
                    // Lets ThrowExceptionIfDisposed pass while a sited control is being torn down.
                    disposingSite = true;
                }
                // Unhooked before the overflow button is disposed so the handler is not left on
                // its drop-down.
                OverflowButton.DropDown.Closing -= OverflowButton_DropDown_Closing;
                OverflowButton.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose.

        /// <summary>
        /// Occurs as overflow drop down is closing.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="ToolStripDropDownClosingEventArgs"/> that contains the event data.</param>
        private void OverflowButton_DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (IsEditingValue)
            {
                // Cancelling the close stops the overflow drop-down from hiding an editor
                // mid-edit.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Indicates whether the a value is being edited in any of the <see cref="ToolStripPropertyEditor"/>
        /// items on this strip.
        /// </summary>
        private bool IsEditingValue
        {
            get
            {
                bool isEditing = false;
                // The whole item list is scanned with no early exit; any one editor that is
                // editing makes the result true, and a strip with no editors gives false.
                for (int i = 0; i < Items.Count; i++)
                {
                    ToolStripPropertyEditor item = Items[i] as ToolStripPropertyEditor;
                    if (item != null)
                    {
                        isEditing |= item.PropertyEditor.IsEditingValue;
                    }
                }
                return isEditing;
            }
        }

        /// <summary>
        /// Enables access to design time services.
        /// </summary>
        /// <param name="service">The requested service.</param>
        /// <returns>An instance of the service, or <c>null</c> if the service is not available.</returns>
        protected override object GetService(Type service)
        {
            if (service == typeof(ITypeDiscoveryService))
            {
                // Returns a fresh instance on every request, limiting item type discovery to
                // ToolStripPropertyEditor.
                return new ToolboxTypeDiscoveryService();
            }
            return base.GetService(service);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            ThrowExceptionIfDisposed();
            return String.Format(CultureInfo.CurrentCulture, "{0}", GetType().Name);
        }

        /// <summary>
        /// Throws exception if disposed.
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            // Throws only when the control is disposed, is not in design mode and is not disposing
            // a sited control.
            if (!(disposingSite || DesignMode || !IsDisposed))
            {
                throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }

        /// <summary>
        /// Extender TypeEditor to constrain the type discovery to support only ToolStripPropertyEditor types
        /// </summary>
        private class ToolboxTypeDiscoveryService : ITypeDiscoveryService
        {
            #region Public Members
            /// <summary>
            /// Returns the collections of types which can be derived from ToolStripItem.
            /// </summary>
            public ICollection GetTypes(Type baseType, bool excludeGlobalTypes)
            {
                if (baseType == typeof(ToolStripItem))
                {
                    return new Type[] { typeof(ToolStripPropertyEditor) };
                }                    

                // Any base type other than ToolStripItem yields an empty list rather than null.
                return new Type[0];
            }
            #endregion
        }
    }
}

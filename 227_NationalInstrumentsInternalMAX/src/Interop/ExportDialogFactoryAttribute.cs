using System;
using System.ComponentModel.Composition;
using NationalInstruments.Internal.MAX.Hosting;

namespace NationalInstruments.Internal.MAX.Interop
{
    /// <summary>
    /// Provides the information needed to export an Interop Dialog factory for MAX.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public sealed class ExportDialogFactoryAttribute : ExportAttribute, IDialogFactoryInfo
    {
        /// <summary>
        /// Creates a new instance of the <see cref="ExportDialogFactoryAttribute"/> class.
        /// </summary>
        /// <param name="dialogID">A string with the identifier for the dialog being exported.</param>
        public ExportDialogFactoryAttribute(String dialogID) : base(typeof(IDialogFactory))
        {
            // An empty string is rejected as well as null, still with ArgumentNullException, so
            // every export carries a usable identifier.
            if (String.IsNullOrEmpty(dialogID))
            {
                // The parameter is named with nameof so the exception stays correct if it is
                // renamed.
                throw new ArgumentNullException(nameof(dialogID));
            }

            // Exposed as MEF metadata through IDialogFactoryInfo, which lets the host choose a
            // factory by DialogID without creating it.
            this.DialogID = dialogID;
        }

        /// <summary>
        /// Gets the identifier for the dialog being exported.
        /// </summary>
        public String DialogID { get; }
    }
}

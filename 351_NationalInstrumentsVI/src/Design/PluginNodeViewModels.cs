using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    // The view models PluginViewModelProvider registers for these nodes, which no file held: each in the form of its
    // siblings (StripPathViewModel), its icon under the node's name.
    /// <summary>
    /// ViewModel for CloseFile node
    /// </summary>
    public sealed class CloseFileViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the CloseFileViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public CloseFileViewModel(CloseFile element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/CloseFile");
    }

    /// <summary>
    /// ViewModel for BuildPath node
    /// </summary>
    public sealed class BuildPathViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the BuildPathViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public BuildPathViewModel(BuildPath element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/BuildPath");
    }

    /// <summary>
    /// ViewModel for CancelNotification node
    /// </summary>
    public sealed class CancelNotificationViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the CancelNotificationViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public CancelNotificationViewModel(CancelNotification element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/CancelNotification");
    }

    /// <summary>
    /// ViewModel for ArrayToSpreadsheetString node
    /// </summary>
    public sealed class ArrayToSpreadsheetStringViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ArrayToSpreadsheetStringViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public ArrayToSpreadsheetStringViewModel(ArrayToSpreadsheetString element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/ArrayToSpreadsheetString");
    }

    /// <summary>
    /// ViewModel for ArrayOfStringsToPath node
    /// </summary>
    public sealed class ArrayOfStringsToPathViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the ArrayOfStringsToPathViewModel class
        /// </summary>
        /// <param name="element">The element.</param>
        public ArrayOfStringsToPathViewModel(ArrayOfStringsToPath element)
            : base(element)
        {
        }

        /// <summary>
        /// <see cref="NodeViewModel.ForegroundUri"/>
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/ArrayOfStringsToPath");
    }
}

using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for CopyFileOrFolder node
    /// </summary>
    public sealed class CopyFileOrFolderViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>
        /// ViewModel for the CopyFileOrFolder node
        /// </summary>
        public CopyFileOrFolderViewModel(CopyFileOrFolder element)
            : base(element)
        {
        }

        /// <summary>
        /// Loads CopyFileOrFolder node icon
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The icon is resolved against the VIModelResources assembly, not against this
                // view model's own assembly.
                return new ResourceUri(typeof(VIModelResources), "Design/Resources/CopyFileOrFolder");
            }
        }
    }
}

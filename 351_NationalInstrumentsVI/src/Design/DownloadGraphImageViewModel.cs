using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using System.Windows;
namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A View Model for the DownloadGraphImage node.
    /// </summary>
    public class DownloadGraphImageViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes an instance of the DownloadGraphImageViewModel
        /// </summary>
        /// <param name="node">DownloadGraphImage</param>
        public DownloadGraphImageViewModel(DownloadGraphImage node) : base(node)
        {
        }

        /// <summary>
        /// Gets the foreground uri.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            // A new ResourceUri is built on each get, relative to this view model's assembly; the
            // image itself is the only thing that sets this node apart.
            get { return new ResourceUri(this, "Design/Resources/DownloadGraphImage"); }
        }
    }
}

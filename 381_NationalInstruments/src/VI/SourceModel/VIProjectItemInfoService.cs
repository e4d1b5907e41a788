using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides information about VI that is used across the Tools.
    /// </summary>
    public class VIProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
    {
        /// <summary>
        /// Gets the icon for this project item.
        /// </summary>
        public override PlatformImage Icon
        {
            get
            {
                // The base icon takes precedence; the bundled image is only a fallback.
                var icon = base.Icon;
                // NullImage marks that the base supplied no icon, so the built-in 16x16 VI image
                // is loaded instead.
                if (icon == PlatformImage.NullImage)
                {
                    icon = (ImageSource)ResourceHelpers.LoadBitmapImage(typeof(VIProjectItemInfoService), 
                        "Design/Presentation/Resources/VIProjectItem_16x16.png");
                }
                // Either the base icon or the default bitmap.
                return icon;
            }
        }
    }
}

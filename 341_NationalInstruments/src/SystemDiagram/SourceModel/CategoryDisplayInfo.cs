using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides information for display in the palette
    /// </summary>
    public class CategoryDisplayInfo
    {
        /// <summary>
        /// Display name and palette icon path are fixed at construction; the other fields can be
        /// changed later.
        /// </summary>
        private readonly string _paletteIconPath;
        private readonly string _displayName;
        private double _weight;
        private XName _parentCategory;
        private XName _uniqueName;
        private string _tooltip;

        /// <summary>
        /// Constructs the category display info
        /// </summary>
        /// <param name="uniqueName">The backing name for this category</param>
        /// <param name="displayName">The text of the category shown to the user</param>
        /// <param name="tooltip">The tooltip of this category shown to the user</param>
        /// <param name="paletteIconPath">The palette icon path of the icon shown to the user</param>
        /// <param name="weight">A number used to rank the palette items within a category</param>
        /// <param name="parentCategory">The XName of the catalog category where this catalog item belongs</param>
        public CategoryDisplayInfo(XName uniqueName, string displayName, string tooltip, string paletteIconPath, double weight, XName parentCategory)
        {
            _paletteIconPath = paletteIconPath;
            _weight = weight;
            _displayName = displayName;
            _tooltip = tooltip;
            _uniqueName = uniqueName;
            _parentCategory = parentCategory;
        }

        /// <inheritdoc />
        public string PaletteIconPath { get { return _paletteIconPath; } }

        /// <inheritdoc />
        public string DisplayName { get { return _displayName; } }

        /// <inheritdoc />
        public double Weight { get { return _weight; } set { _weight = value; } }

        /// <inheritdoc />
        public XName UniqueName { get { return _uniqueName; } set { _uniqueName = value; } }

        /// <inheritdoc />
        public string Tooltip { get { return _tooltip; } set { _tooltip = value; } }

        /// <inheritdoc />
        public XName ParentCategory { get { return _parentCategory; } set { _parentCategory = value; } }

        /// <summary>
        /// Determines if category display the info is equal
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>Returns whether or not the input is equal to the category display info</returns>
        public override bool Equals(object obj)
        {
            // Only a CategoryDisplayInfo argument is compared by display name and icon path;
            // any other object falls back to reference
            // equality.
            if (obj is CategoryDisplayInfo)
            {
                CategoryDisplayInfo categoryTypeDisplayInfo = (CategoryDisplayInfo)obj;
                return categoryTypeDisplayInfo.DisplayName == DisplayName && categoryTypeDisplayInfo.PaletteIconPath == PaletteIconPath;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Determines if the a category display info is equal to another category display info.
        /// </summary>
        /// <param name="left">The category display info used in the comparison.</param>
        /// <param name="right">The category display info used in the comparison.</param>
        /// <returns>Returns the result of comparing the category display info to another category display info.</returns>
        public static bool operator ==(CategoryDisplayInfo left, CategoryDisplayInfo right)
        {
            // Operators == and != compare display name and palette icon path, in agreement
            // with Equals for two distinct category infos with the same values.
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            else if (left is null || right is null)
            {
                return false;
            }
            else
            {
                return left.DisplayName == right.DisplayName && left.PaletteIconPath == right.PaletteIconPath;
            }
        }

        /// <summary>
        /// Determines if a category display info is not equal to another category display info.
        /// </summary>
        /// <param name="left">The category display info used in the comparison.</param>
        /// <param name="right">The category display info used in the comparison.</param>
        /// <returns>Returns the result of comparing a category display info to another category display info.</returns>
        public static bool operator !=(CategoryDisplayInfo left, CategoryDisplayInfo right)
        {
            if (left is null && right is null)
            {
                return false;
            }
            else if (left is null || right is null)
            {
                return true;
            }
            else
            {
                return left.DisplayName != right.DisplayName || left.PaletteIconPath != right.PaletteIconPath;
            }
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Returns the hash code</returns>
        public override int GetHashCode()
        {
            // The hash code is reference-based, so hashed collections treat value-equal instances
            // as different keys.
            return base.GetHashCode();
        }
    }
}

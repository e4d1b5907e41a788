using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.UI;
using NationalInstruments.Design.UI;
using NationalInstruments.Common;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// An editor for the PointAlignments.
	/// </summary>
    internal class PointAlignmentEditor : AlignmentEditor
    {
        #region PreviewDropDownEditor Overrides

        /// <summary>
        /// Gets the TypeConverter from the TypeDescriptor.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(PointAlignment));
            }
        }

        /// <summary>
        /// Figures out if the alignment is an Auto alignment.
        /// </summary>
        /// <param name="alignment">The alignment.</param>
        /// <returns>True if the alignment is an automatic alignment.</returns>
        protected override bool IsAutoAlignment(Alignment alignment)
        {
            // The base class is asked first so that any automatic rule it has still applies.
            bool isAutoAlignment = base.IsAutoAlignment(alignment);

            if (!isAutoAlignment)
            {
                PointAlignment pointAlignment = alignment as PointAlignment;
                if (pointAlignment != null)
                {
                    // Only the PointAlignment.Auto value goes to the corner reference point; every
                    // other value uses the center.
                    isAutoAlignment = pointAlignment == PointAlignment.Auto;
                }
            }
            return isAutoAlignment;
        }
        #endregion
    }
}

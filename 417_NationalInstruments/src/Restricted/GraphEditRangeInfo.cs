using System;
using System.Drawing;
using NationalInstruments;
using System.Security.Permissions;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Contains all the necessary information to successfully place and size a text box for
    /// data entry for EditRanges for an XYGraph.
    /// </summary>
    /// <remarks>This class is for internal use only and is subject to change without notice.</remarks>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GraphEditRangeInfo : EditRangeInfo
    {
        /// <summary>
        /// Set to -1 when this edit range is not an XYCursor.
        /// </summary>
        private int _editRangeIndex;
        /// <summary>
        /// Set to None when this edit range is not an XYAxis.
        /// </summary>
        private XYAxisType _editRangeAxisType;

        /// <summary>
        /// Create a new GraphEditRangeInfo object to give to the EditRangeTextRequired event.
        /// </summary>
        /// <param name="formattedLabel">
        /// The formatted text of the EditRange.  This is the text that should be placed in the text box.
        /// </param>
        /// <param name="value">
        /// The current value of the EditRange.  When the text changes and is successfully validated, this is old value.
        /// </param>
        /// <param name="bounds">
        /// The current location and size of the EditRange in the NationalInstruments.UI.XYGraph's coordinate system.
        /// </param>
        /// <param name="editRangeValue">
        /// The value of the EditRange this event pertains to.
        /// </param>
        /// <param name="mode">
        /// The editing mode of the EditRange this event pertains to.
        /// </param>
        /// <param name="editRangeNumericFormatMode">
        /// The numeric format of the EditRange (if it is numeric) this event pertains to.
        /// </param>
        /// <param name="editRangeDateTimeFormatMode">
        /// The datetime format of the EditRange (if it is a datetime) this event pertains to.
        /// </param>
        /// <param name="labelExpandsLeftwards">
        /// The direction of text box expansion (for Indicators).  
        /// If true, grow toward decreasing numeric values. 
        /// If false, grow toward increasing numeric values. 
        /// </param>
        /// <param name="font">
        /// The font with which to render the data entry text box.
        /// </param>
        /// <param name="index">
        /// The index of the XYCursor this EditRange represents.  -1 if it is not a cursor.
        /// </param>
        /// <param name="axisType">
        /// The sharing behavior of the XYAxis this EditRange represents.  None if it is not an axis.
        /// </param>
        public GraphEditRangeInfo(string formattedLabel, double value, Rectangle bounds, EditRangeValue editRangeValue,
            EditRangeMode mode, NationalInstruments.UI.NumericFormatMode editRangeNumericFormatMode,
            NationalInstruments.UI.DateTimeFormatMode editRangeDateTimeFormatMode, bool labelExpandsLeftwards,
            Font font, int index, XYAxisType axisType)
            : base(formattedLabel, value, bounds, editRangeValue, mode,
            editRangeNumericFormatMode, editRangeDateTimeFormatMode, labelExpandsLeftwards, font)
        {
            // Index and axis type are stored without range checks; -1 and None are the values
            // meaning "not a cursor" and "not an axis".
            _editRangeIndex = index;
            _editRangeAxisType = axisType;
        }

        /// <summary>
        /// The index of the XYCursor requiring a text change, or -1 if not an XYCursor.
        /// </summary>
        public int Index
        {
            get { return _editRangeIndex; }
        }

        /// <summary>
        /// The sharing behavior of the XYAxis requiring a text change, or None if not an XYAxis.
        /// </summary>
        public XYAxisType AxisType
        {
            get { return _editRangeAxisType; }
        }
    }
}

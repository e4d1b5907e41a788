using System;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// The event arguments when text is changed in the EditRange data entry control for the XYGraph.
    /// </summary>
    /// <remarks>This class is for internal use only and is subject to change without notice.</remarks>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class GraphEditRangeTextChangedEventArgs : EditRangeTextChangedEventArgs
    {
        /// <summary>
        /// The cursor index counts from 0; -1 means the text did not come from an XYCursor.
        /// </summary>
        private int _editRangeIndex;
        /// <summary>
        /// None means the text did not come from an XYAxis.
        /// </summary>
        private XYAxisType _editRangeAxisType;

        /// <summary>
        /// You should not create an instance of GraphEditRangeTextChangedEventArgs.
        /// The XYGraph control creates instances when the EditRangeNeedsUpdating event is raised.
        /// If you create an instance and pass it to the event, nothing will happen to the XYGraph control.
        /// You may use this constructor for inheritance or your own investigational purposes.
        /// </summary>
        /// <param name="newLabel">The new text to apply to the EditRange</param>
        /// <param name="oldValue">The current value of the EditRange when the text change event was raised</param>
        /// <param name="editRangeValue">The value of the EditRange this event pertains to</param>
        /// <param name="index">The index (from 0) of the associated XYCursor</param>
        /// <param name="axisType">The sharing behavior of the associated XYAxis</param>
        public GraphEditRangeTextChangedEventArgs(string newLabel, double oldValue, EditRangeValue editRangeValue, int index, XYAxisType axisType)
            : base(newLabel, oldValue, editRangeValue)
		{
            // Stored as given; raising the event with an instance built here has no effect on the
            // XYGraph control.
            _editRangeIndex = index;
            _editRangeAxisType = axisType;
        }


        /// <summary>
        /// The index of the XYCursor whose text is changed, or -1 if not an XYCursor
        /// </summary>
        public int Index
        {
            get { return _editRangeIndex; }
        }

        /// <summary>
        /// The sharing behavior of the XYAxis whose text is changed, or None if not an XYAxis
        /// </summary>
        public XYAxisType AxisType
        {
            get { return _editRangeAxisType; }
        }
    }
}

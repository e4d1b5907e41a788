using System;
using System.Globalization;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// The event arguments when text is changed in the EditRange data entry control.
    /// </summary>
    /// <remarks>This class is for internal use only and is subject to change without notice.</remarks>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class EditRangeTextChangedEventArgs : EventArgs
    {
		#region Private Data Members

		/// <summary>
		/// Holds the raw edited text; it is not parsed or validated here, so the receiver must
		/// convert it and handle failure.
		/// </summary>
		private string _newLabel;
		/// <summary>
		/// Keeps the value from before the edit so a receiver can compare or roll back when the new
		/// text is rejected.
		/// </summary>
		private double _oldValue;
		private EditRangeValue _editRangeValue;

		#endregion

		#region Constructor

        /// <summary>
        /// Create a new EditRangeTextChangedEventArgs object to give to the EditRangeTextChanged event.
        /// </summary>
        /// <param name="newLabel">The new text to apply to the edit range</param>
        /// <param name="oldValue">The current value of the EditRange when the text change event was raised</param>
        /// <param name="editRangeValue">The value of the EditRange this event pertains to</param>
        public EditRangeTextChangedEventArgs(string newLabel, double oldValue, EditRangeValue editRangeValue)
		{
			// The new text, old value and target are stored as given with no checks, so a null
			// label passes through to the handler.
			_newLabel = newLabel;
			_oldValue = oldValue;
			_editRangeValue = editRangeValue;
        }
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a string that describes this event.
		/// </summary>
		/// <returns>A string describing this event.</returns>
		public override string ToString()
		{
                // Only the type name followed by a colon and space is returned; the label and
                // values are left out of the text.
                return string.Format(CultureInfo.CurrentCulture, "{0}: ", GetType().Name);
		}

		#endregion
		
		#region Public Properties

		/// <summary>
		/// The new text to apply to the EditRange's Label or Range Value.
		/// </summary>
		public string NewLabel
		{
			get { return _newLabel; }
		}

		/// <summary>
		/// The value of the EditRange when the text change event was raised.
		/// </summary>
		public double OldValue
		{
			get { return _oldValue; }
		}

		/// <summary>
		/// Gets the value of the EditRange this event pertains to.
		/// </summary>
		public EditRangeValue EditRangeValue
		{
			get { return _editRangeValue; }
		}

		#endregion
    }
}

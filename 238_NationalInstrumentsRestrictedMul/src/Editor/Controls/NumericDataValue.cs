/*
 * Holds one value of the numeric list as text and implements IEditableObject, so the data grid can
 * snapshot Value when a row edit begins and restore it when the edit is cancelled. Validity of the
 * text is checked separately by NumericDataValueValidationRule.
 */
using System.ComponentModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public class NumericDataValue : IEditableObject
    {
        #region Constructors and Destructor

        public NumericDataValue()
        {
            Value = SharedConstants.ZeroValue;
        }

        public NumericDataValue(ValriTor dataType)
        {
            // Stores the text of the data type's default value.
            Value = dataType.CreateDefaultValue().ToString();
        }

        public NumericDataValue(string value)
        {
            Value = value;
        }

        #endregion

        #region Methods / Public

        public void BeginEdit()
        {
            // Repeated calls keep the first snapshot, so a later cancel restores the value from
            // before the first call.
            if (!_editActive)
            {
                _editActive = true;
                _previousValue = Value;
            }
        }

        public void EndEdit()
        {
            if (_editActive)
            {
                _editActive = false;
                // Committing drops the snapshot; the edited Value stays.
                _previousValue = null;
            }
        }

        public void CancelEdit()
        {
            // Cancel without an active edit leaves Value unchanged.
            if (_editActive)
            {
                _editActive = false;
                Value = _previousValue;
            }
        }

        #endregion

        #region Properties / Public

        public string Value { get; set; }

        #endregion

        #region Fields / Private

        private bool _editActive;
        private string _previousValue;

        #endregion
    }
}

/*
 * Defines an annotation graph child with an undoable Text property, placed at relative position
 * 0.5, 0.5 and titled with localized comment text.
 */
using NationalInstruments.X3.Localization;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class DatalogAnnotation : DatalogGraphChild
    {
        #region Properties

        public const string TextPropertyName = "Text";
        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                if (value == _text) return;
                var oldValue = _text;
                _text = value;
                // The lambda writes the field directly, bypassing this setter's equality check and
                // enlistment.
                TransactionRecruiter.EnlistPropertyItem(this, TextPropertyName, oldValue, _text, (v,_) => _text = v); 
            }
        }
        #endregion

        #region Constructors

        public DatalogAnnotation()
            : base(0.5, 0.5)
        {
            GraphChildType = DatalogGraphChildType.Annotation;
            Title = Datalogging.CommentTitleText;
            // Goes through the setter, so it enlists a change from null to empty.
            Text = string.Empty;
        }

        #endregion
    }
}

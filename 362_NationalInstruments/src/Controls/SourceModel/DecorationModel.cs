using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model object that contains common properties for Decorations.
    /// </summary>
    public abstract class DecorationModel : VisualModel
    {
        /// <summary>
        /// DecorationModel class constructor
        /// </summary>
        protected DecorationModel()
        {
        }
    }
}

using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This is the ModelFactory for Labels in Web apps.
    /// It constructs using the correct LabelModel for web applications.
    /// </summary>
    public class HtmlLabelModelFactory : LabelModelFactory
    {
        /// <summary>
        /// Creates a new label model.
        /// </summary>
        /// <param name="info">Parameters for the new model.</param>
        /// <returns>New label model.</returns>
        protected override LabelModel CreateLabel(IElementCreateInfo info)
        {
            // The creation info is passed through unchanged. Labels on web panels therefore become
            // HtmlLabelModel rather than the base label model.
            return HtmlLabelModel.Create(info);
        }
    }
}

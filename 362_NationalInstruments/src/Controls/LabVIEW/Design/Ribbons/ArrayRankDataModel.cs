/*
 * Binds the array-rank editor to the ArrayRank property of the selected array viewers, and applies
 * an edit by setting NumDimensions on each proxy instead of writing the ArrayRank property
 * directly.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Data model for <see cref="ArrayViewer"/>'s ArrayRankEditor
    /// </summary>
    public class ArrayRankDataModel : PropertyIdentifierDataModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ArrayRankDataModel(IEnumerable<ArrayViewerProxy> models) : base(models.Cast<XamlElement>(), _arrayRankIdentifier) { }

        /// <summary>
        /// PropertyIdentifierDataModel.SetValueOnOneElement
        /// </summary>
        protected override void SetValueOnOneElement(XamlElement model, object value)
        {
            // The as-cast skips any model that is not an ArrayViewerProxy; the value must be a
            // boxed int, since the unboxing cast throws otherwise.
            var arrayViewerModel = model as ArrayViewerProxy;
            if (arrayViewerModel != null)
            {
                arrayViewerModel.NumDimensions = (int)value;
            }
        }

        private static readonly PropertyIdentifier _arrayRankIdentifier = new PropertyIdentifier("ArrayRank");

    }
}

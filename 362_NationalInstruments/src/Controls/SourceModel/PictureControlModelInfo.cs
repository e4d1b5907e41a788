using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// This class defines properties which are exposed by <see cref="PictureControlModel"/>.
    /// </summary>
    /// <seealso cref="NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo" />
    [ExportModelPropertyInfo(typeof(PictureControlModel))]
    public class PictureControlModelInfo : IModelPropertyInfo
    {
        /// <summary>
        /// The preferred property that two-way data binding uses. Typically, this property maintains its type in data binding.
        /// </summary>
        /// <value>The default bindable property.</value>
        public PropertySymbol DefaultBindableProperty
        {
            get { return PictureControlModel.DataSymbol; }
        }

        /// <summary>
        /// The properties that cannot be bound to.
        /// </summary>
        /// <value>The non bindable properties.</value>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                // Every property of this control may be bound.
                return Enumerable.Empty<PropertySymbol>();
            }
        }
    }
}

using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Class PictureControlXamlHelper.
    /// </summary>
    public class PictureControlXamlHelper : PanelControlXamlGenerationHelper
    {
        /// <summary>
        /// ControlType property specifies the type of picture control.
        /// </summary>
        public override System.Type ControlType
        {
            get { return typeof(PictureControl); }
        }

        /// <summary>
        /// Calculates the template element corresponding to given property.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><see cref="NameWithNamespace" />.</returns>
        public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
        {
            switch (propertyName.Name)
            {
                case PictureControlModel.DataPropertyName:
                case PictureControlModel.HorizontalScrollBarVisibilityName:
                case PictureControlModel.VerticalScrollBarVisibilityName:
                case PictureControlModel.ZoomFactorName:
                case PictureControlModel.EraseFirstName:
                    // These properties are written as plain unqualified attributes with no
                    // namespace.
                    return new NameWithNamespace(propertyName.Name, string.Empty);
                default:
                    return base.AttributeName(model, propertyName);
            }
        }
    }
}

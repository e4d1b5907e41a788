/*
 * Adds XAxis appearance properties to the axis designer's auto-format property list, after the
 * base properties.
 */
namespace NationalInstruments.UI.Internal.Design
{
    internal class XAxisDesigner : AxisDesigner
    {
        #region Methods

        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();

            GenerateAutoFormatAppearanceProperties(typeof(XAxis));
        }
        #endregion
    }
}

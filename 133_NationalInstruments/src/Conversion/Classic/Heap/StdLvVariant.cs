/*
 * Variant display that builds a new variant control when the control's data type is a variant and
 * otherwise leaves control creation to DataDisplay.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdLvVariant)]
    public class StdLvVariant : DataDisplay
    {
        #region Protected Methods

        /// <summary>
        /// Checks only the data type: a variant type gets a fresh VariantControlModel returned at
        /// once through Task.FromResult, with the context unused on that path.
        /// </summary>
        protected override System.Threading.Tasks.Task<Converters.ControlCreationResult> CreateControlAsync(Converters.BasicObjectConversionContext context, Converters.IControlContext controlContext)
        {
            if (controlContext.ControlDataType.IsVariant())
            {
                return System.Threading.Tasks.Task.FromResult(new Converters.ControlCreationResult(Controls.SourceModel.VariantControlModel.Create(SourceModel.ElementCreateInfo.ForNew)));
            }
            else
            {
                return base.CreateControlAsync(context, controlContext);
            }
        }

        #endregion Protected Methods
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Configures converted controls.
    /// </summary>
    public interface IControlContext
    {
        /// <summary>
        /// Gets the data type of the control.
        /// </summary>
        ValriTor ControlDataType { get; }

        /// <summary>
        /// Configures the specified visual model.
        /// </summary>
        void ConfigureControl(NationalInstruments.SourceModel.VisualModel visualModel, BasicObjectConversionContext context);

        /// <summary>
        /// Converts the documentation of the specified control.
        /// </summary>
        void ConvertControlDocumentation(DataDisplay control);

        /// <summary>
        /// Converts the label of the specified data display.
        /// </summary>
        void ConvertLabel(BasicObjectConversionContext context, DataDisplay dataDisplay, NationalInstruments.SourceModel.VisualModel visualModel);

        /// <summary>
        /// Creates the default UI model.
        /// </summary>
        Task<IEnumerable<NationalInstruments.SourceModel.Element>> CreateDefaultUIModelAsync(BasicObjectConversionContext context);

        /// <summary>
        /// Gets or sets a value indicating whether the control requires a binding.
        /// </summary>
        bool RequiresBinding { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the control is added to its parent container.
        /// </summary>
        bool AddToParentContainer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an indicator is created.
        /// </summary>
        bool CreateIndicator { get; set; }
    }
}

using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Model interface for array
/// </summary>
public interface IArrayModel : IControlModel
{
    #region Properties

    /// <summary>
    /// Gets or sets the array element.
    /// </summary>
    NationalInstruments.SourceModel.Element ArrayElement { get; set; }

    /// <summary>
    /// Gets or sets the dimensions.
    /// </summary>
    int Dimensions { get; set; }

    /// <summary>
    /// Gets or sets the array's element type.
    /// </summary>
    ValriTor RepresentationType { get; set; }

    /// <summary>
    /// Gets or sets the default element value.
    /// </summary>
    object DefaultElementValue { get; set; }

    /// <summary>
    /// Instructs the model on whether or not it should try to match to the type of the data
    /// underlying the binding. This will accommodate arrays with different numbers of dimensions/rows,
    /// columns, etc. "True" is the normal desired behavior and is the default.
    /// </summary>
    void ShouldAdaptToType(bool adapt);

    /// <summary>
    /// Gets or sets the the width of the boxes that make up the editable index.
    /// </summary>
    double IndexEditorWidth { get; set; }

    /// <summary>
    /// Gets the array data.
    /// </summary>
    object ArrayData { get; }

    /// <summary>
    /// Gets or sets the orientation.
    /// </summary>
    SMOrientation Orientation { get; set; }

    /// <summary>
    /// Gets or sets the visible rows.
    /// </summary>
    int VisibleRows { get; set; }

    /// <summary>
    /// Gets or sets the visible columns.
    /// </summary>
    int VisibleColumns { get; set; }

    #endregion
}

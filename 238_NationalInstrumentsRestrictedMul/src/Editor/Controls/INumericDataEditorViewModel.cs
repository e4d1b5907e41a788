/*
 * Gives a numeric data editor its data type, value limit, fixed-size flag and observable values.
 */
using System.Collections.ObjectModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public interface INumericDataEditorViewModel
    {
        ValriTor DataType { get; }

        int MaxDataValues { get; }

        bool FixedSize { get; }

        ObservableCollection<NumericDataValue> DataValues { get; }
    }
}

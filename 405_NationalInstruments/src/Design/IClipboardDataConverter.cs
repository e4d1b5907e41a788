using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the converter of clipboard and dropped data for a designer, which 351's and
    // 235's envoy services and 238's diagram control implement and 318's panel edit control answers through its clipboard
    // helper; the designer's paste (SelectionToolViewModel.Paste) and drop (PlacementViewModel.ProcessDrop) ask the edit
    // control for it.

    /// <summary>Converts clipboard or dropped data into content a designer can place.</summary>
    public interface IClipboardDataConverter
    {
        /// <summary>Converts the clipboard's data for a paste into a designer.</summary>
        /// <param name="host">The composition host of the designer.</param>
        /// <param name="targetClipboardDataFormat">The clipboard format of the designer's content.</param>
        /// <returns>The merge script to paste or the reason nothing can be pasted; null when the data needs no conversion.</returns>
        ClipboardDataConversionResult ConvertClipboardData(ICompositionHost host, string targetClipboardDataFormat);

        /// <summary>Converts data dropped on a designer.</summary>
        /// <param name="host">The composition host of the designer.</param>
        /// <param name="dataObject">The data dropped.</param>
        /// <returns>The data to place, in the designer's clipboard format; null when the data needs no conversion.</returns>
        DataObjectConversionResult ConvertDataObject(ICompositionHost host, IDataObject dataObject);
    }

    /// <summary>The result of converting dropped data: the data to place.</summary>
    public class DataObjectConversionResult
    {
        /// <summary>Initializes a new instance of the <see cref="DataObjectConversionResult"/> class.</summary>
        /// <param name="dataObject">The data to place.</param>
        public DataObjectConversionResult(IDataObject dataObject)
        {
            DataObject = dataObject;
        }

        /// <summary>Initializes a new instance of the <see cref="DataObjectConversionResult"/> class.</summary>
        /// <param name="dataObject">The data to place, or null when it can't be placed.</param>
        /// <param name="errorMessage">Why the data can't be placed (351's VI converters refuse code from another kind of definition).</param>
        public DataObjectConversionResult(IDataObject dataObject, string errorMessage)
            : this(dataObject)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>Gets the data to place.</summary>
        public IDataObject DataObject { get; }

        /// <summary>Gets why the data can't be placed, or null.</summary>
        public string ErrorMessage { get; }
    }
}

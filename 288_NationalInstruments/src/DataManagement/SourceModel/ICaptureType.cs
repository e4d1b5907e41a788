using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Shell;
using System.Windows.Media;
using NationalInstruments.Design;
using NationalInstruments.Composition;

namespace NationalInstruments.DataManagement.SourceModel
{    
    /// <summary>
    /// Provides the name of a group of data.
    /// </summary>
    public interface IDataGroupName
    {
        /// <summary>
        /// Gets the name of the group of data
        /// </summary>
        string GroupName { get; }
    }

    /// <summary>
    /// Provides a extension point for analysis for the Analysis context menu of the data library.  Data types have predefined applicable analyses
    /// which can be overridden by providing an extension to this interface
    /// </summary>
    public interface IProvideAnalysis
    {
        /// <summary>
        /// Gets a string identifier that can be used to identify an instance of an analysis.  The identifier should not be localized.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets the display name for the menu item
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Determines to which data types the analysis is applicable
        /// </summary>
        /// <param name="type">The data type of the item to analyze</param>
        /// <returns><c>True</c> if the data type is applicable to this analysis; otherwise <c>False</c></returns>
        bool CanAnalyze(ValriTor type);

        /// <summary>
        /// Executes the analysis using the data value of the data element
        /// </summary>
        /// <param name="dataElement">The data elment</param>
        /// <returns>An awaiting task</returns>
        Task AnalyzeDataAsync(IDataElement dataElement);

        /// <summary>
        /// Gets the weight in which the analysis menu items are ordered
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Gets the image source for the small image.
        /// </summary>
        ImageSource SmallImage { get; }

        /// <summary>
        /// Gets the  image source for the large image.
        /// </summary>
        ImageSource LargeImage { get; }
    }
    
    /// <summary>
    /// Provides a common interface for data with isolated groups such as composite types
    /// </summary>
    public interface IGroupedDataElement
    {
        /// <summary>
        /// Gets a collection of the child data elements which have isolated properties
        /// </summary>
        IEnumerable<IDataElement> ChildDataElements { get; }
    }
}

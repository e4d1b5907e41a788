using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;


namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides services for creating a converted project item from a classic project item.
    /// </summary>
    public interface IProjectItemConverter
    {
        /// <summary>
        /// Determines whether the specified project item can be converted by this object.
        /// </summary>
        /// <param name="item">Project item to test</param>
        /// <returns>True if the item can be converted, False otherwise.</returns>
        bool CanConvert(ItemNode item);

        /// <summary>
        /// Gets a collection of project items that the specified item is dependent on.
        /// Items are represented by their <see cref="LVPath"/>.
        /// </summary>
        /// <param name="item">Project item to test</param>
        /// <param name="projectPackageBuilder">Package builder used to create the specified item</param>
        /// <returns>Collection of project item paths that the specified item is dependent on.</returns>
        IEnumerable<LVPath> GetItemDependencies(ItemNode item, ClassicProjectPackageBuilder projectPackageBuilder);

        /// <summary>
        /// Converts the specified project item to a next-gen equivalent.
        /// </summary>
        /// <param name="item">Project item to convert</param>
        /// <param name="parent">Next-gen item for specified classic project item's parent</param>
        /// <param name="context">Context object used to provide conversion options and to report errors</param>
        /// <returns>Corresponding next-gen project item</returns>
        ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context);
    }
}

/*
 * Default behavior for project item converters, where subclasses must supply ConvertItem. By
 * default an item has no dependencies, every item is accepted, and a skipped item does nothing.
 * ProjectConverter.ConvertItem calls OnItemSkipped instead of ConvertItem when the parent item
 * failed.
 */
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Runner;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class for classes that convert LabVIEW Project items.
    /// </summary>
    public abstract class ProjectItemConverter : IProjectItemConverter
    {
        /// <inheritdoc />
        public abstract ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context);

        /// <inheritdoc />
        public virtual IEnumerable<LVPath> GetItemDependencies(ItemNode item, ClassicProjectPackageBuilder projectPackageBuilder)
        {
            // The empty sequence lets callers enumerate the result without a null check.
            return Enumerable.Empty<LVPath>();
        }


        /// <inheritdoc />
        public virtual bool CanConvert(ItemNode item)
        {
            return true;
        }

        /// <inheritdoc />
        public virtual void OnItemSkipped(ItemNode item, ProjectConversionContext context)
        {
            
        }
    }
}

using NationalInstruments.Conversion.Classic.Types;
using System;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// Possible return values for BaseDataspaceTypeVisitor functions to affect traversal.
    /// </summary>
    public enum BaseDataspaceTypeVisitorResult
    {
        /// <summary>
        /// Value indicating that traversal of the dataspace type should proceed.
        /// </summary>
        Continue,

        /// <summary>
        /// Value indicating that traversal of the dataspace type should stop.
        /// </summary>
        Stop
    }

    /// <summary>
    /// Determines which values should be visited in the data of a BaseDataspaceType.
    /// </summary>
    public interface IBaseDataspaceTypeVisitor
    {
        /// <summary>
        /// The visit function invoked on default values - dataspace types that have no
        /// data defined, but do have a useful default.
        /// </summary>
        /// <param name="type">The type being visited.</param>
        /// <returns><see cref="BaseDataspaceTypeVisitorResult.Continue"/> to 
        /// continue the walk, or <see cref="BaseDataspaceTypeVisitorResult.Stop"/> to 
        /// stop iterating through the DataspaceType.</returns>
        BaseDataspaceTypeVisitorResult DefaultDefaultValue(DataspaceType type);

        /// <summary>
        /// The visit function invoked on non-data values - Dataspace types without real values.
        /// </summary>
        /// <param name="type">The type being visited.</param>
        /// <returns><see cref="BaseDataspaceTypeVisitorResult.Continue"/> to 
        /// continue the walk, or <see cref="BaseDataspaceTypeVisitorResult.Stop"/> to 
        /// stop iterating through the DataspaceType.</returns>
        BaseDataspaceTypeVisitorResult NonDataValue(DataspaceType type);

        /// <summary>
        /// The visit function invoked on normal values - Dataspace types with a definite value.
        /// </summary>
        /// <param name="type">The type being visited.</param>
        /// <returns><see cref="BaseDataspaceTypeVisitorResult.Continue"/> to 
        /// continue the walk, or <see cref="BaseDataspaceTypeVisitorResult.Stop"/> to 
        /// stop iterating through the DataspaceType.</returns>
        BaseDataspaceTypeVisitorResult NormalValue(DataspaceType type);

        /// <summary>
        /// The visit function invoked before visiting a special cluster's elements.
        /// This is called before <see cref="SpecialClusterElement(BaseType, int)"/>.
        /// </summary>
        /// <param name="type">The type being visited - The cluster must be of a special central type.</param>
        /// <returns><see cref="BaseDataspaceTypeVisitorResult.Continue"/> to 
        /// continue the walk, or <see cref="BaseDataspaceTypeVisitorResult.Stop"/> to 
        /// stop iterating through the DataspaceType.</returns>
        BaseDataspaceTypeVisitorResult BeginSpecialCluster(DataspaceType type);

        /// <summary>
        /// The visit function invoked on elements of a special cluster.
        /// This is called after <see cref="BeginSpecialCluster(DataspaceType)"/>
        /// and before <see cref="EndSpecialCluster(DataspaceType)"/> and covers the
        /// elements of both clusters and class data.
        /// </summary>
        /// <param name="clusterElementType">The type and value of this element in the cluster.</param>
        /// <param name="clusterElementIndex">The index of this element in the cluster.</param>
        /// <returns><see cref="BaseDataspaceTypeVisitorResult.Continue"/> to 
        /// continue the walk, or <see cref="BaseDataspaceTypeVisitorResult.Stop"/> to 
        /// stop iterating through the DataspaceType.</returns>
        BaseDataspaceTypeVisitorResult SpecialClusterElement(BaseType clusterElementType, int clusterElementIndex);

        /// <summary>
        /// The visit function invoked after visting a special cluster's elements.
        /// This is called after <see cref="BeginSpecialCluster(DataspaceType)"/>
        /// and <see cref="SpecialClusterElement(BaseType, int)"/>. 
        /// </summary>
        /// <param name="type">The type being visited - The cluster must be of a special central type.</param>
        /// <returns><see cref="BaseDataspaceTypeVisitorResult.Continue"/> to 
        /// continue the walk, or <see cref="BaseDataspaceTypeVisitorResult.Stop"/> to 
        /// stop iterating through the DataspaceType.</returns>
        BaseDataspaceTypeVisitorResult EndSpecialCluster(DataspaceType type);
    }

    /// <summary>
    /// A set of flags that encode internal type information.
    /// </summary>
    [Flags]
    public enum DataspaceTypeFlags : int
    {
        /// <summary>
        /// Put this here to allow detection of unset flags.
        /// </summary>
        None = 0,

        /// <summary>
        /// Not used
        /// </summary>
        SaveData = (1 << 0),

        /// <summary>
        /// Not used
        /// </summary>
        NoShrinkData = (1 << 1),

        /// <summary>
        /// Not used
        /// </summary>
        IsFPDSOOpData = (1 << 2),

        /// <summary>
        /// Not used
        /// </summary>
        VoidData = (1 << 3),

        /// <summary>
        /// Not used
        /// </summary>
        IsChartHistData = (1 << 4),

        /// <summary>
        /// Not used
        /// </summary>
        Whatchamacallit = (1 << 5),

        /// <summary>
        /// Not used
        /// </summary>
        LV40FPDCOOpData = (1 << 6),

        /// <summary>
        /// This represents parameterized types.
        /// </summary>
        HasSubTypes = (1 << 7),

        /// <summary>
        /// Not used
        /// </summary>
        IsEventStructData = (1 << 8),

        /// <summary>
        /// Special case for old chart data. There is no data saved for chart history from 8.0. 
        /// This flag is used at load time to instantiate chart history data as void.
        /// </summary>
        Pre80ChartHasNoData = (1 << 9),

        /// <summary>
        /// Special cluster information
        /// </summary>
        SpecialClusterValueSavedImmediate = (1 << 10),

        /// <summary>
        /// Not used
        /// </summary>
        DefaultDefaultValue = (1 << 11),

        /// <summary>
        /// Not used
        /// </summary>
        NoShrink = (1 << 12),

        /// <summary>
        /// Not used
        /// </summary>
        CopyData = (1 << 13),

        /// <summary>
        /// Not used
        /// </summary>
        NoInflateNeeded = (1 << 14),

        /// <summary>
        /// Not used
        /// </summary>
        NoDeflateNeeded = (1 << 15),

        /// <summary>
        /// Not used
        /// </summary>
        FirstInitializedItem = (1 << 20)
    }
}

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    using System.Collections.Generic;

    /// <summary>
    /// Written new (the VI parser visits its dataspace types so, no file declares it): hands each dataspace type to the
    /// visitor by its flags, in order, until the visitor stops.
    /// </summary>
    public static class BaseDataspaceTypeVisitorExtensions
    {
        /// <summary>
        /// A default-default value goes to DefaultDefaultValue, void data to NonDataValue, a cluster saved as a special
        /// cluster element by element between BeginSpecialCluster and EndSpecialCluster, any other type to NormalValue.
        /// </summary>
        public static void VisitAll(this IEnumerable<DataspaceType> types, IBaseDataspaceTypeVisitor visitor)
        {
            foreach (var type in types)
            {
                if (VisitOne(type, visitor) == BaseDataspaceTypeVisitorResult.Stop)
                {
                    return;
                }
            }
        }

        private static BaseDataspaceTypeVisitorResult VisitOne(DataspaceType type, IBaseDataspaceTypeVisitor visitor)
        {
            if ((type.Attributes & DataspaceTypeFlags.DefaultDefaultValue) != 0)
            {
                return visitor.DefaultDefaultValue(type);
            }

            if ((type.Attributes & DataspaceTypeFlags.VoidData) != 0)
            {
                return visitor.NonDataValue(type);
            }

            var cluster = type.Type as ClusterType;
            if (cluster == null || (type.Attributes & DataspaceTypeFlags.SpecialClusterValueSavedImmediate) == 0)
            {
                return visitor.NormalValue(type);
            }

            if (visitor.BeginSpecialCluster(type) == BaseDataspaceTypeVisitorResult.Stop)
            {
                return BaseDataspaceTypeVisitorResult.Stop;
            }

            int index = 0;
            foreach (BaseType element in cluster.Elements)
            {
                if (visitor.SpecialClusterElement(element, index++) == BaseDataspaceTypeVisitorResult.Stop)
                {
                    return BaseDataspaceTypeVisitorResult.Stop;
                }
            }

            return visitor.EndSpecialCluster(type);
        }
    }
}

/*
 * Declares a service that picks a resource name from a UDR class, included and excluded
 * interfaces, a shape and an element type. The same service maps resource names to and from
 * dependency targets and gives their data types and categories. String keys name the filter
 * entries for interfaces and element shape and type.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataComms.SystemDesigner.SystemDiagram;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram
{
    internal interface IDataCommsContentNameControlService
    {
        double Weight { get; }
        /// <summary>
        /// Chooses a name from the UDR class, the interfaces to include and exclude, the shape and
        /// the element type.
        /// </summary>
        string GetResourceName(string udrClass, IEnumerable<ValriTor> includedInterfaces, IEnumerable<ValriTor> excludedInterfaces, ShapeInfo shape, ValriTor elementType);
        QualifiedName GetResourceDependencyTarget(string resourceName);
        string GetResourceName(QualifiedName dependencyTarget);
        ValriTor GetResourceDataType(string resourceName);
        string GetResourceCategory(string resourceName);
    }

    /// <summary>
    /// Keys used for ReadInterfaceController, WriteInterfaceController, DeterministicAccessInterfaceController and TimestampsInterfaceController
    /// </summary>
    internal static class IoNameConstantDataDictionaryKeys
    {
        /// <summary>
        /// Each key's value is its member name without the Name suffix.
        /// </summary>
        public const string ReadInterfaceFilterName = "ReadInterfaceFilter";
        public const string WriteInterfaceFilterName = "WriteInterfaceFilter";
        public const string DeterministicAccessInterfaceFilterName = "DeterministicAccessInterfaceFilter";
        public const string TimestampsInterfaceFilterName = "TimestampsInterfaceFilter";
        public const string ElementShapeFilterName = "ElementShapeFilter";
        public const string ElementShapeArraySizeFilterName = "ElementShapeArraySizeFilter";
        public const string ElementDataTypeFilterName = "ElementDataTypeFilter";
    }
}

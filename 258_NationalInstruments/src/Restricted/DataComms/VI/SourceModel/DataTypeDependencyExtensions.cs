/*
 * Finds the data types of two network-stream typedefs among an element's dependencies, falling
 * back to a fixed integer type when the typedef is not resolved. Both lookups share a linear name
 * search, then read the type from the selected envoy's signature cache.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataManagement;
using System;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.SourceModel
{
    internal static class DataTypeDependencyExtensions
    {
        /// <summary>
        /// Linear scan that returns the first dependency whose TargetName equals targetName. It
        /// returns null when nothing matches or the collection is empty.
        /// </summary>
        private static IQualifiedDependency FindDependencyMatchingName(this DependencyCollection dependencies, QualifiedName targetName)
        {
            foreach (var dependency in dependencies)
            {
                if (dependency.TargetName == targetName)
                {
                    return dependency;
                }
            }
            return null;
        }

        internal static ValriTor FindNetworkStreamsElementAllocationModeDataType(this DependencyCollection dependencies)
        {
            // The as cast yields null when the match is another dependency type, which also leads
            // to the UInt32 fallback.
            var dependency = FindDependencyMatchingName(dependencies, DataCommsRefnumInformation.NetworkStreamsElementAllocationModeTypedefQualifiedName) as TypeDefinitionDependency;
            var signatureEnvoy = dependency?.SelectedTargetEnvoy;
            return signatureEnvoy == null ? PFTypes.UInt32 : signatureEnvoy.GetTypeFromSignatureCache();
        }

        internal static ValriTor FindNetworkStreamsFlushAndWaitDataType(this DependencyCollection dependencies)
        {
            var dependency = FindDependencyMatchingName(dependencies, DataCommsRefnumInformation.NetworkStreamsFlushAndWaitEmptyConditionTypedefQualifiedName) as TypeDefinitionDependency;
            var signatureEnvoy = dependency?.SelectedTargetEnvoy;
            // Falls back to UInt8 when the dependency is missing, is not a
            // TypeDefinitionDependency, or has no selected envoy.
            return signatureEnvoy == null ? PFTypes.UInt8 : signatureEnvoy.GetTypeFromSignatureCache();
        }
    }
}

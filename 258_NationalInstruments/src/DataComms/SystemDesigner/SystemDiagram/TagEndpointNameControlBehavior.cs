using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;


namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Implementation for a named IO Usage behavior for a TagEndpoint.
    /// </summary>
    internal class TagEndpointNameControlBehavior : TagNameControlBehaviorBase
    {
        public TagEndpointNameControlBehavior(DataCommsNameControlProvider provider)
            : base("TagEndpoint", provider)
        {
        }

        /// <summary>
        /// Gets the resources available to this named IO Usage
        /// </summary>
        /// <param name="instanceData">The instance data for the udr to use for filtering resources.</param>
        /// <returns>An enumerable collection of resources</returns>
        public override IEnumerable<IONameControlResource> GetResources(InstanceDataDictionary instanceData)
        {
            // Each interface filter found in the instance data puts its interface in exactly one
            // list: true includes it, false excludes it. A filter that is absent leaves the
            // interface in neither list.
            var includedInterfacesFilter = new List<ValriTor>();
            var excludedInterfacesFilter = new List<ValriTor>();

            AddInterfaceFilterToTheCorrespondingList(instanceData, "ReadInterfaceFilter", TagInterfaces.TagReadInterface, includedInterfacesFilter, excludedInterfacesFilter);
            AddInterfaceFilterToTheCorrespondingList(instanceData, "WriteInterfaceFilter", TagInterfaces.TagWriteInterface, includedInterfacesFilter, excludedInterfacesFilter);
            AddInterfaceFilterToTheCorrespondingList(instanceData, "TimestampsInterfaceFilter", TagInterfaces.TagTimestampsInterface, includedInterfacesFilter, excludedInterfacesFilter);
            AddInterfaceFilterToTheCorrespondingList(instanceData, "DeterministicAccessInterfaceFilter", TagInterfaces.TagDeterministicAccessInterface, includedInterfacesFilter, excludedInterfacesFilter);
            
            // Auto stays true only when no ElementShapeFilter is set.
            var shapeInfo = new ShapeInfo { Auto = true, IsArray = false, ArraySize = 0 };

            if (instanceData.ContainsKey("ElementShapeFilter"))
            {
                shapeInfo.Auto = false;
                // Any value other than ElementShape.Array gives a scalar shape. ArraySize stays 0
                // unless the shape is an array and a size is given.
                shapeInfo.IsArray = instanceData["ElementShapeFilter"].ToString() == ElementShape.Array;
                if (shapeInfo.IsArray && instanceData.ContainsKey("ElementShapeArraySizeFilter"))
                {
                    // The size is parsed with the invariant culture, so "8" becomes 8. A
                    // non-numeric value throws FormatException.
                    shapeInfo.ArraySize = Convert.ToInt32(instanceData["ElementShapeArraySizeFilter"].ToString(), CultureInfo.InvariantCulture);
                }
            }

            // Unset means no element type filter was configured.
            ValriTor elementType = ValriTor.Unset;
            if (instanceData.ContainsKey("ElementDataTypeFilter"))
            {
                elementType = (ValriTor)instanceData["ElementDataTypeFilter"];
            }

            // Sort the results by weight ordering
            // For each result, yield a new IONameControlResource resource object
            var tupleNameCategory = ConnectectedIOContentNameControlServices()
                                    .Select(service =>
                                            {
                                                // Each connected service proposes at most one name
                                                // for these filters. Empty names are dropped below.
                                                var resourceName = service.GetResourceName(instanceData.UdrClass, includedInterfacesFilter, excludedInterfacesFilter, shapeInfo, elementType);
                                                var resourceCategory = service.GetResourceCategory(resourceName);
                                                return new Tuple<string, string, double>(resourceName, resourceCategory, service.Weight);
                                            })
                                    .Where(name => !string.IsNullOrEmpty(name.Item1))
                                    .OrderBy(t => t.Item3).ToHashSet();
            foreach (var rsrcNameCategory in tupleNameCategory)
            {
                yield return new IONameControlResource(rsrcNameCategory.Item2, true, null, rsrcNameCategory.Item1);
            }
        }

        /// <summary>
        /// A helper method for GetResources
        /// Checks if an interface filter is available in the instance data dictionary
        /// If so, depending on its value, adds the DataType of the interface to the correct filter list (include/exclude)
        /// </summary>
        private void AddInterfaceFilterToTheCorrespondingList(InstanceDataDictionary instanceData, string interfaceFilterName, ValriTor dataType, List<ValriTor> includedInterfacesFilter, List<ValriTor> excludedInterfacesFilter)
        {
            object obj;
            if (instanceData.TryGetValue(interfaceFilterName, out obj))
            {
                // The stored filter value must be a bool.
                if ((bool)obj)
                {
                    includedInterfacesFilter.Add(dataType);
                    return;
                }
                excludedInterfacesFilter.Add(dataType);
            }
        }

        /// <summary>
        /// Get a list of objects the destination of any when dependency that might break due to the value of this control.
        /// </summary>
        /// <param name="text">The value of the control, which will be the non-automatically resolved dependency target</param>
        /// <param name="udrNamespace">the namespace of the udr that the named IO control is configured for</param>
        /// <param name="udrClass">the class of the udr that the named IO control is configured for</param>
        /// <param name="instanceData">the instance data for the udr instance being interacted with</param>
        /// <returns></returns>
        public override IEnumerable<QualifiedName> GetDependencyTargets(string text, string udrNamespace, string udrClass, InstanceDataDictionary instanceData)
        {
            // Without a UDR class there is nothing to resolve against.
            if (string.IsNullOrEmpty(udrClass))
            {
                yield break;
            }
            // The typed text is matched against the offered resources. If nothing matches, the
            // text itself is used as the resource.
            var resources = GetResources(instanceData).Where(r => r.Text == text);
            if (!resources.Any())
            {
                resources = new List<IONameControlResource>() { new IONameControlResource(text) };
            }
            foreach (var resource in resources.Where(r => r != null))
            {
                QualifiedName resolvedQualifiedName;
                // Multi-part names are resolved through the connected services. Single names are
                // used as they are.
                if (!QualifiedName.Parse(resource.Value).IsSingle)
                {
                    var absoluteNames = ConnectectedIOContentNameControlServices().Select(s => s.GetResourceDependencyTarget(resource.Value)).Where(target => target != QualifiedName.Empty);
                    // At most one service is expected to resolve the name. If none does, the typed
                    // text itself is parsed.
                    resolvedQualifiedName = absoluteNames.Any() ? absoluteNames.Single() : QualifiedName.Parse(text);
                }
                else
                {
                    resolvedQualifiedName = new QualifiedName(resource.Value);
                }
                // Every target is marked so that it resolves upward automatically.
                yield return  QualifiedName.CreateAutomaticallyResolveUpQualifiedName(resolvedQualifiedName);
            }
        }
    }
}

using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The in-memory mapping of Heap object class IDs and metadata.
    /// </summary>
    [Export(typeof (HeapObjectClassMap))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HeapObjectClassMap : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// The map is static, so it is shared by every instance; this lock only guards its one-time
        /// construction.
        /// </summary>
        private static readonly object _thisLock = new object();
        private static volatile Dictionary<ClassID, HeapClass> _heapClassMap;

        /// <summary>
        /// Gets the HeapClass of the given ClassID, if defined locally, and null if not found.
        /// </summary>
        /// <param name="classID">The class ID.</param>
        /// <param name="property">The property for which this class ID is used.</param>
        /// <returns></returns>
        public virtual HeapClass GetClass(int classID, HeapProperty property)
        {
            HeapClass type;
            // A class registered in the context of the property takes precedence over the global
            // map for the same ID.
            if (property != null && property.TryGetHeapClassForProperty(classID, out type))
            {
                return type;
            }

            // ReSharper disable InconsistentlySynchronizedField
            if (_heapClassMap.TryGetValue((ClassID) classID, out type))
            {
                return type;
            }

            return null;
            // ReSharper restore InconsistentlySynchronizedField
        }

        /// <summary>
        /// Called when [imports satisfied].
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Double-checked initialization: the second null check inside the lock stops two
            // composers from building the map twice.
            if (_heapClassMap == null)
            {
                lock (_thisLock)
                {
                    if (_heapClassMap == null)
                    {
                        var map = new Dictionary<ClassID, HeapClass>();
                        // Only classes in the assembly that contains BasicObject are scanned.
                        foreach (Type classType in typeof(BasicObject).Assembly.GetTypes().Where(t=>t.IsClass))
                        {
                            foreach (var classIdAttribute in classType.GetCustomAttributes<ClassIDAttribute>(false))
                            {
                                var heapClass = new HeapClass(classType);
                                // Add throws on a duplicate ClassID, so two types claiming one ID
                                // fail the whole map build.
                                map.Add(classIdAttribute.ID, heapClass);
                            }
                        }
                        _heapClassMap = map;
                    }
                }
            }
        }
    }
}

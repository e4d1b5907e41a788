/*
 * Represents a class instance as its qualified class name plus a cluster of private data, and
 * builds the reader and writer delegates that exchange it with the native runtime. Both delegates
 * pass the name and a callback to NativeRuntimeExecutionLibrary, and in the callback the marshaler
 * reads or writes the data cluster at the pointer and type the runtime supplies. GetDisplayString
 * shows the class name without the extension of its last identifier, condensed to maxLength.
 * GetSelfAndAncestorData splits the data cluster into one entry per field-declaring type of the
 * class hierarchy, keyed by qualified type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget.Runtime.Resources;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal class ClassData : IClassData, IDataValueDisplayProvider
    {
        /// <summary>
        /// GetClassDataForHierarchy reads this as one cluster per field-declaring type, ordered
        /// from the most distant ancestor down to the class itself; it stays null when the reader's
        /// callback is never invoked.
        /// </summary>
        private readonly ICluster _classData;

        private ClassData(QualifiedName className, ICluster classData)
        {
            ClassName = className;
            _classData = classData;
        }

        /// <inheritdoc />
        public QualifiedName ClassName { get; }

        /// <summary>
        /// The runtime returns the class name as a string and calls back with the data pointer and
        /// its type, and the marshaler reads that data as the cluster.
        /// </summary>
        public static unsafe BufferToDataCopier CreateReader(NativeMarshal marshaler)
        {
            return (buffer, data, dataUpdateState) =>
            {
                ICluster clusterData = null;

                // clusterData is assigned only inside the callback, so it remains null if the
                // runtime does not invoke it.
                QualifiedName.TryParse(NativeRuntimeExecutionLibrary.Instance.GetClassInstanceNameAndData(
                    buffer,
                    (dataPointer, dataTdrPointer) => { clusterData = (ICluster)marshaler.Read(dataPointer, dataTdrPointer); }), out QualifiedName classFullyQualifiedName);

                return new ClassData(classFullyQualifiedName, clusterData);
            }; 
        }
        
        public static unsafe DataToBufferCopier CreateWriter(
            NativeDataLibrary interopHelper,
            TdrPointer tdr)
        {
            if (tdr.IsNull())
            {
                throw new ArgumentException("Cannot marshal class data with null tdr.");
            }

            // The class's name and private data are handed to the runtime, which writes the data through the callback
            // into the block it sizes for the class's data type.
            var marshaler = new NativeMarshal(interopHelper);
            // data must be a ClassData, or the cast throws; the one marshaler created above is
            // reused for every write.
            return (buffer, data) =>
            {
                var classData = (ClassData)data;
                NativeRuntimeExecutionLibrary.Instance.SetClassInstanceNameAndData(
                    buffer,
                    tdr,
                    classData.ClassName.ToString(),
                    (dataPointer, dataTdrPointer) => marshaler.Write(dataPointer, dataTdrPointer, classData._classData));
            };
        }

        public string GetDisplayString(ValriTor valriTor, int maxLength, out bool condensed)
        {
            string groupLabelSection;
            if (ClassName != QualifiedName.Empty)
            {
                // Only the last identifier changes: it is replaced by its name without extension,
                // and the other identifiers are kept.
                var unversionedClassName = ClassName.ReplaceIdentifier(LongPath.GetFileNameWithoutExtension(ClassName.Last), ClassName.NumberOfIdentifiers - 1);
                groupLabelSection = unversionedClassName.ToUserVisibleString();
            }
            else
            {
                groupLabelSection = LocalizedStrings.ErrorGettingClassName;
            }

            // Condensing trims from the beginning, so the end of the class name stays visible.
            return NationalInstruments.DataValues.DataDisplayHelper.CondenseStringIfNeededTrimFromBeginning(groupLabelSection, maxLength, out condensed);
        }

        public Dictionary<QualifiedName, ICluster> GetSelfAndAncestorData(ValriTor valriTor)
        {
            // The type itself is put first, ahead of its ancestors, which is the order
            // GetClassDataForHierarchy expects.
            var classHierarchy = valriTor.GetAllAncestorInterfacesAndClasses().ToList();

            classHierarchy.Insert(0, valriTor);
            return GetClassDataForHierarchy(classHierarchy);
        }

        private Dictionary<QualifiedName, ICluster> GetClassDataForHierarchy(IEnumerable<ValriTor> classHierarchy)
        {
            var classDataForHierarchy = new Dictionary<QualifiedName, ICluster>();

            if (_classData == null)
            {
                return classDataForHierarchy;
            }

            // The hierarchy and the class data items are walked in lockstep.
            var currentClassDataItemIndex = 0;

            // The walk stops when either the hierarchy or the data items run out. For a hierarchy
            // [Child, Parent, Base] where Parent declares no fields, Base gets item 0, Parent is
            // skipped and Child gets item 1.
            for (var currentClassHierarchyIndex = classHierarchy.Count() - 1;
                currentClassHierarchyIndex >= 0 && currentClassDataItemIndex < _classData.Count;
                currentClassHierarchyIndex--)
            {
                // The classHierarchy starts with the type itself followed by its ancestors, so the types are
                // walked in reverse order. Only a type that declares fields is matched with a cluster element.
                if (classHierarchy.ElementAt(currentClassHierarchyIndex).GetFields().Any())
                {
                    var fullyQualifiedTypeName = classHierarchy.ElementAt(currentClassHierarchyIndex).GetTypeDefinitionQualifiedName();
                    // Dictionary.Add throws if two types in the hierarchy have the same qualified
                    // name.
                    classDataForHierarchy.Add(fullyQualifiedTypeName, (ICluster)_classData[currentClassDataItemIndex]);
                    currentClassDataItemIndex++;
                }
            }

            return classDataForHierarchy;
        }       
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// The program being compiled: its VIs by name, its global data (constants and mutexes
    /// included) and the map from DFIR elements to the data allocated for them. The stream
    /// builders write a module as the byte code of one target.
    /// </summary>
    public class ModuleBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleBuilder"/> class.
        /// </summary>
        public ModuleBuilder()
        {
            ViBuilders = new Dictionary<string, ViBuilder>();
            Globals = new List<DataBuilder>();
            AllocatorDictionary = new AllocatorDictionary();
        }

        /// <summary>Gets the VIs by name, in the order they were defined (the top-level VI first).</summary>
        public Dictionary<string, ViBuilder> ViBuilders { get; private set; }

        /// <summary>Gets the global data.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<DataBuilder> Globals { get; private set; }

        /// <summary>Gets the map from terminals, nodes and names to their data.</summary>
        public AllocatorDictionary AllocatorDictionary { get; private set; }

        /// <summary>Defines a new VI.</summary>
        /// <param name="name">The VI name.</param>
        /// <param name="isReentrant">Whether the VI is reentrant.</param>
        /// <returns>The VI builder.</returns>
        public ViBuilder DefineVI(string name, bool isReentrant)
        {
            var vi = new ViBuilder(name, isReentrant);
            ViBuilders.Add(name, vi);
            return vi;
        }

        /// <summary>Returns the VI of that name, defining it the first time.</summary>
        /// <param name="name">The VI name.</param>
        /// <param name="isReentrant">Whether the VI is reentrant.</param>
        /// <returns>The VI builder.</returns>
        public ViBuilder CreateOrGetVI(string name, bool isReentrant)
        {
            ViBuilder vi;
            return ViBuilders.TryGetValue(name, out vi) ? vi : DefineVI(name, isReentrant);
        }

        /// <summary>Defines a global.</summary>
        /// <param name="type">The data type.</param>
        /// <param name="value">The initial value, or null for the type's default.</param>
        /// <returns>The global.</returns>
        public DataBuilder DefineGlobal(IDataType type, object value)
        {
            var global = new DataBuilder(type, value, StorageClass.Global);
            Globals.Add(global);
            return global;
        }

        /// <summary>Defines a constant of the value's own type.</summary>
        /// <param name="value">The value.</param>
        /// <returns>The constant.</returns>
        public DataBuilder DefineConstant(object value)
        {
            return DefineConstant(BuiltinDataType.FromType(value.GetType()), value);
        }

        /// <summary>Defines a constant of the given type; a numeric value is converted to it (1.0 becomes 1 for an Int32).</summary>
        /// <param name="type">The data type.</param>
        /// <param name="value">The value.</param>
        /// <returns>The constant.</returns>
        public DataBuilder DefineConstant(IDataType type, object value)
        {
            if (value is IConvertible && type.CompiledType != null && type.CompiledType.IsPrimitive)
            {
                value = Convert.ChangeType(value, type.CompiledType, CultureInfo.InvariantCulture);
            }

            var constant = new DataBuilder(type, value, StorageClass.Constant);
            Globals.Add(constant);
            return constant;
        }

        /// <summary>Defines the mutex that serializes the calls of a non-reentrant subVI.</summary>
        /// <returns>The mutex global.</returns>
        public DataBuilder DefineMutex()
        {
            return DefineGlobal(BuiltinDataType.FromType(typeof(RXEMutex)), null);
        }

        /// <summary>
        /// Returns the execution highlighting counter of that name, defining it (an Int32 global
        /// starting at 0, mapped under its name) the first time.
        /// </summary>
        /// <param name="name">The counter name, such as "EHBegin:Main:12".</param>
        /// <returns>The counter.</returns>
        public DataBuilder DefinePerformanceCounter(string name)
        {
            DataBuilder counter = AllocatorDictionary.Find(name);
            if (counter == null)
            {
                counter = DefineGlobal(BuiltinDataType.Int32, null);
                counter.IsPerformanceCounter = true;
                AllocatorDictionary.Add(name, counter);
            }

            return counter;
        }

        /// <summary>Moves a global into a cluster, as its last field.</summary>
        /// <param name="global">The global to move.</param>
        /// <param name="cluster">The cluster that takes it.</param>
        public void MoveGlobalToCluster(DataBuilder global, DataBuilder cluster)
        {
            Globals.Remove(global);
            cluster.AddField(global);
        }
    }
}

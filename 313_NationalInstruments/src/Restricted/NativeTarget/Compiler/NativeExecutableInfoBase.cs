/*
 * Holds an executable's compiled definition name and its object type, and serializes both itself
 * through ISerializable under the keys "Name" and "ObjType". Derived classes call these members to
 * add their own values under the same scheme.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    [Serializable]
    public class NativeExecutableInfoBase : INativeExecutableInfo, ISerializable
    {
        public CompilableDefinitionName Name { get; }

        public ObjectTypeInExecutionSystem ObjType { get; }

        /// <summary>
        /// Leaves Name and ObjType at their default values.
        /// </summary>
        public NativeExecutableInfoBase()
        {
        }

        public NativeExecutableInfoBase(
            CompilableDefinitionName name, 
            ObjectTypeInExecutionSystem objType)
        {
            Name = name;
            ObjType = objType;
        }

        /// <summary>
        /// The formatter calls this when reading; a key missing from info makes GetValue throw.
        /// </summary>
        protected NativeExecutableInfoBase(SerializationInfo info, StreamingContext context)
        {
            Name = (CompilableDefinitionName)info.GetValue("Name", typeof(CompilableDefinitionName));
            ObjType = (ObjectTypeInExecutionSystem)info.GetValue("ObjType", typeof(ObjectTypeInExecutionSystem));
        }

        /// <summary>
        /// Virtual so that derived classes call it first, then add their own values.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("ObjType", ObjType);
        }
    }
}

using System;

using System.Diagnostics;

using NationalInstruments.Core;

using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// A task has two qualifiers,
	/// 1: Identity from which task has originated
	/// 2: Description of the task
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplayString,nq}")]
	public struct ProgressTaskId : IEquatable<ProgressTaskId>
	{
		/// <summary>
		/// Display form is "&lt;description&gt; for &lt;name&gt;", e.g. "analyzing dependency for
		/// X".
		/// </summary>
		private string DebuggerDisplayString => $"{TaskDescription} for {CompilableDefinitionNameForTaskItem}";

        /// <summary>
		/// Description of task as a string, for example, "compiling LLB dependency", "analyzing dependency". UI static string!
		/// </summary>
		public string TaskDescription{ get; }
        
		/// <summary>
		/// Canonical path of the task item, for example, the LLB being compiled
		/// </summary>
		public CompilableDefinitionName CompilableDefinitionNameForTaskItem { get; }
		
		/// <summary>
		/// Create an instance of progress task with a description and identity of the task
		/// </summary>
		/// <param name="taskDescription">A label for task localizable data type</param>
		/// <param name="compilableDefinitionNameForTaskItem"></param>
		public ProgressTaskId(string taskDescription, CompilableDefinitionName compilableDefinitionNameForTaskItem)
		{
			TaskDescription = taskDescription;
			CompilableDefinitionNameForTaskItem = compilableDefinitionNameForTaskItem;
		}
		
		/// <summary>
		/// Checks if either task description or compilable definition name is empty
		/// </summary>
		/// <returns></returns>
		public bool IsInvalid()
		{
            // An id with a null or empty description or an empty name is treated as no task;
            // ProgressToken ignores start and finish requests for it.
            return (String.IsNullOrEmpty(TaskDescription) || (CompilableDefinitionNameForTaskItem.IsEmpty));
		}

        /// <summary>
        /// Implements the <see cref="IEquatable{T}"/> interface.
        /// This method is more efficient and gives a stronger guarantee equality check than
        /// <see cref="ValueType.Equals"/> since we know apriori about the object structure, 
        /// we don't end up using reflection and type comparison can be done by compiler through
        /// vtable entry compare to detect CompileTaskId type rather than checking if other is given type.
        /// </summary>
        /// <param name="other">Object to compare to</param>
        /// <returns>True if equal, false otherwise.</returns>
        public bool Equals(ProgressTaskId other)
        {
            // Static object.Equals handles null descriptions, so two ids with null descriptions
            // compare equal on the description part.
            if (Equals(other.TaskDescription, TaskDescription))
            {
                return other.CompilableDefinitionNameForTaskItem.Equals(CompilableDefinitionNameForTaskItem);
            }
            return false;
        }

        /// <summary>
        /// Return true if given object is of type ProgressTaskId and equals is true
        /// This is same as ValueType override but without any reflection or boxing unboxing
        /// </summary>
        /// <param name="obj">An object to compare ashwith this ProgressTaskId.</param>
        /// <returns>True if is of type ProgressTaskId and contents are equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type check; boxed ProgressTaskId values only compare equal to another
            // ProgressTaskId.
            if (obj.GetType() != typeof(ProgressTaskId))
            {
                return false;
            }
            return Equals((ProgressTaskId)obj);
        }

        /// <summary>
        /// This is combined hash code of the hash codes of the strongly typed members.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            //string description of the task is not expected
            //to be null or empty, and compilable definition name
            //is never null so its ok to directly use their
            //Get hash code instance methods without any check or boxing unboxing
            if (string.IsNullOrEmpty(TaskDescription))
            {
                // A null description would throw on GetHashCode, so only the name is hashed; this
                // stays consistent with Equals because equal ids share the same description.
                return CompilableDefinitionNameForTaskItem.GetHashCode();
            }
            
            return HashCodeHelper.CombineHashCodes(TaskDescription.GetHashCode(),
                CompilableDefinitionNameForTaskItem.GetHashCode());
        }

        /// <summary>
        /// Equality operator implementation specific to CompileTaskId type.
        /// We don't have to do any reflection esp. because we know both elements are of ProgressTaskId type.
        /// This is more efficient because there is no boxing-unboxing like in ValueType. Rather, since
        /// CLR knows exact types, it uses static method resolution to directly call type's equals implementation. 
        /// </summary>
        /// <param name="left">Left CompileTaskId to compare to right</param>
        /// <param name="right">Right CompileTaskId to compare to left</param>
        /// <returns>True if  equal, false otherwise</returns>
        public static bool operator ==(ProgressTaskId left, ProgressTaskId right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Not equals operator implementation specific to CompileTaskId type.
        /// </summary>
        /// <param name="left">Left CompileTaskId to compare to right</param>
        /// <param name="right">Right CompileTaskId to compare to left</param>
        /// <returns>True if not equal, false otherwise</returns>
        public static bool operator !=(ProgressTaskId left, ProgressTaskId right)
        {
            return !left.Equals(right);
        }
	}
}

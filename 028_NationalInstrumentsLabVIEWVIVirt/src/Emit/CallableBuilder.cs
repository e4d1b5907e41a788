using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;


namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// Structure representing a callable(VI).
    /// </summary>
    public class CallableBuilder
    {
        /// <summary> VI parameters </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Parameter> Parameters
        {
            get;
            protected set;
        }
    }

    /// <summary>
    /// Represents a code builder
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
    public class ViBuilder : CallableBuilder
    {
        /// <summary>Gets or sets the VI name.</summary>
        /// <value>The name.</value>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Collection of built locals referenced by that section of VI.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<DataBuilder> Locals
        {
            get;
            set;
        }

        /// <summary>Gets or sets the my mutex.</summary>
        /// <value>The my mutex.</value>
        public DataBuilder MyMutex
        {
            get;
            set;
        }

        /// <summary>Gets or sets a value indicating whether this instance is sub V.I.</summary>
        /// <value><c>true</c> if this instance is sub V.I.; otherwise, <c>false</c>.</value>
        public bool IsSubVI
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the root clump.
        /// </summary>
        /// <value>The root clump.</value>
        public ClumpBuilder RootClump
        {
            get;
            private set;
        }

        /// <summary>Gets a value indicating whether this instance is reentrant.</summary>
        /// <value><c>true</c> if this instance is reentrant; otherwise, <c>false</c>.</value>
        public bool IsReentrant
        {
            get;
            private set;
        }

        /// <summary>Gets or sets the reentrant caller additional header count.</summary>
        /// <value>The reentrant caller additional header count.</value>
        public int ReentrantCallerAdditionalHeaderCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Collection of all clumps in the VI, mapped by their IDs.
        /// </summary>
        public Dictionary<int, ClumpBuilder> Clumps
        {
            get;
            internal set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViBuilder"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="isReentrant">if set to <c>true</c> [is reentrant].</param>
        public ViBuilder(string name, bool isReentrant)
        {
            // The collections are created before DefineOrGetClump is called, because that method
            // reads and adds to Clumps.
            Locals = new List<DataBuilder>();
            Clumps = new Dictionary<int, ClumpBuilder>();
            Parameters = new List<Parameter>();

            // The root clump is stored under id -1, so clump ids from the diagram must not use -1
            // or they would resolve to the root clump instead of a new one.
            RootClump = DefineOrGetClump(-1);

            Name = name;

            FoundRootClump = false;

            IsReentrant = isReentrant;
            // Starts at -1 so the first AddReentrantCaller call returns 0; each later call returns
            // the next index (0, 1, 2, ...).
            ReentrantCallerAdditionalHeaderCount = -1;
        }

        /// <summary>
        /// Defines the local.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public DataBuilder DefineLocal(NationalInstruments.SourceModel.DataTypes.IDataType type)
        {
            // Every local, including ones later bound to parameters, goes into Locals;
            // GetNonParameterLocals separates them afterwards.
            DataBuilder local = new DataBuilder(type, null, StorageClass.Local);
            Locals.Add(local);
            return local;
        }

        /// <summary>
        /// Defines the local.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns>A builder for the local</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public DataBuilder DefineLocal(NationalInstruments.SourceModel.DataTypes.IDataType type, object value)
        {
            DataBuilder local = new DataBuilder(type, value, StorageClass.Local);
            Locals.Add(local);
            return local;
        }

        /// <summary>Gets the non parameter locals.</summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "The method performs a time-consuming operation. The method is perceivably slower than the time that is required to set or get the value of a field.")]
        public System.Collections.ObjectModel.ReadOnlyCollection<DataBuilder> GetNonParameterLocals()
        {
            // Parameter locals are found by reference equality against each parameter's
            // DataBuilder; a parameter whose DataBuilder is not in Locals is simply not excluded
            // from anything.
            List<DataBuilder> parameterLocals = new List<DataBuilder>();
            List<DataBuilder> nonParameterLocals = new List<DataBuilder>();

            foreach (Parameter parameter in Parameters)
            {
                parameterLocals.Add(parameter.DataBuilder);
            }

            // Locals keep their definition order in the result, and the check is a linear scan per
            // local, so cost grows with locals times parameters.
            foreach (DataBuilder local in Locals)
            {
                if (!parameterLocals.Contains(local))
                {
                    nonParameterLocals.Add(local);
                }
            }

            // Returned as a read-only view over a fresh list, so callers cannot change Locals
            // through it.
            return nonParameterLocals.AsReadOnly();
        }

        /// <summary>Defines the or get clump.</summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public ClumpBuilder DefineOrGetClump(int id)
        {
            // Repeated calls with the same id return the same clump; only the first call creates
            // it with FireCount 0.
            if (Clumps.ContainsKey(id))
            {
                return Clumps[id];
            }

            ClumpBuilder clump = new ClumpBuilder(this);
            clump.FireCount = 0;
            Clumps.Add(id, clump);
            return clump;
        }

        /// <summary>Gets or sets a value indicating whether [found root clump].</summary>
        /// <value><c>true</c> if [found root clump]; otherwise, <c>false</c>.</value>
        public bool FoundRootClump
        {
            get;
            set;
        }

        /// <summary>
        /// Increments the count and returns the new value as the index for this caller; three calls
        /// return 0, 1 and 2 and leave the count at 2.
        /// </summary>
        internal int AddReentrantCaller()
        {
            ReentrantCallerAdditionalHeaderCount++;
            return ReentrantCallerAdditionalHeaderCount;
        }
    }
}

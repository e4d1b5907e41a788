/*
 * Represents one vertex of an analysis graph: an integer id, a name, an optional hierarchical
 * parent, and a model of computation that supplies per-configuration execution times, initiation
 * intervals and phase counts. Ids come from a static counter shared by every instance, unless the
 * caller supplies one. The GraphML properties let a parser build the vertex one property at a
 * time, and each later property must agree with the phase count of the model already created.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    [DebuggerDisplay("{Id}")]
    public class AnalysisVertex : IAnalysisVertex
    {
        /// <summary>
        /// Only auto-assigned ids advance this counter, so an explicit id leaves it unchanged.
        /// ResetIdCounter sets it back to 1.
        /// </summary>
        private static int _nextId = 1;
        
        private IVertexModelOfComputation _moc;

        /// <summary>
        /// Takes the next counter value only when id is null. For example, with the counter at 5,
        /// passing null gives Id 5 and leaves the counter at 6.
        /// </summary>
        public AnalysisVertex(IVertexModelOfComputation modelOfComputation, string name, IHierarchicalVertex parent, int? id)
        {
            if (!id.HasValue)
            {
                id = _nextId++;
            }
            Id = id.Value;
            Name = name;
            Parent = parent;
            // Goes through the write-once setter, which accepts any value here because _moc is
            // still null.
            ModelOfComputation = modelOfComputation;
            Clumpability = Clumpability.NotSet;
            IsSymbolic = false;
        }

        public AnalysisVertex(IVertexModelOfComputation modelOfComputation, string name, int? id)
            : this(modelOfComputation, name, null, id)
        {
        }

        public AnalysisVertex(IVertexModelOfComputation modelOfComputation, string name, IHierarchicalVertex parent)
            : this(modelOfComputation, name, parent, null)
        {
        }

        public AnalysisVertex(IVertexModelOfComputation modelOfComputation, int? id)
            : this(modelOfComputation, string.Empty, null, id)
        {
        }

        public AnalysisVertex(int? id) : this(null, string.Empty, null, id)
        {
        }
        
        public AnalysisVertex() : this(null, string.Empty, null, null)
        {
        }

        #region IAnalysisVertex Members
        
        public int Id { get; private set; }

        public string Name { get; private set; }

        public Clumpability Clumpability { get; set; }

        public bool IsSymbolic { get; set; }

        public bool HasHarness { get; set; }

        public IHierarchicalVertex Parent { get; set; }

        public IVertexModelOfComputation ModelOfComputation
        {
            get
            {
                return _moc;
            }
            // Write-once: after a non-null model is stored, any further assignment throws.
            // Assigning null while nothing is stored is allowed.
            set
            {
                if (_moc != null)
                    throw new InvalidOperationException("cannot set MoC if it is not null");

                _moc = value;
            }
        }

        /// <summary>
        /// These three per-configuration queries cast the model with 'as', so they need a model
        /// implementing IPCSDFVertexModelOfComputation. With no model set, or a model of another
        /// kind, the call fails with a NullReferenceException.
        /// </summary>
        public IList<int> ExecutionTime(int configurationIndex)
        {
            return (ModelOfComputation as IPCSDFVertexModelOfComputation).ExecutionTimeForConfiguration(configurationIndex);
        }

        public IList<int> InitiationInterval(int configurationIndex)
        {
            return (ModelOfComputation as IPCSDFVertexModelOfComputation).InitiationIntervalForConfiguration(configurationIndex);
        }

        public int NumberOfPhases(int configurationIndex)
        {
            return (ModelOfComputation as IPCSDFVertexModelOfComputation).NumberOfPhasesForConfiguration(configurationIndex);
        }
        #endregion

        #region GraphML serialization methods/properties

        /// <summary>
        /// Creates a model only when none exists, so the first GraphML property that is set decides
        /// between SDF and CSDF and fixes the phase count.
        /// </summary>
        private void CreateMoCForGraphML(int phaseCount)
        {
            if (ModelOfComputation == null)
            {
                if (phaseCount == 1)
                    ModelOfComputation = new SDFVertexModelOfComputation();
                else
                    ModelOfComputation = new CSDFVertexModelOfComputation(phaseCount);
            }
        }

        public int NumberOfPhasesForGraphML
        {
            get { return (ModelOfComputation as IPCSDFVertexModelOfComputation).NumberOfPhasesForConfiguration(0); }
            set
            {
                CreateMoCForGraphML(value);
                
                // Accepts only a model implementing the CSDF interface whose phase count equals
                // the value. If a model was already created with another count, for example 3
                // phases with a value of 2, it throws.
                if (!((ModelOfComputation is ICSDFVertexModelOfComputation) && (ModelOfComputation as ICSDFVertexModelOfComputation).NumberOfPhases == value))
                    throw new InvalidOperationException("GraphML parsing exception for phases");
            }
        }

        public IList<int> ExecutionTimeForGraphML
        {
            get { return (ModelOfComputation as IPCSDFVertexModelOfComputation).ExecutionTimeForConfiguration(0); }
            set
            {
                CreateMoCForGraphML(value.Count);
                if ((ModelOfComputation as ICSDFVertexModelOfComputation).NumberOfPhases != value.Count)
                    throw new InvalidOperationException("GraphML parsing exception for et");

                // Stores the whole list for a CSDF model but only the first entry for an SDF
                // model; for example, [7] sets ExecutionTime to 7.
                if (ModelOfComputation is CSDFVertexModelOfComputation)
                {
                    (ModelOfComputation as CSDFVertexModelOfComputation).ExecutionTimeForPhases = value;
                }
                else if (ModelOfComputation is SDFVertexModelOfComputation)
                {
                    (ModelOfComputation as SDFVertexModelOfComputation).ExecutionTime = value[0];
                }
            }
        }

        public IList<int> InitiationIntervalForGraphML
        {
            get { return (ModelOfComputation as IPCSDFVertexModelOfComputation).InitiationIntervalForConfiguration(0); }
            set
            {
                CreateMoCForGraphML(value.Count);
                if ((ModelOfComputation as ICSDFVertexModelOfComputation).NumberOfPhases != value.Count)
                    throw new InvalidOperationException("GraphML parsing exception for ii");

                if (ModelOfComputation is CSDFVertexModelOfComputation)
                {
                    (ModelOfComputation as CSDFVertexModelOfComputation).InitiationIntervalForPhases = value;
                }
                else if (ModelOfComputation is SDFVertexModelOfComputation)
                {
                    (ModelOfComputation as SDFVertexModelOfComputation).InitiationInterval = value[0];
                }
            }
        }

        /// <summary>
        /// Always reads 0.0, and writes are discarded.
        /// </summary>
        public double DelayForGraphML
        {
            get { return 0.0; }
            set { }
        }

        /// <summary>
        /// Gives GraphML write access to Name, whose own setter is private.
        /// </summary>
        public string NameForGraphML
        {
            get { return Name; }
            set { Name = value; }
        }
        
        #endregion

        /// <summary>
        /// Formats the vertex as "Id: Name: model" using invariant culture, for example "4: filter:
        /// " followed by the model's text.
        /// </summary>
        public override string ToString()
        {
            return  string.Format(
                CultureInfo.InvariantCulture,
                "{0}: {1}: {2}",
                Id, 
                Name, 
                ModelOfComputation);
        }

        public static void ResetIdCounter()
        {
            _nextId = 1;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
/// <summary>
/// This class represents an actor that has been decomposed into accessors.
/// </summary>
public class DecomposedActor
{
    /// <summary>
    /// Actor node
    /// </summary>
    public Node Actor { get; private set; }

    /// <summary>
    /// Data input accessor to be used by loops
    /// </summary>
    public IReadOnlyList<DataValidPair> DataIn { get; private set; }

    /// <summary>
    /// Data output accessors to be used by loops
    /// </summary>
    public IReadOnlyList<DataValidPair> DataOut { get; private set; }

    /// <summary>
    /// Data ready for input accessors to be used by loops
    /// </summary>
    public IReadOnlyList<DataAccessor> DataRFI { get; private set; }

    /// <summary>
    /// Parameter index accessors to be used by loops
    /// </summary>
    public IReadOnlyList<DataAccessor> ParamIndex { get; private set; }

    /// <summary>
    /// Parameter update accessors to be used by loops
    /// </summary>
    public IReadOnlyList<DataAccessor> ParamUpdate { get; private set; }

    /// <summary>
    /// Parameter value accessors to be used by loops
    /// </summary>
    public IReadOnlyList<DataAccessor> ParamValue { get; private set; }

    /// <summary>
    /// Gets an enumerator over the accessors that are linked directly to the outer loop.
    /// </summary>
    public IEnumerable<DataAccessor> Controls
    {
        get
        {
            // Yields only the controls that were found, always in this fixed order. The iterator
            // is lazy, so it reflects the property values at the time of enumeration.
            if (FiringCycleNC != null)
            {
                yield return FiringCycleNC;
            }
            if (FiringStart != null)
            {
                yield return FiringStart;
            }
            if (FiringStartNC != null)
            {
                yield return FiringStartNC;
            }
            if (InputEnable != null)
            {
                yield return InputEnable;
            }
            if (LastCycle != null)
            {
                yield return LastCycle;
            }
        }
    }

    /// <summary>
    /// Firing cycle not converted accessor
    /// </summary>
    public DataAccessor FiringCycleNC { get; private set; }

    /// <summary>
    /// Firing start accessor
    /// </summary>
    public DataAccessor FiringStart { get; private set; }

    /// <summary>
    /// Firing start not converted accessor
    /// </summary>
    public DataAccessor FiringStartNC { get; private set; }

    /// <summary>
    /// Input enable accessor
    /// </summary>
    public DataAccessor InputEnable { get; private set; }

    /// <summary>
    /// Last cycle accessor
    /// </summary>
    public DataAccessor LastCycle { get; private set; }

    /// <summary>
    /// Constructor
    /// </summary>
    private DecomposedActor(Node actor)
    {
        Actor = actor;
    }

    /// <summary>
    /// Create a decomposed actor and return
    /// </summary>
    public static DecomposedActor Create(Node actor, DfirRoot actorVi, NodeCopyInfo actorCopyInfo)
    {
        var decomposedActor = new DecomposedActor(actor);

        var dataInList = new List<DataAccessor>();
        var dataOutList = new List<DataAccessor>();
        var dataRfiList = new List<DataAccessor>();
        var paramIndexList = new List<DataAccessor>();
        var paramUpdateList = new List<DataAccessor>();
        var paramValueList = new List<DataAccessor>();

        foreach (var dataAccessor in actorVi.BlockDiagram.Nodes.OfType<DataAccessor>())
        {
            var item = dataAccessor.DataItem.Name;
            var decomposedAccessor = actorCopyInfo.GetMappingFor(dataAccessor) as DataAccessor;
            // Accessors that have no mapping in the copy, or that map to something other than a
            // DataAccessor, are skipped.
            if (decomposedAccessor == null)
            {
                continue;
            }

            // Matching is by case-insensitive prefix, and the first branch that matches wins, so
            // the order of these tests matters. Names matching no prefix are ignored. For the
            // single control slots, a later match overwrites an earlier one.
            if (item.StartsWith("Data in ", StringComparison.OrdinalIgnoreCase))
            {
                dataInList.Add(decomposedAccessor);
            }
            else if (item.StartsWith("Data out ", StringComparison.OrdinalIgnoreCase))
            {
                dataOutList.Add(decomposedAccessor);
            }
            else if (item.StartsWith("Ready for input ", StringComparison.OrdinalIgnoreCase))
            {
                dataRfiList.Add(decomposedAccessor);
            }
            else if (item.StartsWith("Input enable", StringComparison.OrdinalIgnoreCase))
            {
                decomposedActor.InputEnable = decomposedAccessor;
            }
            else if (item.StartsWith("Last cycle", StringComparison.OrdinalIgnoreCase))
            {
                decomposedActor.LastCycle = decomposedAccessor;
            }
            else if (item.StartsWith("Firing start NC", StringComparison.OrdinalIgnoreCase))
            {
                decomposedActor.FiringStartNC = decomposedAccessor;
            }
            else if (item.StartsWith("Firing start", StringComparison.OrdinalIgnoreCase))
            {
                // "Firing start NC" must be tested before "Firing start", because the shorter name
                // is a prefix of the longer one and would capture it.
                decomposedActor.FiringStart = decomposedAccessor;
            }
            else if (item.StartsWith("Firing cycle# NC", StringComparison.OrdinalIgnoreCase))
            {
                decomposedActor.FiringCycleNC = decomposedAccessor;
            }
            else if (item.StartsWith("Parameter Index Valid ", StringComparison.OrdinalIgnoreCase))
            {
                paramUpdateList.Add(decomposedAccessor);
            }
            else if (item.StartsWith("Parameter Index ", StringComparison.OrdinalIgnoreCase))
            {
                // "Parameter Index Valid " must be tested before "Parameter Index ", because the
                // shorter name is a prefix of the longer one and would capture it.
                paramIndexList.Add(decomposedAccessor);
            }
            else if (item.StartsWith("Value From Parameter ", StringComparison.OrdinalIgnoreCase))
            {
                paramValueList.Add(decomposedAccessor);
            }
        }

        // Throws ArgumentException if the actor has an odd number of data in or data out
        // accessors.
        decomposedActor.DataIn = DataValidPairExtensions.ConvertDataAccessorList(dataInList);
        decomposedActor.DataOut = DataValidPairExtensions.ConvertDataAccessorList(dataOutList);
        // The single-accessor lists are sorted by name, so their order follows the accessor names
        // rather than the node order of the diagram.
        dataRfiList.Sort(MultirateDiagram.Dfir.Utilities.DSPDHelpers.DataAccessorComparerByName);
        decomposedActor.DataRFI = dataRfiList;
        paramUpdateList.Sort(MultirateDiagram.Dfir.Utilities.DSPDHelpers.DataAccessorComparerByName);
        decomposedActor.ParamUpdate = paramUpdateList;
        paramIndexList.Sort(MultirateDiagram.Dfir.Utilities.DSPDHelpers.DataAccessorComparerByName);
        decomposedActor.ParamIndex = paramIndexList;
        paramValueList.Sort(MultirateDiagram.Dfir.Utilities.DSPDHelpers.DataAccessorComparerByName);
        decomposedActor.ParamValue = paramValueList;

        return decomposedActor;
    }
}
}

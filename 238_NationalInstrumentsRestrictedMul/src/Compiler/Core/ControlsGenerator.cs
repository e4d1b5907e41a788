using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Groups together the starting times of delays creating DataAccessors and co-operatively refactoring those DataAccessors exposed outside the diagram to terminals where needed
    /// </summary>
    internal class ControlsGenerator
    {
        private readonly DelayGenerator _firingCycleNC;
        private readonly DelayGenerator _firingStartNC;
        private readonly DelayGenerator _lastCycle;

        private readonly DelayGenerator _inputEnable;
        //input enable for actors with initiation interval != rate of control actor
        //key is II
        private readonly Dictionary<int, DelayGenerator> _inputEnableModifiedDict;

        private readonly int _controllerInitiationInterval;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controllerInitiationInterval">The initiation interval of the controller actor in the specified diagram</param>
        public ControlsGenerator(int controllerInitiationInterval)
        {
            _firingCycleNC = new DelayGenerator();
            _firingStartNC = new DelayGenerator();
            _lastCycle = new DelayGenerator();

            _inputEnable = new DelayGenerator();
            _inputEnableModifiedDict = new Dictionary<int, DelayGenerator>();

            _controllerInitiationInterval = controllerInitiationInterval;
        }

        /// <summary>
        /// Records the start time and matches the access on the control terminal
        /// </summary>
        /// <param name="decomposedActor">Specfied decomposed actor</param>
        /// <param name="actorStartTime">Actor start time</param>
        public void RecordActorControls(DecomposedActor decomposedActor, int actorStartTime)
        {
            var actor = decomposedActor.Actor;
            var actorInitiationInterval = DspDiagramDfirUtilities.GetActorAttributes(actor.DfirRoot, actor).InitiationInterval.SingleValue;
            _firingCycleNC.Add(decomposedActor.FiringCycleNC, actorStartTime);

            //Add this access using the delay of the actor's firing start, which is after the node begins executing
            _firingStartNC.Add(decomposedActor.FiringStart, actorStartTime + 1);
           
            //Leave as a dependency on the actors begin node
            _firingStartNC.Add(decomposedActor.FiringStartNC, actorStartTime);

            AddInputEnableDataAccessor(decomposedActor.InputEnable, actorStartTime, actorInitiationInterval);

            // Only actors running at the controller's interval feed the shared last-cycle signal.
            if (actorInitiationInterval == _controllerInitiationInterval)
            {
                _lastCycle.Add(decomposedActor.LastCycle, actorStartTime);
            }
            else
            {
                //Schedule the non-controller actor to that its control hits false at the time of execution just beyond its last cycle
                _firingStartNC.Add(decomposedActor.LastCycle, actorStartTime + actorInitiationInterval);
            }
        }

        public void AddInputEnableDataAccessor(DataAccessor dataAccessor, int delay, int actorInitiationInterval)
        {
            // A missing accessor is ignored here, whereas a null terminal passed directly throws.
            if (dataAccessor != null)
            {
                AddInputEnableTerminal(dataAccessor.Terminal, delay, actorInitiationInterval);
            }
        }

        public void AddInputEnableTerminal(Terminal terminal, int delay, int actorInitiationInterval)
        {
            if (terminal == null)
            {
                throw new ArgumentNullException("terminal");
            }

            if (actorInitiationInterval == _controllerInitiationInterval)
            {
                _inputEnable.Add(terminal, delay);
            }
            else
            {
                // There is one generator per distinct interval, so terminals with the same
                // interval share a single delay chain.
                if (!_inputEnableModifiedDict.ContainsKey(actorInitiationInterval))
                {
                    _inputEnableModifiedDict[actorInitiationInterval] = new DelayGenerator();
                }
                _inputEnableModifiedDict[actorInitiationInterval].Add(terminal, delay);
            }
        }

        /// <summary>
        /// Generates the delays based on the recorded accesses, in the order given
        /// </summary>
        /// <param name="diagram">Diagram being altered</param>
        public void GenerateControls(Diagram diagram)
        {
            // This loop must run before the generators below, because it adds accesses to
            // _inputEnable and _firingCycleNC that they then emit.
            foreach (var kvp in _inputEnableModifiedDict)
            {
                int priorIntervals = kvp.Key;
                var accessor = kvp.Value.GenerateDelays("Input enable" + priorIntervals, diagram, PFTypes.Boolean);
                // When no accessor comes back, no comparison nodes are added for this interval.
                if (accessor != null)
                {
                    //Produces an enable based on whether it is the correct control cycle
                    var and = AndPrimitive.Create(diagram);
                    var isLess = IsLessPrimitive.Create(diagram);

                    //Wire up the terminals
                    WiringHelpers.WireTogether(isLess.IsXLessThanYTerminal, and.YTerminal, NationalInstruments.Dfir.SourceModelIdCollection.Empty);
                    // The enable passes only while the firing cycle, read one step later, is below
                    // the key. With a key of 4, a cycle count of 3 passes and 4 does not.
                    WiringHelpers.WireTogether(NationalInstruments.Dfir.Constant.Create(diagram, priorIntervals, PFTypes.Int32).OutputTerminal, isLess.YTerminal, NationalInstruments.Dfir.SourceModelIdCollection.Empty);
                    // Actors with this interval now receive the AND of the plain input enable and
                    // the cycle comparison instead of their own delayed enable.
                    DSPDHelpers.ReplaceAccessorWithNodeConnection(accessor, and.IsXAndYTerminal);

                    _inputEnable.Add(and.XTerminal, 0);
                    _firingCycleNC.Add(isLess.XTerminal, 1);
                }
            }

            _firingCycleNC.GenerateDelays("Firing cycle# NC", diagram, PFTypes.UInt16);
            _firingStartNC.GenerateDelays("Firing start NC", diagram, PFTypes.Boolean);
            _inputEnable.GenerateDelays("Input enable", diagram, PFTypes.Boolean);
            _lastCycle.GenerateDelays("Last cycle", diagram, PFTypes.Boolean);
        }
    }
}

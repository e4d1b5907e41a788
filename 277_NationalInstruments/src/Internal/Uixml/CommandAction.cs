/*
 * Abstract base for command actions. Subclasses report whether they are valid and set the ordered
 * argument segments the action uses.
 */
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    public abstract class CommandAction
    {
        protected CommandAction()
        {
        }

        public abstract bool IsValid { get; }

        public List<ArgSegmentDefinition> ArgumentSegments { get; protected set; }
    }
}

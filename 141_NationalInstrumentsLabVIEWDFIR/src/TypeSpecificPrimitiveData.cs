/*
 * Holds the type-specific description of a primitive as values fixed at construction. The
 * constructor stores each argument in a matching property whose setter is private, so after
 * construction only the contents of the terminal list can still change.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Contains type-specific information about a primitive: type-specific name, type-specific terminals, connector pane information.
    /// </summary>
    public class TypeSpecificPrimitiveData
    {
        /// <summary>
        /// Performs no checks on its arguments. Nulls, negative numbers and terminal counts that
        /// don't agree with each other are stored exactly as passed.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public TypeSpecificPrimitiveData(PrimitiveProc proc, int subCode, string resourceName, int resourceId, int numTerminals, int numInputTerminals, int numOutputTerminals, int connectorPanePatternRaw, int connectorPanePattern, int connectorPaneRotation, bool connectorPaneFlip, List<TypeSpecificTerminalData> terminalData, bool functional, bool async, bool operatorOverloading)
        {
            this.Proc = proc;
            this.SubCode = subCode;
            this.ResourceName = resourceName;
            this.ResourceId = resourceId;
            this.NumTerminals = numTerminals;
            this.NumInputTerminals = numInputTerminals;
            this.NumOutputTerminals = numOutputTerminals;
            this.ConnectorPanePatternRaw = connectorPanePatternRaw;
            this.ConnectorPanePattern = connectorPanePattern;
            this.ConnectorPaneRotation = connectorPaneRotation;
            this.ConnectorPaneFlip = connectorPaneFlip;
            // Keeps the caller's list by reference, so any later change the caller makes to that
            // list shows through TerminalData.
            this.TerminalData = terminalData;
            this.Functional = functional;
            this.Async = async;
            this.OperatorOverloading = operatorOverloading;
        }

        public PrimitiveProc Proc { get; private set; }

        public int SubCode { get; private set; }

        public string ResourceName { get; private set; }

        public int ResourceId { get; private set; }

        /// <summary>
        /// The three terminal counts are stored independently, so nothing here ensures that
        /// NumInputTerminals plus NumOutputTerminals equals NumTerminals, or that any count matches
        /// TerminalData.Count.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public int NumTerminals { get; private set; }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public int NumInputTerminals { get; private set; }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
        public int NumOutputTerminals { get; private set; }

        /// <summary>
        /// Stored separately from ConnectorPanePattern, and neither value is derived from the other
        /// in this class.
        /// </summary>
        public int ConnectorPanePatternRaw { get; private set; }
        /// <summary>
        /// Connector Pane index of the leftmost front panel terminal.  This is also the id of the connector pane pattern that is used.
        /// </summary>
        public int ConnectorPanePattern { get; private set; }

        public int ConnectorPaneRotation { get; private set; }

        public bool ConnectorPaneFlip { get; private set; }

        /// <summary>
        /// Returns the list itself rather than a read-only view, so holders of this object can add,
        /// remove or replace terminal entries even though the setter is private.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<TypeSpecificTerminalData> TerminalData { get; private set; }

        public bool Functional { get; private set; }

        public bool Async { get; private set; }

        public bool OperatorOverloading { get; private set; }
    }
}

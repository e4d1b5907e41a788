/*
 * Reads and writes a DataItem from a node. When there is exactly one input terminal and it is
 * wired, Compile stores that input into the DataItem. Then, if a return terminal exists and is
 * wired, it loads the DataItem and stores it to the output wire. Because the store comes first, a
 * node that does both passes on the value it just wrote.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.ExecutionFramework;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    public class DataAccessor : Node
    {
        #region Construction

        internal DataAccessor(Element parent, int id, string name, DataItem dataItem)
            : base(parent, id, name)
        {
            Verifier.VerifyArgumentIsNotNull(dataItem, "dataItem");
            DataItem = dataItem;
        }

        #endregion Construction

        #region Public Properties

        /// Gets the underlying DataItem for this DataAccessor.
        public DataItem DataItem
        {
            get;
            set;
        }

        #endregion Public Properties

        #region internal Methods

        /// Compiles the node
        /// The IL wrapper generator
        /// ILGeneratorWrapper is passed in to allow the Element to generate the Intermediate Language
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");

            // With zero or several input terminals, the store is skipped entirely.
            if (InputTerminals.Count() == 1)
            {
                // Indexer - Assign stuff
                Terminal input = InputTerminals.ElementAt(0);
                if (input.IsInputWired)
                {
                    DataItem.Store(generator, input);
                }
            }

            if (ReturnTerminal != null && ReturnTerminal.IsOutputWired)
            {
                DataItem.Load(generator);
                ReturnTerminal.OutputWire.StoreFromStack(generator);
            }

            Compiled = true;            
        }

        #endregion
    }
}

/*
 * Input side of a shift register on a structure's border, paired with one RightShiftRegister. Its
 * value lives in Data, created once: a data-context field of the enclosing VirtualInstrument when
 * the register is not initialized, or a local when it is. CreateInnerTerminal, which supports
 * history depth 1 only, records per-diagram storage, creates Data and returns a wired output
 * terminal. Initialize then copies the per-diagram storage into Data for initialized registers,
 * and CompileAtBeginningOfDiagram copies Data to the inner terminal when that terminal is wired.
 * CreateInnerTerminal must run first, because the other calls read Data.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.DataTypes;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.ExecutionFramework;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// LeftShiftRegister
    public class LeftShiftRegister : BorderNode
    {
        /// Constructor
        public LeftShiftRegister(Structure parent, int id, int historyDepth, bool isInitialized)
            : base(parent, id, "LeftShiftRegister", BorderNodeDirection.Input)
        {
            HistoryDepth = historyDepth;
            IsInitialized = isInitialized;
        }

        /// <summary>
        /// Set through AssociateRightShiftRegister, which also sets the back link on the right
        /// register.
        /// </summary>
        internal RightShiftRegister AssociatedRightShiftRegister
        {
            get;
            set;
        }

        /// Gets the history depth.
        /// The history depth.
        internal int HistoryDepth
        {
            get;
            private set;
        }

        /// Gets the data.
        /// The data.
        private IStackObject Data
        {
            get;
            set;
        }

        /// Gets a value indicating whether this instance is initialized.
        ///   true if this instance is initialized; otherwise, false.
        internal bool IsInitialized
        {
            get;
            private set;
        }

        /// Associates the right shift register.
        /// The right shift register.
        public void AssociateRightShiftRegister(RightShiftRegister rightShiftRegister)
        {
            // Throws if either side is already linked, so each pair is linked once and both links
            // are set together.
            if (AssociatedRightShiftRegister != null || rightShiftRegister.AssociatedLeftShiftRegister != null)
            {
                throw new InvalidOperationException("Should not associate a shift register multiple times");
            }
            AssociatedRightShiftRegister = rightShiftRegister;
            AssociatedRightShiftRegister.AssociatedLeftShiftRegister = this;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="diagram", Justification="TODO")]
        internal IStackObject GetDataStorage(IDataType type, Diagram diagram)
        {
            // Created on the first call; later calls return the same storage and ignore type.
            if (Data == null)
            {
                if (!IsInitialized)
                {
                    Data = new UnserializedDataContextField(FindParentOfType<VirtualInstrument>(), "shiftRegisterData", type);
                }
                else
                {
                    Data = new LocalStackObject(type);
                }
            }
            return Data;
        }

        internal IStackObject GetDataStorage()
        {
            // Throws if no storage exists yet, that is, before CreateInnerTerminal or the other
            // overload has run.
            Verifier.VerifyArgumentIsNotNull(Data, "Data");
            return Data;
        }

        internal override Terminal CreateInnerTerminal(IDataType type, Diagram diagram)
        {
            if (HistoryDepth == 1)
            {
                if (diagram.ShouldGenerateMethod)
                {
                    // A diagram that generates its own method receives the value through a
                    // parameter named after the outer terminal; otherwise the outer terminal
                    // itself serves as the storage.
                    this.AddStorageForDiagram(diagram, new Parameter(diagram, this.GetOuterTerminal().Name, null, type, true, !IsInitialized));
                }
                else
                {
                    this.AddStorageForDiagram(diagram, this.GetOuterTerminal());
                }
                this.GetDataStorage(type, diagram);

                // Named from the current terminal count, for example "terminal2" when two
                // terminals already exist.
                Terminal innerTerminal = new Terminal(this, "terminal" + Terminals.Count, null, type, TerminalDirection.Output);
                innerTerminal.OutputWire = new Wire(diagram, innerTerminal);
                return innerTerminal;
            }
            else
            {
                throw new NotImplementedException("Have not implemented shift registers with history");
            }
        }

        internal override void Initialize(Diagram diagram)
        {
            // Uninitialized registers skip the copy, so Data keeps whatever value the field
            // already holds.
            if (IsInitialized)
            {
                IStackObject storage = GetStorageForDiagram(diagram);
                storage.LoadOnStack(diagram.ILGenerator);
                Data.StoreFromStack(diagram.ILGenerator);
            }
        }


        internal override void CompileAtBeginningOfDiagram(Diagram diagram)
        {
            Terminal innerTerminal = GetInnerTerminal(diagram);
            // An unwired inner terminal emits nothing.
            if (innerTerminal.IsOutputWired)
            {
                Data.LoadOnStack(diagram.ILGenerator);
                innerTerminal.StoreFromStack(diagram.ILGenerator);
            }
        }
    }
}

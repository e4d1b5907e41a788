/*
 * Models the output side of a shift-register pair on a structure, coupled to one
 * LeftShiftRegister. The pair shares one outer terminal and the left register's data storage: at
 * the end of an inner diagram the inner value is written into that storage, and Finish copies it
 * back out. AssociateLeftShiftRegister must run before any terminal creation or compile step,
 * since they all dereference the association.
 */
using System;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    public class RightShiftRegister : BorderNode
    {
        internal LeftShiftRegister AssociatedLeftShiftRegister
        {
            get;
            set;
        }

        public RightShiftRegister(Structure parent, int id)
            : base(parent, id, "RightShiftRegister", BorderNodeDirection.Output)
        {
        }

        public void AssociateLeftShiftRegister(LeftShiftRegister leftShiftRegister)
        {
            // Linking is one-time and two-way; a second link on either side throws.
            if (AssociatedLeftShiftRegister != null || leftShiftRegister.AssociatedRightShiftRegister != null)
                throw new InvalidOperationException("Should not associate a shift register multiple times");

            AssociatedLeftShiftRegister = leftShiftRegister;
            AssociatedLeftShiftRegister.AssociatedRightShiftRegister = this;
        }

        internal override Terminal CreateInnerTerminal(IDataType type, Diagram diagram)
        {
            // A diagram that generates its own method shares the left register's storage for that
            // diagram; otherwise the outer terminal itself serves as storage.
            if (diagram.ShouldGenerateMethod)
            {
                AddStorageForDiagram(diagram, AssociatedLeftShiftRegister.GetStorageForDiagram(diagram));
            }
            else
            {
                AddStorageForDiagram(diagram, GetOuterTerminal());
            }

            return new Terminal(
                this,
                "terminal" + Terminals.Count,
                null,
                type,
                TerminalDirection.Input);
        }

        internal override Terminal CreateOuterTerminal(IDataType type)
        {
            // Returns the left register's outer terminal rather than a new one, first giving it an
            // output wire on the grandparent element if it has none.
            var associatedOuterTerminal = AssociatedLeftShiftRegister.GetOuterTerminal();
            if (associatedOuterTerminal.OutputWire == null)
                associatedOuterTerminal.OutputWire = new Wire(Parent.Parent, associatedOuterTerminal);

            return associatedOuterTerminal;
        }

        internal override void CompileAtEndOfDiagram(Diagram diagram)
        {
            GetInnerTerminal(diagram).LoadOnStack(diagram.ILGenerator);
            AssociatedLeftShiftRegister.GetDataStorage().StoreFromStack(diagram.ILGenerator);
        }

        internal override void Finish(Diagram diagram)
        {
            var left = GetOuterTerminal();
            // With no output wire on the shared outer terminal, there is nothing to copy.
            if (left.OutputWire == null)
                return;

            AssociatedLeftShiftRegister.GetDataStorage().LoadOnStack(diagram.ILGenerator);
            GetStorageForDiagram(diagram).StoreFromStack(diagram.ILGenerator);
        }
    }
}

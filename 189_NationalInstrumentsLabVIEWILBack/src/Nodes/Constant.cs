/*
 * Emits a fixed value onto a node's output wire. One constructor takes an explicit value; the
 * other asks Default for the type's default, which throws ArgumentException unless the type is
 * compiled. Compile asserts that a return terminal and its output wire exist. It then loads the
 * value as a constant of Type and stores it to the wire, but only when the output is wired.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.ExecutionFramework;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes
{
    /// Constant Node
    public class Constant : Node
    {
        /// Constructor
        public Constant(Element parent, int id, IDataType type)
            : base(parent, id, "Constant")
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");
            this.Type = type;
            // Throws for an uncompiled type, so construction fails instead of storing a missing
            // value.
            this.Value = Default(type);
        }

        /// Constructor
        public Constant(Element parent, int id, IDataType type, object value)
            : base(parent, id, "Constant")
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");
            this.Type = type;
            // The value is stored as given, with no check against type.
            this.Value = value;
        }

        #region Internal Properties

        /// Gets the IOType.
        internal IDataType Type 
        { 
            get; 
            private set; 
        }

        /// Gets the Value.
        internal object Value 
        { 
            get; 
            private set; 
        }

        #endregion

        #region Public Methods
        
        public static object Default(IDataType type)
        {
            Verifier.VerifyArgumentIsNotNull(type, "type");
            if (type.IsCompiled)
            {
                return type.CreateDefaultValue();
            }
            throw new ArgumentException("Unknown default for type " + type.FullName);
        }
        #endregion

        /// Compiles the node.
        /// The IL wrapper generator.
        internal override void Compile(ILGeneratorWrapper generator)
        {
            Verifier.VerifyArgumentIsNotNull(generator, "generator");
            ILGeneratorWrapper gen = generator;

            LogicException.Assert(this.ReturnTerminal != null);
            // The wire must exist even when nothing is wired, because these asserts run before the
            // IsOutputWired check.
            LogicException.Assert(this.ReturnTerminal.OutputWire != null);
            if (ReturnTerminal.IsOutputWired)
            {
                gen.LoadConstantOnTheStack(Value, Type);
                ReturnTerminal.OutputWire.StoreFromStack(gen);
            }

            this.Compiled = true;
        }
    }
}

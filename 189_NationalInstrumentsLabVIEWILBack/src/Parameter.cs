using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    /// <summary>
    /// A method argument used as a stack object. Position is its IL argument index.
    /// </summary>
    public class Parameter : Element, IStackObject
    {
        internal Parameter(Element parent, string name, IEnumerable<Attribute> attributes, IDataType parameterType, bool isPassByReference, bool isOutputOnly)
            : base(parent, name, attributes)
        {
            Verifier.VerifyArgumentIsNotNull(parent, "diagram");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");
            Verifier.VerifyArgumentIsNotNull(parameterType, "parameterType");

            ParameterType = parameterType;
            IsPassByReference = isPassByReference;
            IsOutputOnly = isOutputOnly;

            // NOTE: We used to disallow a parent of Glob here but there are cases such as generated UIs where
            // compile in empty method was only getting the declared params and no implementation. As we
            // are already allowing creation of parameters on the 'main' Glob then we will be permissive
            // for all Globs
            Glob glob = parent as Glob;
            // Position is the owner's NextParameterPosition minus one. The parent must be a Glob
            // or a Diagram, or the cast below throws InvalidCastException.
            if (glob != null)
            {
                Position = glob.NextParameterPosition - 1;
            }
            else
            {
                Position = ((Diagram)parent).NextParameterPosition - 1;
            }
        }

        internal bool IsPassByReference
        {
            get;
            private set;
        }

        internal bool IsOutputOnly
        {
            get;
            private set;
        }

        internal int Position
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the DataType of the parameter.
        /// </summary>
        internal IDataType ParameterType
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the ParameterDataItem associated with this parameter.
        /// </summary>
        internal ParameterDataItem DataItem
        {
            get;
            set;
        }

        /// <summary>
        /// Created on first use and reused, and only needed by by-reference stores.
        /// </summary>
        private LocalStackObject _intermediateStoreLocal;
        internal LocalStackObject IntermediateStoreLocal
        {
            get
            {
                if (_intermediateStoreLocal == null)
                {
                    _intermediateStoreLocal = new LocalStackObject(ParameterType);
                }
                return _intermediateStoreLocal;
            }
        }

        private void EmitLdarg(ILGeneratorWrapper generator)
        {
            // Positions 0 to 2 use the dedicated Ldarg_n opcodes. Positions up to 255 use Ldarg_S,
            // and larger ones use Ldarg.
            if (Position < 3)
            {
                OpCode[] opCodes = new OpCode[]
                {
                    OpCodes.Ldarg_0,
                    OpCodes.Ldarg_1,
                    OpCodes.Ldarg_2,
                    OpCodes.Ldarg_3
                };

                generator.Emit(opCodes[Position]);
            }
            else if (Position < 256)
            {
                generator.Emit(OpCodes.Ldarg_S, Position);
            }
            else
            {
                generator.Emit(OpCodes.Ldarg, Position);

            }
        }

        /// <summary>
        /// Emits instructions to load the paramater onto the stack.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void LoadOnStack(ILGeneratorWrapper generator)
        {
            EmitLdarg(generator);
            // A by-reference argument holds an address, so the value is read through it with an
            // indirect load of ParameterType.
            if (IsPassByReference)
            {
                generator.EmitLoadIndirect(ParameterType);
            }
        }

        public void LoadReferenceOnStack(ILGeneratorWrapper generator)
        {
            // A by-reference argument already is an address. A by-value one has the address of its
            // argument slot taken instead.
            if (IsPassByReference)
            {
                EmitLdarg(generator);
            }
            else
            {
                if (Position < 256)
                {
                    generator.Emit(OpCodes.Ldarga_S, Position);
                }
                else
                {
                    generator.Emit(OpCodes.Ldarga, Position);
                }
            }
        }

        /// <summary>
        /// Emits instructions to store the value on the top of the stack in this parameter.
        /// </summary>
        /// <param name="generator">The IL generator to emit on.</param>
        public void StoreFromStack(ILGeneratorWrapper generator)
        {
            // An indirect store needs the address beneath the value, but the value is already on
            // top. So it is parked in a local, the address is pushed, and the value is reloaded.
            if (IsPassByReference)
            {
                // Store the value from the top of the stack to the real local
                IntermediateStoreLocal.StoreFromStack(generator);

                // Now load up this parameters reference
                EmitLdarg(generator);

                // And then load the the other, real local onto the stack
                IntermediateStoreLocal.LoadOnStack(generator);

                // And store indirect
                generator.EmitStoreIndirect(ParameterType);
            }
            else
            {
                // A by-value store only overwrites the argument slot; the caller never sees it.
                if (Position < 256)
                {
                    generator.Emit(OpCodes.Starg_S, Position);
                }
                else
                {
                    generator.Emit(OpCodes.Starg, Position);
                }
            }
        }

        /// <summary>
        /// Returns the DataType of the value on the Stack.
        /// </summary>
        /// <returns>The DataType of the value on the Stack.</returns>
        public IDataType GetStackType()
        {
            return ParameterType;
        }
    }
}

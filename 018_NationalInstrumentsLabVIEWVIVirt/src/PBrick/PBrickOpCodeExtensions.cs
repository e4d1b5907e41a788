/*
 * Builds, once per process, a table that maps each PBrickOpCode value to the argument types
 * declared by its PBrickArgumentListDescription attribute, using reflection over the enum's
 * fields. GetArgTypes then looks the opcode up in that table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    public static class PBrickOpCodeExtensions
    {
        #region Static

        private static Dictionary<PBrickOpCode, ArgType[]> _opCodeArgDescriptions;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static PBrickOpCodeExtensions()
        {
            _opCodeArgDescriptions = new Dictionary<PBrickOpCode, ArgType[]>();

            List<PBrickOpCode> opCodes = new List<PBrickOpCode>();

            foreach (var item in typeof(PBrickOpCode).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                opCodes.Add((PBrickOpCode)Enum.Parse(typeof(PBrickOpCode), item.Name, false));
            }
            // Without binding flags this list also contains the enum's public instance field
            // value__, which the i + 1 below skips so that each field pairs with opCodes[i].
            FieldInfo[] fields = typeof(PBrickOpCode).GetFields();

            for (int i = 0; i < opCodes.Count; i++)
            {
                PBrickArgumentListDescription[] arg = (PBrickArgumentListDescription[])fields[i + 1].GetCustomAttributes(typeof(PBrickArgumentListDescription), false);
                // Opcodes without the attribute get no entry, so GetArgTypes throws
                // KeyNotFoundException for them.
                if (arg.GetLength(0) > 0)
                {
                    _opCodeArgDescriptions.Add(opCodes[i], arg[0].ArgTypes);
                }
            }
        }
        #endregion

        public static ArgType[] GetArgTypes(this PBrickOpCode opCode)
        {
            return _opCodeArgDescriptions[opCode];
        }
    }
}

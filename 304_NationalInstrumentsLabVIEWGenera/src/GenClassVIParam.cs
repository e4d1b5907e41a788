/*
 * Builds, through Reflection.Emit, a public sealed struct that holds the elements of a parameter
 * cluster as public fields, one field per nested parameter and in the same order. DoGeneration
 * gives each nested parameter the cluster's client and picks a field name for it. It then defines
 * the fields, each tagged with an Index attribute holding its position, and passes the same field
 * list and cluster to the input and output marshal generators. Naming depends on
 * BuildConfig.UseLV2011Compatibility. Without it, names are made variable-style, made unique and
 * written back to each parameter. With it, the .NET name or "Element" plus the position is used
 * directly.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Interop;
using NationalInstruments.LabVIEW.Generator.GenerateParameter;

namespace NationalInstruments.LabVIEW.Generator
{
    //Currently this class only generates the the simple Cluster that is the inputs to a 'VI'
    internal class GenClassVIParam : GenerateClass
    {
        /// <summary>
        /// The cluster whose nested types become the struct's fields; an empty cluster gives a
        /// struct with no fields.
        /// </summary>
        protected GenerateParameterCluster VIParam;
    
        /// <summary>
        /// The struct goes into the same module and namespace as the client type, and the cast
        /// requires that module to be a ModuleBuilder; SequentialLayout keeps the fields in
        /// declaration order.
        /// </summary>
        public GenClassVIParam(GenerateParameterCluster viParam, string className)
            : base((System.Reflection.Emit.ModuleBuilder)viParam.GenerateLVClient.ThisTypeInfo.Module,
            viParam.GenerateLVClient.ThisTypeInfo.Namespace, className,
            System.Reflection.TypeAttributes.Public | System.Reflection.TypeAttributes.SequentialLayout |
            System.Reflection.TypeAttributes.Sealed |
            System.Reflection.TypeAttributes.BeforeFieldInit, typeof(ValueType))
        {
            VIParam = viParam;
        }

        protected override void DoGeneration()
        {
            int numberOfFields = VIParam.nestedTypes.Count;
            GenField[] fields = new GenField[numberOfFields];
            GenerateParameterBase genType;

            Dictionary<string, int> fieldNames = new Dictionary<string, int>();
            for (int i = 0; i < numberOfFields; i++)
            {
                genType = VIParam.nestedTypes[i];
                genType.GenerateLVClient = VIParam.GenerateLVClient;
                if (!BuildConfig.UseLV2011Compatibility)
                {
                    string newName = "m_Element" + i.ToString();
                    if (!string.IsNullOrEmpty(genType.astType.DotNETName))
                    {
                        // GetVariableName lowers a leading letter and otherwise prefixes an
                        // underscore, so "Count" becomes "count" and "1st" becomes "_1st".
                        newName = NameValidator.GetVariableName(genType.astType.DotNETName);
                    }

                    int count = 0;
                    // A repeated name gets a number appended, so a second "x" becomes "x2"; the
                    // original name's count is advanced, so a third "x" comes out as "x3".
                    if (fieldNames.TryGetValue(newName, out count))
                    {
                        fieldNames[newName] = count + 1;
                        newName = newName + (count + 1).ToString();
                        // The suffixed name is registered too, so for names x, x, x2 the fields
                        // come out as x, x2 and x22.
                        fieldNames[newName] = 1;
                    }
                    else
                    {
                        fieldNames[newName] = 1;
                    }

                    VIParam.nestedTypes[i].astType.FieldName = newName;
                    // The chosen name is written back to the nested parameter before its .NET type
                    // is read for the field.
                    VIParam.nestedTypes[i].UpdateGenParam();

                    fields[i] = new GenField(newName,
                        genType.GetDotNetType(),
                        System.Reflection.FieldAttributes.Public);
                }
                else
                {
                    // In this mode the .NET name is used unchanged, with "Element" plus the
                    // position when it is empty.
                    fields[i] = new GenField(
                        string.IsNullOrEmpty(genType.astType.DotNETName)
                        ? "Element" + i.ToString() : genType.astType.DotNETName,
                        genType.GetDotNetType(),
                        System.Reflection.FieldAttributes.Public);
                }
            }
            GenFields(fields);

            GenInputClusterMarshalMethod(fields, VIParam);

            GenOutputClusterMarshalMethod(fields, VIParam);
        }

        /// <summary>
        /// The counter follows array order, so the field at position i gets Index(i); for example,
        /// the third field gets Index(2).
        /// </summary>
        internal void GenFields(GenField[] generateFields)
        {
            int refnumIndex = 0;
            foreach (GenField currentField in generateFields)
            {
                GenOneFieldWithIndexAttribute(ThisTypeInfo, currentField, refnumIndex++);
            }
        }

        internal void GenOneFieldWithIndexAttribute(System.Reflection.Emit.TypeBuilder typeBuilder, GenField generateField, int index)
        {
            // The field is defined on the builder and tagged through the Int32 constructor of
            // Index before being cached.
            var fieldBuilder = typeBuilder.DefineField(generateField.FieldName, generateField.FieldType, generateField.FieldAttributes);

            System.Reflection.Emit.CustomAttributeBuilder attrBuilder =
                new System.Reflection.Emit.CustomAttributeBuilder(typeof(Index).GetConstructor(new Type[] { typeof(Int32) }),
                new object[] {(index)});
            fieldBuilder.SetCustomAttribute(attrBuilder);

            Cache(fieldBuilder);
        }        
    }
}

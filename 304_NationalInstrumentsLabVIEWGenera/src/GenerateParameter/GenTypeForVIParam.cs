/*
 * Emits and caches the .NET types that stand for LabVIEW cluster and enum parameters, so that a
 * structure met more than once maps to one generated type. Each Generate overload first scans its
 * cache list for an entry whose AST equals the incoming one and returns that entry's type. On a
 * miss it picks a name through GetNextTypeName, builds the type, and appends the pair to the
 * cache. A class is built through GenClassVIParam; an enum is defined in the client type's dynamic
 * module. The cluster and enum caches are separate, but both take names from one shared list of
 * used names, and unnamed types are numbered by a counter kept per kind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.VIParser;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenTypeForVIParam
    {
        #region Construct
        public GenTypeForVIParam()
        {
            CreatedClassTypes = new List<KeyValuePair<GenerateParameterCluster, Type>>();
            CreatedEnumTypes = new List<KeyValuePair<GenerateParameterEnumeration, Type>>();
            CreatedTypeDefNames = new List<String>();

        }

        #endregion

        #region Public Interface

        public Type Generate(GenerateParameterCluster Parameter)
        {
            // On a hit, QueryCreatedType swaps Parameter for the cached cluster instance, so
            // SetType below updates that cached object and its nested clusters, not the object the
            // caller passed in.
            Type t = QueryCreatedType(ref Parameter, TYPE_INDEX);
            if (t != null)
            {
                SetType(Parameter, t);
                return t;
            }

            //If we didn't generate a parameter for this data type, create a new type.
            string name;
            // An unnamed cluster gets an empty name, which GetNextTypeName turns into a numbered
            // "LVCluster_" name; a named one is capitalized before cleaning, which enum names are
            // not.
            if(String.IsNullOrEmpty(Parameter.astType.TypeName))
            {
                name = "";
            }
            else
            {
              name = NamingHelper.CleanName(NameValidator.GetCapitalizedName(Parameter.astType.TypeName));
            }

            GenClassVIParam classVIParam = new GenClassVIParam(Parameter, GetNextTypeName(TYPE_INDEX, name));
            classVIParam.Generate();
            CreatedClassTypes.Add(new KeyValuePair<GenerateParameterCluster, Type>(Parameter, classVIParam.ThisTypeInfo));

            return classVIParam.ThisTypeInfo;
        }

        public Type Generate(GenerateParameterEnumeration Parameter)
        {
            // A cache hit returns at once; the swapped-in cached key is not used any further here.
            Type t = QueryCreatedType(ref Parameter, ENUM_INDEX);
            if (t != null)
            {
                return t;
            }

            Type underlyingType = null;
            Object[] values = null;
            String[] names =null;
            // The underlying type follows the exact AST node type, since GetType() equality does
            // not match subclasses: AstEL gives uint, AstEW ushort and AstEB byte. Choices get
            // consecutive values from 0, so an AstEB with choices {"Off","On","Auto"} becomes
            // Off=0, On=1, Auto=2.
            if (Parameter.astType.GetType() == typeof(AstEL))
            {
                AstEL enumAst = (AstEL)Parameter.astType;
                underlyingType = typeof(uint);
                names = enumAst.GetChoices();
                // A null choice list becomes empty, which yields an enum with no literals.
                if (names == null) { names = new String[0]; }
                values = new Object[names.Length];
                for (uint i = 0; i < names.Length; i++)
                {
                    // The loop counter is boxed in its own type (uint here), so each literal value
                    // has the enum's underlying type, as DefineLiteral requires.
                    values[i] = i;
                }
            }
            else if (Parameter.astType.GetType() == typeof(AstEW))
            {
                AstEW enumAst = (AstEW)Parameter.astType;
                underlyingType = typeof(ushort);
                names = enumAst.GetChoices();
                if (names == null) { names = new String[0]; }
                values = new Object[names.Length];
                for (ushort i = 0; i < names.Length; i++)
                {
                    values[i] = i;
                }
            }
            else if (Parameter.astType.GetType() == typeof(AstEB))
            {
                AstEB enumAst = (AstEB)Parameter.astType;
                underlyingType = typeof(byte);
                names = enumAst.GetChoices();
                if (names == null) { names = new String[0]; }
                values = new Object[names.Length];
                for (byte i = 0; i < names.Length; i++)
                {
                    values[i] = i;
                }
            }

            string name;
            if (String.IsNullOrEmpty(Parameter.astType.TypeName))
            {
                name = "";
            }
            else
            {
              name = NamingHelper.CleanName(Parameter.astType.TypeName);
            }

            // The enum is placed in the same module and namespace as the client's generated type;
            // the cast requires that module to be a ModuleBuilder.
            EnumBuilder eb = ((ModuleBuilder)
                Parameter.GenerateLVClient.ThisTypeInfo.Module).DefineEnum( 
                NativeMethods.GetFullClassName(Parameter.GenerateLVClient.ThisTypeInfo.Namespace,
                GetNextTypeName(ENUM_INDEX, name)), 
                TypeAttributes.Public,
                underlyingType);
            for(int i = 0; i < names.Length; i++)
            {
                eb.DefineLiteral(names[i], values[i]);
            }
            eb.CreateType();
            CreatedEnumTypes.Add(new KeyValuePair<GenerateParameterEnumeration,Type>(Parameter, eb));
            return eb;
        }

        /// <summary>
        /// Sets the cluster's type, then walks its nested clusters and gives each one the type of
        /// the generated class's field that has the same FieldName. This way a reused outer type
        /// also hands its member types down. Non-cluster members are left unchanged.
        /// </summary>
        protected void SetType(GenerateParameterCluster genParamCluster, Type type)
        {
            genParamCluster.DotNetType = type;

            foreach (GenerateParameterBase param in genParamCluster.nestedTypes)
            {
                if (param.GetType() == typeof(GenerateParameterCluster))
                {
                    SetType((GenerateParameterCluster)param, type.GetField(param.astType.FieldName).FieldType);
                }
            }
        }

        #endregion

        #region Private Interface
        /// <summary>
        /// The first cached entry whose AST Equals the query wins, and the ref argument is replaced
        /// with that entry's key.
        /// </summary>
        private Type QueryCreatedType(ref GenerateParameterCluster genParamCluster, int typeIndex)
        {
            foreach (KeyValuePair<GenerateParameterCluster, Type> kvPair in CreatedClassTypes)
            {
                if (kvPair.Key.astType.Equals(genParamCluster.astType))
                {
                    genParamCluster = kvPair.Key;
                    return kvPair.Value;
                }
            }
            return null;
        }

        private Type QueryCreatedType(ref GenerateParameterEnumeration genParamEnum, int typeIndex)
        {
            foreach (KeyValuePair<GenerateParameterEnumeration, Type> kvPair in CreatedEnumTypes)
            {
                if (kvPair.Key.astType.Equals(genParamEnum.astType))
                {
                    genParamEnum = kvPair.Key;
                    return kvPair.Value;
                }
            }
            return null;
        }


        /// <summary>
        /// An unnamed type gets the prefix plus the counter: the first unnamed enum is "LVEnum_1"
        /// and the counter moves to 2, and such names are not recorded. A named type keeps its name
        /// unless that name is already used, in which case the kind's current counter is appended.
        /// For example, a second "Point" cluster, with the cluster counter at 1, becomes "Point1".
        /// Named results are recorded for later clashes.
        /// </summary>
        protected string GetNextTypeName(int typeIndex, string typeName)
        {
            if (String.IsNullOrEmpty(typeName)) // If there was no type name, like in the case of CI32 
            {
                return NEW_TYPE_NAME_PREFIX[typeIndex] + (NewTypeNo[typeIndex]++);
            }

            // If the name was already used, append the next number for this kind of type
            foreach (string s in CreatedTypeDefNames)
            {
                if (typeName == s)
                {
                    typeName = typeName + (NewTypeNo[typeIndex]++).ToString();
                    break;
                }
            }

            CreatedTypeDefNames.Add(typeName);
            return typeName;
        }

        /// <summary>
        /// For each nested cluster or enum member, replaces its AST with the AST of a cached entry
        /// equal to it, so that members share the cached AST objects. If several entries match, the
        /// last one's AST is kept. The list is changed in place and then returned.
        /// </summary>
        internal List<GenerateParameterBase> UpdateNestedTypes(GenerateParameterCluster generateParameterCluster)
        {
            GenerateParameterCluster genParamCluster = generateParameterCluster;
            foreach (GenerateParameterBase genParam in genParamCluster.nestedTypes)
            {
                if (genParam is GenerateParameterCluster)
                {
                    foreach (KeyValuePair<GenerateParameterCluster, Type> kvPair in CreatedClassTypes)
                    {
                        if (kvPair.Key.astType.Equals(genParam.astType))
                        {
                            genParam.astType = kvPair.Key.astType;
                        }
                    }
                }
                else if (genParam is GenerateParameterEnumeration)
                {
                    foreach (KeyValuePair<GenerateParameterEnumeration, Type> kvPair in CreatedEnumTypes)
                    {
                        if (kvPair.Key.astType.Equals(genParam.astType))
                        {
                            genParam.astType = kvPair.Key.astType;
                        }
                    }
                }
            }
            return genParamCluster.nestedTypes;
        }

        List<KeyValuePair<GenerateParameterCluster, Type>> CreatedClassTypes = new List<KeyValuePair<GenerateParameterCluster, Type>>();
        List<KeyValuePair<GenerateParameterEnumeration, Type>> CreatedEnumTypes = new List<KeyValuePair<GenerateParameterEnumeration, Type>>();
        List<String> CreatedTypeDefNames;
        /// <summary>
        /// Next number per kind, indexed by TYPE_INDEX for clusters and ENUM_INDEX for enums; both
        /// start at 1 and only grow.
        /// </summary>
        protected int[] NewTypeNo = { 1, 1 };
        protected static string[] NEW_TYPE_NAME_PREFIX = { "LVCluster_", "LVEnum_" };
        protected const int TYPE_INDEX = 0;
        protected const int ENUM_INDEX = 1;
        #endregion
    }
}

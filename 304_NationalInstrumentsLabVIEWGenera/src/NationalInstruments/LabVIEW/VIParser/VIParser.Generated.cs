using System;
using System.Collections.Generic;
using System.Xml;
using NationalInstruments.LabVIEW.Generator;

namespace NationalInstruments.LabVIEW.VIParser
{
   
    #region VIParserClass
    /// <summary>
    /// VIParser is a simple callback class that the viParserCore.dll will callback
    /// for each vi or LabVIEW Class analyzed.
    /// </summary>
    public sealed class VIParser
    {
        /// <summary>
        /// One entry per exported routine, in the order the callback delivers them; each entry's
        /// index comes from ExportVIIndex.
        /// </summary>
        internal List<VIParameterInformation> ExportViInfoList;
        internal List<LVClassInfo> ExportLVClassInfoList;

        /// <summary>
        /// Shared counter for both plain routines and class member routines, so every entry gets a
        /// distinct, increasing index across the two callbacks.
        /// </summary>
        private Int32 ExportVIIndex = 0;
        private const String DOTNET_REFKIND = ".NET Refnum";
        private const String LVOBJECT_REFKIND = "LV Object";

        /// <summary>
        /// Holds the per-routine set of names used so far; it is cleared before each routine's
        /// parameters are named.
        /// </summary>
        NamingHelper AssemblyNameHelper;

        internal VIParser()
        {
            ExportViInfoList = new List<VIParameterInformation>();
            ExportLVClassInfoList = new List<LVClassInfo>();

            AssemblyNameHelper = new NamingHelper();
        }

        /// <summary>
        /// This is the main entry method to VIParser.  The viParserCore will call into the 
        /// a method in this class.  This method will store all vi info to each of the 
        /// export vi class information.  each vi will have an information class that contains 
        /// a list of parameter information.  This list will contain all the control type information.
        /// Note, the length of all the arrays passed in should all be the same and represent the number of controls
        /// in the export vi.
        /// The ExportParameterDirection enum contains an enum value for each type of control in a viPath.
        /// The direction is voted by the viParser based on the control information.  The classic control,
        /// control is determined as an output.  All other control types and Terminal have higher
        /// priority.  The priority list follows the order of the enumn value.  If a control is both 
        /// an Input and an Output, the direction will be Input or Output
        /// </summary>
        /// <param name="libraryName">This is the library name</param>
        /// <param name="viName">This is the name of the export vi</param>
        /// <param name="methodName">This is the name to use in generating the exported method name</param>
        /// <param name="parameterName">The parameter name should match control/Terminal name.</param>
        /// <param name="direction">The direction of the parameter</param>
        /// <param name="inputIndex">The index of this parameter in the input array ON THE INPUT.CONTROL, -1 otherwise</param>
        /// <param name="outputIndex">The index of this parameter in the output array ON THE INPUT.CONTROL or OUTPUT.CONTROL, -1 otherwise</param>
        /// <param name="dataTypes">The datatypes</param>
        public void SetVIInformation(String libraryName, 
                                     String viName,
                                     String methodName,
                                     String[] parameterName, 
                                     ExportParameterDirection[] direction,
                                     Int32[] inputIndex,
                                     Int32[] outputIndex,
                                     String[] dataTypes,
                                     String documentation)
        {
            // One document is reused for every parameter; each LoadXml call replaces the previous
            // contents.
            XmlDocument xmld = new XmlDocument();
            Boolean IsProtectd = false;

            // The post-increment gives this routine the current index and moves the counter on for
            // the next call.
            VIParameterInformation Info = new VIParameterInformation(libraryName, viName, methodName, dataTypes.Length, ExportVIIndex++, IsProtectd, documentation);

            // Names only have to be unique within one routine, so the name set starts empty for
            // each routine.
            AssemblyNameHelper.ClearNames();
            // All parallel arrays are indexed by the length of dataTypes, so each of them must be
            // at least that long or this throws IndexOutOfRangeException.
            for (int index = 0; index < dataTypes.Length; index++)
            {
                // A null or empty type description becomes a void parameter with no direction or
                // index information attached.
                if (!String.IsNullOrEmpty(dataTypes[index]))
                {
                    xmld.LoadXml(dataTypes[index]);
                    
                    // The unique name is reserved before parsing, so a later parameter with the
                    // same cleaned name gets a numeric suffix, e.g. "x" then "x2".
                    Ast viParamAst = ParseXml(xmld, AssemblyNameHelper.GenerateUniqueControlName(parameterName[index]));
                    Info.Parameter[index] = viParamAst.GenerateParameter();

                    // for assembly documentation
                    Info.Parameter[index].astType = viParamAst;
                    Info.Parameter[index].index = index;
                    // Direction and both indexes are stored as given; -1 means the parameter is
                    // not in that array.
                    Info.Parameter[index].viParam = new VIPParamInfo(direction[index], inputIndex[index], outputIndex[index], viParamAst);
                }
                else
                {
                    // The raw parameter name is passed as is, while the unique name still goes
                    // through cleaning and numbering.
                    Ast voidAst = new AstVoid(parameterName[index], AssemblyNameHelper.GenerateUniqueControlName(parameterName[index]));
                    Info.Parameter[index] = voidAst.GenerateParameter();
                }
            }
            ExportViInfoList.Add(Info);

        }

        /// <summary>
        /// This is the main entry method to VIParser for querying LabVIEW Class name information.  The viParserCore will call into the
        /// a method in this class.  This method will store all vi info to each of the
        /// export vi class information.  each vi will have an information class that contains
        /// a list of parameter information.  This list will contain all the control type information.
        /// Note, the length of all the arrays passed in should all be the same and represent the number of controls
        /// in the export vi.
        /// The ExportParameterDirection enum contains an enum value for each type of control in a LabVIEW Class.
        /// The direction is voted by the viParser based on the control information.  The classic control,
        /// control is determined as an output.  All other control types and Terminal have higher
        /// priority.  The priority list follows the order of the enumn value.  If a control is both
        /// an Input and an Output, the direction will be Input or Output
        /// </summary>
        /// <param name="lvClassName">This is the name of the LabVIEW Class</param>
        /// <param name="parentQualifiedName">This is the parent LabVIEW Class</param>
        /// <param name="methodName">This is the name of the method inside the LabVIEW Class</param>
        /// <param name="parameterNumber">This is the number of parameters in the method inside the LabVIEW Class</param>
        /// <param name="parameterName">The parameter name should match control/Terminal name.</param>
        /// <param name="direction">The direction of the parameter</param>
        /// <param name="inputIndex">The index of this parameter in the input array ON THE INPUT.CONTROL, -1 otherwise</param>
        /// <param name="outputIndex">The index of this parameter in the Output array ON THE INPUT.CONTROL or OUTPUT.CONTROL, -1 otherwise</param>
        /// <param name="dataTypes">The datatypes</param>
        /// <param name="IsProtected">Determines whether the method is protected or not</param>
        public void SetLVClassInformation(String lvClassName,
                                          String parentQualifiedName,
                                          String[] viName,
                                          String[] methodName,
                                          int[] parameterNumber, 
                                          String[,] parameterName,
                                          ExportParameterDirection[,] direction,
                                          Int32[,] inputIndex,
                                          Int32[,] outputIndex,
                                          String[,] dataTypes,
                                          Boolean[] IsProtected,
                                          String[] documentation)
        {
            XmlDocument xmld = new XmlDocument();
            LVClassInfo LVClassInformation = new LVClassInfo(lvClassName, viName.Length, parentQualifiedName);

            // Every per-method array, and the first dimension of every two-dimensional array, must
            // have at least viName.Length entries.
            for (int vi = 0; vi < viName.Length; vi++)
            {
                //In LV 2011 all methods are protected. This mean the composite .net class all methods are hiden in VIPN
                //VIPN need to be updated. date defect #315673
                if (BuildConfig.UseLV2011Compatibility)
                {
                    // Under the compatibility setting this overwrites the caller's array, so the
                    // caller sees every entry set to false after the call.
                    IsProtected[vi] = false;
                }

                // Class member routines have no library name, so an empty string is passed.
                VIParameterInformation ViParam = new VIParameterInformation("", viName[vi], methodName[vi], parameterNumber[vi], ExportVIIndex++, IsProtected[vi], documentation[vi]);

                AssemblyNameHelper.ClearNames();
                // parameterNumber[vi] sets how many columns of the two-dimensional arrays are read
                // for this method; columns past it are ignored.
                for (int parmIndex = 0; parmIndex < parameterNumber[vi]; parmIndex++)
                {
                    // Unlike SetVIInformation, a null slot here stays null in Parameter, while an
                    // empty string becomes a void parameter.
                    if (dataTypes[vi, parmIndex] == String.Empty)
                    {
                        Ast voidAst = new AstVoid(parameterName[vi, parmIndex], AssemblyNameHelper.GenerateUniqueControlName(parameterName[vi, parmIndex]));
                        ViParam.Parameter[parmIndex] = voidAst.GenerateParameter();
                    }
                    else if (dataTypes[vi, parmIndex] != null)
                    {
                        xmld.LoadXml(dataTypes[vi, parmIndex]);
                        Ast viParamAst = ParseXml(xmld, AssemblyNameHelper.GenerateUniqueControlName(parameterName[vi, parmIndex]));
                        ViParam.Parameter[parmIndex] = viParamAst.GenerateParameter();

                        // for assembly documentation
                        ViParam.Parameter[parmIndex].astType = viParamAst;
                        ViParam.Parameter[parmIndex].index = parmIndex;
                        ViParam.Parameter[parmIndex].viParam = new VIPParamInfo(direction[vi, parmIndex], inputIndex[vi, parmIndex], outputIndex[vi, parmIndex], viParamAst);
                    }
                }

                LVClassInformation.ExportMemberVIInfoList[vi] = ViParam;
            }
            ExportLVClassInfoList.Add(LVClassInformation);
        }

        /// <summary>
        /// Used for element types whose name comes from their own XML rather than from a control;
        /// an empty Name becomes "element".
        /// </summary>
        private Ast ParseXml(XmlDocument xmld)
        {
            // Throws NullReferenceException if the description has no Name element.
            String anonControlName = xmld.DocumentElement.GetElementsByTagName("Name").Item(0).InnerText;

            if (anonControlName == String.Empty)
            {
                anonControlName = "element";
            }

            return ParseXml(xmld, anonControlName);
        }

        /// <summary>
        /// Maps the root element's name to a type node; names not listed fall through to the
        /// waveform check or to AstUnknown.
        /// </summary>
        private Ast ParseXml(XmlDocument xmld, String parameterName)
        {
            String rawName = parameterName;
            // Only the root element name picks the type; the child elements are read by the
            // specific parse routines.
            String type = xmld.DocumentElement.LocalName;

            // The cleaned name is used as the code name, and rawName keeps the original text for
            // display.
            String ctlName = NamingHelper.CleanName(rawName);

            switch (type)
            {
                case "DBL":
                    return new AstDouble(rawName, ctlName);

                case "SGL":
                    return new AstSingle(rawName, ctlName);

                case "CXT":
                    return new AstComplexExtended(rawName, ctlName);

                case "CDB":
                    return new AstComplexDouble(rawName, ctlName);

                case "CSG":
                    return new AstComplexSingle(rawName, ctlName);

                case "I64":
                    return new AstI64(rawName, ctlName);

                case "I32":
                    return new AstI32(rawName, ctlName);

                case "I16":
                    return new AstI16(rawName, ctlName);

                case "I8":
                    return new AstI8(rawName, ctlName);

                case "U64":
                    return new AstU64(rawName, ctlName);

                case "U32":
                    return new AstU32(rawName, ctlName);

                case "U16":
                    return new AstU16(rawName, ctlName);

                case "U8":
                    return new AstU8(rawName, ctlName);

                case "Boolean":
                    return new AstBoolean(rawName, ctlName);

                case "String":
                    return new AstString(rawName, ctlName);
       
                case "Path":
                    return new AstPath(rawName, ctlName);

                case "DAQChannel":
                    return new AstDaqChannel(rawName, ctlName);

                case "Timestamp":
                    return new AstTimestamp(rawName, ctlName);

                case "EW":
                    return ParseChoice(xmld, rawName, ctlName, ChoiceType.EW);

                case "EL":
                    return ParseChoice(xmld, rawName, ctlName, ChoiceType.EL);

                case "EB":
                    return ParseChoice(xmld, rawName, ctlName, ChoiceType.EB);

                case "Cluster":
                    return ParseCluster(xmld, rawName, ctlName);

                case "Array":
                    return ParseArray(xmld, rawName, ctlName);

                case "Refnum":
                    return ParseReferenceNumber(xmld, rawName, ctlName);                

                case "LvVariant":
                    return new AstLVVariant(rawName, ctlName);

                case "Object":
                    return ParseLVClass(xmld, rawName, ctlName);

                case "Void":
                    return new AstVoid(rawName, ctlName);

                case "DigitalData":
                    return new AstDigitalData(rawName, ctlName);

                case "DigitalWaveform":
                    return new AstDigWaveform(rawName, ctlName);

                case "DBLWaveform":
                    return new AstDoubleWaveform(rawName, ctlName);

                case "SGLWaveform":
                    return new AstSingleWaveform(rawName, ctlName);

                case "EXTWaveform":
                    return new AstExtendedWaveform(rawName, ctlName);

                case "CXTWaveform":
                    return new AstComplexExtendedWaveform(rawName, ctlName);

                case "CDBWaveform":
                    return new AstComplexDoubleWaveform(rawName, ctlName);

                case "CSGWaveform":
                    return new AstComplexSingleWaveform(rawName, ctlName);

                case "I64Waveform":
                    return new AstI64Waveform(rawName, ctlName);

                case "I32Waveform":
                    return new AstI32Waveform(rawName, ctlName);

                case "I16Waveform":
                    return new AstI16Waveform(rawName, ctlName);

                case "I8Waveform":
                    return new AstI8Waveform(rawName, ctlName);

                case "U64Waveform":
                    return new AstU64Waveform(rawName, ctlName);

                case "U32Waveform":
                    return new AstU32Waveform(rawName, ctlName);

                case "U16Waveform":
                    return new AstU16Waveform(rawName, ctlName);

                case "U8Waveform":
                    return new AstU8Waveform(rawName, ctlName);

                // Waveform names not listed above are parsed through their second child element,
                // taken as a cluster.
                default:
                    if (type.Contains("Waveform"))
                        return ParseWaveform(xmld, rawName, ctlName);
                    return new AstUnknown(rawName, ctlName);
            }
        }

        private Ast ParseWaveform(XmlDocument xmld, String rawName, String name)
        {
            XmlDocument xmld2 = new XmlDocument();
            // Index 1 is taken as the cluster that describes the waveform; a root element with
            // fewer than two children throws here.
            xmld2.LoadXml(xmld.DocumentElement.ChildNodes[1].OuterXml);
            return ParseCluster(xmld2, rawName, name);
        }

        /// <summary>
        /// NumElts sets the array size; more element children than NumElts throw
        /// IndexOutOfRangeException, and fewer leave null slots.
        /// </summary>
        private Ast ParseCluster(XmlDocument xmld, String rawName, String name)
        {
            XmlNodeList numElts = xmld.DocumentElement.GetElementsByTagName("NumElts");
            String typeDef = "";
            foreach (XmlNode child in xmld.DocumentElement) if (child.LocalName == "TypeDef") { typeDef = child.InnerText; break; }
            String typeDefPath = "";
            foreach (XmlNode child in xmld.DocumentElement) if (child.LocalName == "TypeDefPath") { typeDefPath = child.InnerText; break; }

            int tN = Int32.Parse(numElts.Item(0).InnerText);
            Ast[] types = new Ast[tN];
            int i = 0;

            // Only direct children are walked, while GetElementsByTagName above searches all
            // descendants, so a nested NumElts can be picked up here.
            foreach (XmlNode baseTypeNode in xmld.DocumentElement)
            {
                if (baseTypeNode.LocalName != "NumElts" && baseTypeNode.LocalName != "Name" &&
                    baseTypeNode.LocalName != "TypeDef" && baseTypeNode.LocalName != "TypeDefPath")
                {
                    XmlDocument xmlccD = new XmlDocument();
                    xmlccD.LoadXml(baseTypeNode.OuterXml);

                    String anonControlName = xmlccD.DocumentElement.GetElementsByTagName("Name").Item(0).InnerText;
                    if (anonControlName == String.Empty)
                    {
                        // Unnamed elements are numbered from one by position, e.g. the third
                        // element becomes "element3".
                        anonControlName = "element" + (i + 1);
                    }

                    types[i] = ParseXml(xmlccD, anonControlName);
                    i++;
                }
            }

            AstCluster cluster = new AstCluster(rawName, name, types);
            if (BuildConfig.UseLV2011Compatibility)
            {
                cluster.TypeName = typeDef;
                cluster.TypePath = typeDefPath;
            }
            else
            {
                // Without the compatibility setting, the generated .NET name is used as the type
                // name and the TypeDef values are dropped.
                cluster.TypeName = cluster.DotNETName;
            }

            // A cluster of Boolean, I32 and String, in that order, is treated as an error cluster
            // whatever its element names.
            if ((tN == 3)
                && (typeof(AstBoolean).IsInstanceOfType(cluster.GetElements()[0]))
                && (typeof(AstI32).IsInstanceOfType(cluster.GetElements()[1]))
                && (typeof(AstString).IsInstanceOfType(cluster.GetElements()[2]))
                )
                return new AstErrorCluster(rawName, name);

            return cluster;
        }

        /// <summary>
        /// Returns an array for the first child that is neither Dimsize nor Name, and null if there
        /// is no such child.
        /// </summary>
        private AstArray ParseArray(XmlDocument xmld, String rawName, String name)
        {
            int numDims = 0;
            // The first pass counts Dimsize children only to size the dims array.
            foreach (XmlNode s in xmld.DocumentElement)
            {
                if (s.LocalName == "Dimsize")
                {
                    numDims++;
                }
            }

            int[] dims = new int[numDims];
            int index = 0;
            Ast ct = null;

            foreach (XmlNode baseTypeNode in xmld.DocumentElement)
            {
                if (baseTypeNode.LocalName == "Dimsize")
                {
                    // Only Dimsize children that come before the element type are recorded; the
                    // method returns as soon as it reaches the element type.
                    dims[index++] = Convert.ToInt32(baseTypeNode.InnerText);
                }

                if (baseTypeNode.LocalName != "Dimsize" && baseTypeNode.LocalName != "Name")
                {
                    XmlDocument nxmlD = new XmlDocument();
                    nxmlD.LoadXml(baseTypeNode.OuterXml);

                    // The element type is named from its own Name tag, or "element" if that is
                    // empty.
                    ct = ParseXml(nxmlD);

                    return new AstArray(rawName, name, dims, ct);
                }
            }
            return null;

        }

        private enum ChoiceType { EW, EL, EB }

        private static Ast ParseChoice(XmlDocument xmld, String rawName, String name, ChoiceType ct)
        {
            // Empty choice labels become "_EmptyText0", "_EmptyText1" and so on, numbered in the
            // order they occur.
            String emptyText = "_EmptyText";

            XmlNodeList choices = xmld.DocumentElement.GetElementsByTagName("Choice");
            String typeDef = "";
            if (xmld.DocumentElement.GetElementsByTagName("TypeDef").Count != 0) typeDef = xmld.DocumentElement.GetElementsByTagName("TypeDef").Item(0).InnerText;
            String typeDefPath = "";
            if (xmld.DocumentElement.GetElementsByTagName("TypeDefPath").Count != 0) typeDefPath = xmld.DocumentElement.GetElementsByTagName("TypeDefPath").Item(0).InnerText;
            
            String[] choiceStrings = new String[choices.Count];
            int i = 0;
            int e = 0;

            foreach (XmlNode choiceNode in choices)
            {
                // One choice with empty text gives an enum with no values.
                if (choices.Count == 1 && choiceNode.InnerText == "")
                {
                    choiceStrings = new String[0];
                }
                else
                {
                    if (choiceNode.InnerText == "")
                    {
                        choiceStrings[i] = emptyText + e;
                        e++;
                    }
                    else
                    {
                        // Labels are cleaned but not made unique, so two labels that clean to the
                        // same text give duplicate names.
                        choiceStrings[i] = NamingHelper.CleanName(choiceNode.InnerText);
                    }
                    i++;
                }
            }

            Ast ast = null;
            if (ct == ChoiceType.EW) { ast = new AstEW(rawName, name, choiceStrings); }
            if (ct == ChoiceType.EL) { ast = new AstEL(rawName, name, choiceStrings); }
            if (ct == ChoiceType.EB) { ast = new AstEB(rawName, name, choiceStrings); }

            if (BuildConfig.UseLV2011Compatibility && ast != null)
            {
                ast.TypeName = typeDef;
                ast.TypePath = typeDefPath;
            }
            else
            {
                ast.TypeName = ast.DotNETName;
            }

            return ast;
        }

        /// <summary>
        /// If there are several Class children the last one wins; if there are none the name is
        /// empty.
        /// </summary>
        private static Ast ParseLVClass(XmlDocument xmld, String rawName, String name)
        {           
            // Search for "Class"
            String qualifiedName = "";
            foreach (XmlNode pdNode in xmld.DocumentElement)
            {
                if (pdNode.LocalName == "Class")
                {
                    qualifiedName = pdNode.InnerText;
                }
            }

            return new AstLVClass(rawName, name, qualifiedName);
        }

        // Parse .NET Refnum Control
        private static AstReferenceNumber ParseDotNetReferenceNumber(XmlDocument xmld, String rawName, String ctlName)
        {
            if (BuildConfig.UseLV2011Compatibility)
            {
                return new AstGenericReferenceNumber(rawName, ctlName, DOTNET_REFKIND, String.Empty);
            }
            else
            {
                XmlNodeList defNodes = xmld.DocumentElement.GetElementsByTagName("DotNetType");
                if (defNodes.Count > 0 && defNodes[0].ChildNodes.Count > 0)
                {
                    // Everything before the first comma is the type name and the trimmed rest is
                    // the assembly name, e.g. "A.B, Lib, Version=1" gives "A.B" and "Lib,
                    // Version=1".
                    String dtName = defNodes[0].ChildNodes[0].InnerText; // Format of "<TypeName>, <AssemblyName>
                    String refnumTypeName = dtName.Substring(0, dtName.IndexOf(','));
                    String assemblyName = dtName.Substring(refnumTypeName.Length + 1).Trim();
                    defNodes = xmld.DocumentElement.GetElementsByTagName("AssemblyPath");
                    String assemblyPath = defNodes[0].InnerText;

                    return new AstDotNetReferenceNumber(rawName, ctlName, assemblyName, refnumTypeName, assemblyPath, DOTNET_REFKIND);
                }
            }
            // Reached when the DotNetType element is missing or has no children.
            return new AstSpecificReferenceNumber(rawName, ctlName, DOTNET_REFKIND, String.Empty, String.Empty);
        }

        // Parse LV Object Refnum Control
        private static AstReferenceNumber ParseLVObjectReferenceNumber(XmlDocument xmld, String rawName, String ctlName)
        {
            // The class id is optional and defaults to empty; RefType is required, or an exception
            // is thrown.
            XmlNodeList defNodes = xmld.DocumentElement.GetElementsByTagName("RefClsIdStr");
            String lvObjectId = defNodes.Count > 0 ? defNodes[0].InnerText : String.Empty;
            defNodes = xmld.DocumentElement.GetElementsByTagName("RefType");
            if (defNodes.Count > 0)
            {
                String refnumType = defNodes[0].InnerText;
                if (!BuildConfig.UseLV2011Compatibility)
                {
                    return new AstSpecificReferenceNumber(rawName, ctlName, LVOBJECT_REFKIND, refnumType, lvObjectId);
                }
                else
                {
                    switch (refnumType)
                    {
                        case "Application":
                            return new AstApplicationReferenceNumber(rawName, ctlName, LVOBJECT_REFKIND, refnumType);

                        case "VI":
                            return new AstVirtualInstrumentReferenceNumber(rawName, ctlName, LVOBJECT_REFKIND, refnumType);

                        default:
                            // Other reference types return null; the caller then builds a generic
                            // reference for them.
                            return null;
                    }
                }
            }

            throw new Exception("Unidentified LV Object type");
        }

        private static AstReferenceNumber ParseReferenceNumber(XmlDocument xmld, String rawName, String ctlName)
        {
            AstReferenceNumber retVal = null;
            // RefKind must exist, or indexing the empty node list throws.
            String refKind = xmld.DocumentElement.GetElementsByTagName("RefKind")[0].InnerText;  // .NET Refnum, LV Object, etc.
            if (refKind.Equals(DOTNET_REFKIND))
            {
                retVal = ParseDotNetReferenceNumber(xmld, rawName, ctlName);
            }
            else if (refKind.Equals(LVOBJECT_REFKIND))
            {
                retVal = ParseLVObjectReferenceNumber(xmld, rawName, ctlName);
            }

            // Kinds other than the two handled above, and failed parses, end up here.
            if (retVal == null)
            {
                // Unable to parse further
                if (BuildConfig.UseLV2011Compatibility)
                {
                    retVal = new AstGenericReferenceNumber(rawName, ctlName, refKind, String.Empty);
                }
                else
                {
                    retVal = new AstSpecificReferenceNumber(rawName, ctlName, refKind, String.Empty, String.Empty);
                }
            }

            return retVal;
        }
    }

    #endregion
 
}

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator
{
    internal sealed class GenAllLVClasses
    {
        GenLVClientClass GenerateLVClient;
        Dictionary<string, GenLVClassClass> LVClasses; //This is quick way to retrieve LvClass Object using Qualified name without looping whole list

        ClassHierarchy classHierarchy;

        public GenAllLVClasses(GenLVClientClass genLVClient)
        {
            GenerateLVClient = genLVClient;
            LVClasses = new Dictionary<string, GenLVClassClass>();
            classHierarchy = genLVClient.Hierarchy;
        }

        internal List<GenLVClassClass> GenerateTypes(List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> classInfoList)
        {
            List<GenLVClassClass> allGenLVClasses = new List<GenLVClassClass>();
            // Root classes are generated first, so their types are registered before any child
            // looks up its parent.
            GenCreateClass(classInfoList, ref allGenLVClasses, true);
            GenCreateClass(classInfoList, ref allGenLVClasses, false);

            return allGenLVClasses;
        }

        internal void GenCreateClass(List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> classInfoList, ref List<GenLVClassClass> allGenLVClasses, bool generateRootClass)
        {
            foreach (NationalInstruments.LabVIEW.VIParser.LVClassInfo LvClass in classInfoList)
            {
                // Only one kind of class is processed per pass, either root classes or classes
                // with a parent.
                if (string.IsNullOrEmpty(LvClass.ParentQualifiedName) == generateRootClass)
                {
                    Type parentClassType = GetParentClassType(LvClass);
                    GenLVClassClass genClassInfo = DefineTypes(LvClass, parentClassType);
                    if (genClassInfo != null)
                    {
                        allGenLVClasses.Add(genClassInfo);
                    }
                }
            }
        }

        internal GenLVClassClass DefineTypes(NationalInstruments.LabVIEW.VIParser.LVClassInfo lvclassinfo, Type parentClassType)
        {
            // Each dotted part except the last becomes an enclosing type, and the last part
            // becomes the class itself, nested inside the others.
            string[] parts = lvclassinfo.DotNetLVClassName.Split('.');

            string ancestorsString = "";
            GenLVClassClass genLVClass = null;
            //Looping through all the name to define all ancestors Type if not defined
            for (int i = 0; i < parts.Length; i++)
            {
                // Enclosing types defined for an earlier class are reused; if the full name is
                // already registered, the method returns null and no class is created.
                if (!classHierarchy.isLibraryPresent(ancestorsString + parts[i]))
                {
                    if (ancestorsString == "")
                    {
                        //This is root

                        //Define type for each namespace without Create Method.
                        //Create method defined after all .NET LVClass type is defined
                        TypeBuilder tb;
                        if (parts.Length == 1)
                        {
                            tb = GenerateLVClient.ModuleBuilder.DefineType(GenerateLVClient.ThisTypeInfo.Namespace + "." + parts[i], System.Reflection.TypeAttributes.Public | System.Reflection.TypeAttributes.BeforeFieldInit, parentClassType);
                            genLVClass = CreateGenLVClass(lvclassinfo, tb);
                        }
                        else
                        {
                            tb = GenerateLVClient.ModuleBuilder.DefineType(GenerateLVClient.ThisTypeInfo.Namespace + "." + parts[i], System.Reflection.TypeAttributes.Public);
                        }

                        classHierarchy.addLibrary(ancestorsString + parts[i], tb);
                    }
                    else
                    {
                        //This is nested class type
                        //Need to go up one level to get parent namespace
                        TypeBuilder tb2 = classHierarchy.getLibraryType(ancestorsString.Remove(ancestorsString.Length - 1));
                        TypeBuilder tb;
                        if (i == parts.Length - 1)
                        {
                            tb = tb2.DefineNestedType(parts[i], TypeAttributes.NestedPublic | TypeAttributes.BeforeFieldInit, parentClassType);
                            genLVClass = CreateGenLVClass(lvclassinfo, tb);
                        }
                        else
                        {
                            tb = tb2.DefineNestedType(parts[i], TypeAttributes.NestedPublic);
                        }
                        classHierarchy.addLibrary(ancestorsString + parts[i], tb);
                    }
                }
                //Add current namespace to parent name space
                ancestorsString = ancestorsString + parts[i] + ".";
            } //endLoop

            return genLVClass;
        }

        internal Type GetParentClassType(NationalInstruments.LabVIEW.VIParser.LVClassInfo lvclassinfo)
        {
            string parentQualifedName = null;
            //If this is not root, get parent type name to use as parent type in .net.
            if (!string.IsNullOrEmpty(lvclassinfo.ParentQualifiedName))
            {
                //Only get top level name.
                int i = lvclassinfo.ParentQualifiedName.LastIndexOf('\\');
                // Only the text after the last '\\' is used, matching the keys that
                // CreateGenLVClass stores.
                parentQualifedName = lvclassinfo.ParentQualifiedName.Substring(i+1);
            }
            if (parentQualifedName == null)
            {
                return typeof(NationalInstruments.LabVIEW.Interop.LVClassRoot);
            }
            else
            {
                // Throws KeyNotFoundException unless the parent was generated earlier, which is
                // why classes are sorted and root classes come first.
                return LVClasses[parentQualifedName].ThisTypeInfo;
            }
        }

        internal GenLVClassClass CreateGenLVClass(NationalInstruments.LabVIEW.VIParser.LVClassInfo lvClassInfo, TypeBuilder Type)
        {
            GenLVClassClass genLVClass = new GenLVClassClass(GenerateLVClient.ModuleBuilder, Type, lvClassInfo, GenerateLVClient);
            genLVClass.IsTypeCreated = false;
            genLVClass.Generate();
            //Add to the dictionary used for referencing when defining parent class
            int index = lvClassInfo.LVClassQualifiedName.LastIndexOf('\\');
            if (index != -1)
            {
                string buildName = lvClassInfo.LVClassQualifiedName.Substring(index + 1); 
                LVClasses[buildName] = genLVClass;
            }
            else
            {
                LVClasses[lvClassInfo.LVClassQualifiedName] = genLVClass;
            }
            return genLVClass;
        }

        internal void Generate()
        {
            //We no longer require to solve .NET name by hierarchy since .NET name will be resolved by this class. 
            //We will create GenLVClassClass from top level. These object will create .NET type in order from 
            //top level hierarchy to bottom level. All .NET type that need parent type will be created before child 

            //This is code to genereate .net for each LVClass
            List<GenLVClassClass> allGenLVClasses = new List<GenLVClassClass>();
            List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> classInfoList = GenerateLVClient.ExportLVClassInfoList;
           
            // Parents must come before their children so that GetParentClassType finds them.
            classInfoList = sort(ref classInfoList);

            allGenLVClasses = GenerateTypes(classInfoList);
            foreach (GenLVClassClass genClassInfo in allGenLVClasses)
            {
                NationalInstruments.LabVIEW.VIParser.LVClassInfo classInformation = genClassInfo.LVClassInformation;
                SetParamType(classInformation.ExportMemberVIInfoList);
                GenerateLVClient.genExportVIsClass.GenExportLVClass(classInformation, genClassInfo.ThisTypeInfo);                
            }
 
            #region create all methods
            // Plain exported routines are handled last, after every class is registered, so
            // class-typed parameters can be resolved.
            SetParamType(GenerateLVClient.ExportViInfo);
            #endregion
        }

        List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> sort(ref List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> classInfoList)
        {
            List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> sortedClassInfoList = new List<NationalInstruments.LabVIEW.VIParser.LVClassInfo>();
            List<NationalInstruments.LabVIEW.VIParser.LVClassInfo> otherClassInfoList = new List<NationalInstruments.LabVIEW.VIParser.LVClassInfo>();
            //First loop is to find top level.
            //If this class is NOT LVClassRoot, put that class in the back of the list. This is to make 
            //it so that next loop is faster.
            foreach (NationalInstruments.LabVIEW.VIParser.LVClassInfo classInfo in classInfoList)
            {
                if (string.IsNullOrEmpty(classInfo.ParentQualifiedName))
                {
                    sortedClassInfoList.Add(classInfo); //Items in this list are top level 
                }
                else
                {
                    otherClassInfoList.Add(classInfo); //Once in this list, this item no longer top level
                }
            }

            //Second loop put a child class to the back of a parent
            while (otherClassInfoList.Count != 0) //compare between this list
            {
                int sortedCount = sortedClassInfoList.Count;
                foreach (NationalInstruments.LabVIEW.VIParser.LVClassInfo classInfo in otherClassInfoList)
                {
                    NationalInstruments.LabVIEW.VIParser.LVClassInfo cls = classInfo; //You can't access a foreach control variable from inside 
                    //a lambda expression 
                    if (sortedClassInfoList.Exists(l => l.LVClassQualifiedName == cls.ParentQualifiedName))
                    {
                        //If this class has its parent in the one that sorted to be top level,
                        //put this class to sorted list
                        sortedClassInfoList.Add(cls);
                    }
                }

                if (sortedClassInfoList.Count == sortedCount)
                {
                    //No parent of the remaining classes is in the list; keep them in their order
                    sortedClassInfoList.AddRange(otherClassInfoList);
                    break;
                }

                //Remove those that get add to sorted list
                foreach (NationalInstruments.LabVIEW.VIParser.LVClassInfo classInfo in sortedClassInfoList)
                {
                    if (otherClassInfoList.Contains(classInfo))
                    {
                        otherClassInfoList.Remove(classInfo);
                    }
                }
            }
            return sortedClassInfoList;
        }                

        void SetParamType(List<NationalInstruments.LabVIEW.VIParser.VIParameterInformation> viInfos)
        {
            foreach (NationalInstruments.LabVIEW.VIParser.VIParameterInformation viInfo in viInfos)
            {
                SetParamType(viInfo);
            }
        }

        void SetParamType(NationalInstruments.LabVIEW.VIParser.VIParameterInformation viInfo)
        {
            foreach (GenerateParameter.GenerateParameterBase parameter in viInfo.Parameter)
            {
                // Only the exact type is matched, so derived parameter types are skipped.
                if ((parameter.GetType()) == (typeof(GenerateParameter.GenerateParameterLVClass)))
                {
                    GenerateParameter.GenerateParameterLVClass parameterLVClass = (GenerateParameter.GenerateParameterLVClass)parameter;
                    string qualifiedName = parameterLVClass.lvClassQualifiedName;
                    // The qualified name must match a registered key, or this throws
                    // KeyNotFoundException; a null parameter slot throws NullReferenceException on
                    // GetType.
                    parameterLVClass.lvClassType = LVClasses[qualifiedName].ThisTypeInfo;
                }
            }
        }

        void SetParamType(NationalInstruments.LabVIEW.VIParser.VIParameterInformation[] viInfos)
        {
            foreach (NationalInstruments.LabVIEW.VIParser.VIParameterInformation viInfo in viInfos)
            {
                SetParamType(viInfo);
            }
        }
    }
}

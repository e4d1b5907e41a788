/*
 * Tracks dotted library names and the TypeBuilder stored for each, in two parallel lists where a
 * name and its builder share one index. addLibrary registers each missing dotted prefix of a name,
 * while isLibraryPresent and getLibraryType look a name up. CreateType finalizes every collected
 * builder and then empties both lists.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator
{
    class ClassHierarchy
    {
        public ClassHierarchy()
        {
            libraryNames = new List<string>();
            typesLibrary = new List<TypeBuilder>();
        }

        public void CreateType()
        {
            foreach (TypeBuilder tbs in typesLibrary)
            {
                tbs.CreateType();
            }
            libraryNames = new List<string>();
            typesLibrary = new List<TypeBuilder>();
        }

        public List<string> libraryNames = new List<string>();
        public List<TypeBuilder> typesLibrary = new List<TypeBuilder>();

        public void AddTypeBuilder(TypeBuilder type)
        {
            typesLibrary.Add(type);
        }

        public bool SearchLibrary(string libName)
        {
            return true;
        }

        public void addLibrary(string libName, TypeBuilder tb)
        {
            // For "A.B.C" the loop checks "A", then "A.B", then "A.B.C"; temp carries the prefix
            // built so far plus a trailing dot.
            string[] libs = libName.Split('.');
            string temp = "";
            foreach (string str in libs)
            {
                if(!libraryNames.Exists(delegate(string s) { return s == (temp + str); }))
                {
                    libraryNames.Add(temp + str);
                    typesLibrary.Add(tb);
                }
                temp = temp + str + ".";
            }
        }

        public bool isLibraryPresent(string libName)
        {
            bool returnVar = false;
            try
            {
                returnVar = libraryNames.Exists(delegate(string s) { return s == libName; });
            }
            catch (ArgumentNullException)
            {
                returnVar = false;
            }
            return returnVar;
        }

        public TypeBuilder getLibraryType(string s)
        {
            int i = 0;
            foreach (string str in libraryNames)
            {
                if (str == s)
                {
                    break;
                }
                ++i;
            }
            // An unmatched s leaves i equal to the number of names, which is out of range when the
            // lists are aligned, so GenerateType ensures presence first.
            return typesLibrary[i];
        }
    }
}

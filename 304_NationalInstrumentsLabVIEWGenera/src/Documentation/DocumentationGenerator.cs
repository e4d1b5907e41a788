using System;
using System.Collections.Generic;
using System.Xml;

namespace NationalInstruments.LabVIEW.Generator.Documentation
{
    /// <summary>
    /// DocumentationGenerator.cs
    /// 
    /// This file is used in order to be able to generate a smarter XML Comments file without
    /// having to use Doxygen to go through and generate the file.      
    ///     
    /// 
    /// Steps in C#:
    ///     Steps to accomplishing a ".Net Comments XML File" without comment tags:
    ///     1) Tell it what Assembly we are generating comments for:
    ///         AssemblyName = "LabVIEW";
    ///     2) Specify what information we wish to comment on:
    ///         a) Specify what classes we wish to comment on:
    ///         ClassDocumentation classInfo = new ClassDocumentation();
    ///         classInfo.ClassName = "VIClient";
    ///         classInfo.Summary = @"Client for calling the LabVIEW VI.";
    ///         
    ///         b) Specify what methods we wish to comment on:
    ///         MethodDocumentation methodInfo = new MethodDocumentation();
    ///         methodInfo.ClassName = "VIClient";
    ///         methodInfo.MethodName = "AddText";
    ///         methodInfo.Summary = @"Append to the string.";
    ///         methodInfo.Returns = @"void"
    ///        
    ///         c) Take care of Parameter Information:
    ///         ParameterDocumentation paramInfo = new ParameterDocumentation();
    ///         paramInfo.ParameterName = "index";
    ///         paramInfo.ParameterComment = "Location to add a VI";
    ///         paramInfo.ParameterType = "System.Int32";
    ///         
    ///         d) Add the Parameter Information to the Method Information
    ///         methodInfo.addParameter(paramInfo);
    ///     3) Tell the Documentation Generator where to look for the assembly
    ///         AssemblyName = "LabVIEW";
    ///     4) Add the information for the classes that we wish to comment on
    ///         DocGen.addClassInfo(classInfo);
    ///     5) Add the information for the methods we wish to comment on
    ///         DocGen.addMethodInfo(methodInfo);
    ///     6) Write the information out to an XML file
    ///         DocGen.writeXml();
    /// 
    /// To Set Up Generation in Managed C++ / C# :
    /// #1) Creeate a DocumentationGenerator(); Set it up.
    /// #2) Create a Class Documentation and Method Documentation.
    /// #3) Create as many parameters as are in your Method.
    /// #4) Add the parameters to the method (in correct order).  
    /// #5) Repeat #2-#4 for each method you wish to document.
    /// #6) Add the classes and methods to the Documentation Generator
    /// #7) Run DocGen.writeXml() : This will output the data to the file.
    /// 
    /// </summary>
    public class DocumentationGenerator
    {
        #region Protected Variables
            protected string defaultClass;
            protected List<ClassDocumentation> classInformationList;
            protected List<MethodDocumentation> methodInformationList;
            protected string assemblyName;
            protected XmlWriterSettings xmlSettings;
            protected XmlWriter writer;
            protected string filePath;
        #endregion

        #region Constructor

        /// <summary>
        /// The class name is used only for methods that give no ClassName of their own; nothing is
        /// written until writeXml is called.
        /// </summary>
        public DocumentationGenerator(String className, String filename, String assembly)
        {
            AssemblyName = assembly;
            xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            classInformationList = new List<ClassDocumentation>();
            methodInformationList = new List<MethodDocumentation>();
            filePath = filename;
            defaultClass = className;
        }

        #endregion

        #region XML Comments Writer
        /// 
        /// This function will write all the comments we've created to an XML file
        /// given our settings. 
        /// 
        public void writeXml()
        {
            // The writer is closed in finally so the file handle is released even when writing
            // fails partway; if Create itself throws, writer is still null and Close is
            // skipped.
            try
            {
                //Create the Writer with our settings
                writer = null;
                writer = XmlWriter.Create(filePath, xmlSettings);

                //Initializing the Document
                writer.WriteStartElement("doc");
                // Element order follows the .NET XML documentation layout: doc, then
                // assembly/name, then members holding every member.
                writeAssemblyName();
                writer.WriteStartElement("members");
                writeClassDoc();
                writeMethodInfo();
                writer.WriteEndElement();
                writer.WriteEndElement();
                // WriteEndDocument would also close any elements still open, but the two explicit
                // WriteEndElement calls keep nesting clear.
                writer.WriteEndDocument();
                writer.Flush();
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        public void writeAssemblyName()
        {
            writer.WriteStartElement("assembly");
            writer.WriteStartElement("name");
            writer.WriteString(AssemblyName);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public void writeClassDoc()
        {
            foreach (ClassDocumentation c in this.classInformationList)
            {
                // Classes with a blank summary are skipped entirely; a null Summary throws here.
                if (c.Summary.Trim() != "")
                {
                    writer.WriteStartElement("member");
                    // The type ID is "T:" plus the assembly name and class name, e.g. assembly
                    // "LabVIEW" and class "VIClient" give "T:LabVIEW.VIClient".
                    writer.WriteAttributeString("name", "T:" + this.AssemblyName + "." + c.ClassName);
                    writer.WriteStartElement("summary");
                    writer.WriteString(c.Summary);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
        }

        public void writeMethodInfo()
        {
            foreach (MethodDocumentation m in methodInformationList)
            {
                writer.WriteStartElement("member");
                //Start by finding out what the method name to be placed in &quot;
                string methodNameDesc = "";
                // A method's own ClassName is used as written, with no assembly prefix, so it must
                // already be fully qualified; an empty one falls back to assembly plus default
                // class.
                if (m.ClassName != "")
                {
                    methodNameDesc = "M:" + m.ClassName + "." + m.MethodName;
                }
                else
                {
                    methodNameDesc = "M:" + this.AssemblyName + "." + this.DefaultClassName + "." + m.MethodName;
                }
                // No parentheses are written for a method with no parameters, matching the
                // documentation ID form for parameterless methods.
                if (m.ParameterList.Count != 0)
                {
                    methodNameDesc += "(";
                    int i = m.ParameterList.Count;
                    foreach (ParameterDocumentation p in m.ParameterList)
                    {
                        // i counts the parameters left after this one, so a comma is written after
                        // every type but the last. For three parameters, i runs 2, 1, 0, giving
                        // "A,B,C".
                        i--; 
                        if (p != null)
                        {
                            methodNameDesc += p.ParameterType;
                            if (i > 0)
                            {
                                methodNameDesc += ",";
                            }
                        }
                    }
                    methodNameDesc += ")";
                }
                //write out the method info, its summary
                writer.WriteAttributeString("name", methodNameDesc);
                writer.WriteStartElement("summary");
                writer.WriteString(m.Summary);
                writer.WriteEndElement();

                //Write out the parameter list
                foreach (ParameterDocumentation p in m.ParameterList)
                {
                    // A param element is written only when the parameter has a comment; a null
                    // entry in the list passes the signature loop above but throws here.
                    if (p.ParameterComment != "")
                    {
                        writer.WriteStartElement("param");
                        writer.WriteAttributeString("name", p.ParameterName);
                        writer.WriteString(p.ParameterComment);
                        writer.WriteEndElement();
                    }
                }
                // An empty Returns leaves out the returns element; the summary element, by
                // contrast, is always written, even when empty.
                if (m.Returns != "")
                {
                    writer.WriteStartElement("returns");
                    writer.WriteString(m.Returns);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
        #endregion

        #region Add to Class Functions
        public void addClassInfo(ClassDocumentation classInformation)
        {
            classInformationList.Add(classInformation);
        }

        public void addMethodInfo(MethodDocumentation methodInformation)
        {
            methodInformationList.Add(methodInformation);
        }
        #endregion

        #region Accessors and Setters
        public string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }
        public string DefaultClassName
        {
            get { return defaultClass; }
            set { defaultClass = value; }
        }
        #endregion

    }
}

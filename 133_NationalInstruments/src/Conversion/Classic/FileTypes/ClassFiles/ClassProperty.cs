/*
 * Describes one property of a class file and finds its reader and writer accessor members on first
 * use. Reading Reader or Writer triggers a single scan of Members. Each member path is resolved
 * against the owning class and loaded as a VI. Its connector pane is then checked against a fixed
 * 12-slot accessor layout. Matching members are collected per role and then narrowed by
 * TryGetSingleElement into the stored reader and writer.
 */
using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
   {
   [DebuggerDisplay("{FullName}")]
   public class ClassProperty
      {
      private readonly ClassFile m_owningClass;
      /// <summary>
      /// Guards ScanAccessors so the member scan and file loads happen at most once per instance.
      /// </summary>
      private bool m_scannedAccessors;

      private ClassMember m_validReader;
      private ClassMember m_validWriter;

      /// <summary>
      /// Connector pane slot indices used by IsValidAccessorType: outputs at 0, 2 and 3, inputs at
      /// 8, 10 and 11; every other slot of the 12 must be void.
      /// </summary>
      private const int ErrorOutPosition = 0;
      private const int ValueOutPosition = 2;
      private const int ObjectOutPosition = 3;
      private const int ErrorInPosition = 8;
      private const int ValueInPosition = 10;
      private const int ObjectInPosition = 11;

      public ClassProperty(ClassFile owningClass)
         {
         m_owningClass = owningClass;
         }

      public string LongName { get; set; }
      public string ShortName { get; set; }
      public QualifiedName FullName { get; set; }
      public AccessScope Scope { get; set; }

      public IEnumerable<ClassMember> Members { get; set; }

      public ClassMember Reader
         {
         get
            {
            ScanAccessors();
            return m_validReader;
            }
         }

      public ClassMember Writer
         {
         get
            {
            ScanAccessors();
            return m_validWriter;
            }
         }

      private void ScanAccessors()
         {
         if (m_scannedAccessors)
            return;

         // Set before the loop, so Members assigned after the first Reader or Writer read are
         // never rescanned.
         m_scannedAccessors = true;

         List<ClassMember> validReaders = new List<ClassMember>();
         List<ClassMember> validWriters = new List<ClassMember>();

         foreach (ClassMember member in this.Members)
            {
            LVPath path;
            // Members whose path does not resolve, or whose file is not a VI, are silently left
            // out of both lists.
            if (!m_owningClass.TryResolvePath(member.Path, out path))
               continue;

            VirtualInstrumentBase vi = FileLoader.GetFile(path, m_owningClass.Host) as VirtualInstrumentBase;
            if (vi == null)
               continue;

            // The reader and writer layouts exclude each other (value out versus value in), so a
            // member is added to at most one list.
            if (IsValidAccessorType(vi.ConnectorPaneType, true))
               validReaders.Add(member);
            else if (IsValidAccessorType(vi.ConnectorPaneType, false))
               validWriters.Add(member);
            }

         validReaders.TryGetSingleElement(out m_validReader);
         validWriters.TryGetSingleElement(out m_validWriter);
         }

      private bool IsValidAccessorType(FunctionType accessorType, bool reader)
         {
         // Accessor methods need to have 12 elements
         if (accessorType.Elements.Count != 12)
            return false;

         for (int i = 0; i < 12; i++)
            {
            BaseType type = accessorType.Elements[i];
            switch (i)
               {
                  case ErrorOutPosition:
                  case ErrorInPosition:
                     if (!type.IsErrorClusterType())
                        return false;
                     break;

                  case ValueOutPosition:
                     // Rejects when reader XOR non-void: a reader needs a non-void value output, a
                     // writer a void one. For example, reader=true with a void type gives
                     // true^false, which rejects.
                     if (reader ^ !(type is VoidType))
                        return false;
                     break;

                  case ValueInPosition:
                     // Mirror of the value-out test: a reader needs a void value input, a writer a
                     // non-void one. For example, reader=false with a void type gives true^false,
                     // which rejects.
                     if (!reader ^ !(type is VoidType))
                        return false;
                     break;

                  case ObjectOutPosition:
                  case ObjectInPosition:
                     // Refnum types have to exist and match the owning class type exactly
                     UserDefinedClassInstanceRefnumType refnum;
                     // The class refnum is matched by LibraryName equal to the owning class's
                     // QualifiedName; any other class, or a non-refnum type, rejects the VI.
                     if (((refnum = type as UserDefinedClassInstanceRefnumType) == null) || refnum.LibraryName != m_owningClass.QualifiedName)
                        return false;
                     break;

                  default:
                     // Everything else has to be void
                     if (!(type is VoidType))
                        return false;
                     break;
               }
            }

         return true;
         }
      }
   }

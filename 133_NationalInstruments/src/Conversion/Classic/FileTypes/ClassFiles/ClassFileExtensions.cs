using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
   {
   public static class ClassFileExtensions
      {   
      /// <summary>
      /// Performs input mapping for a class property. If the property is not in the class' BD renmaing map, it returns false. 
      /// </summary>
      /// <param name="classFile">Class file to search</param>
      /// <param name="classProperty">Class property</param>
      /// <param name="inputMappingTarget">New NI property name</param>
      /// <returns>True if the mapping succeeded</returns>
      internal static bool TryFindClassPropertyMappingForInputMapping(this ClassFile classFile, ClassProperty classProperty, out PropertyNameTarget inputMappingTarget)
         {
         // Yields a null name when the property does not belong to this class, and the lookup
         // still runs with that null.
         var propertyName = classFile.Properties.FirstOrDefault(property => property == classProperty)?.LongName;
         var classPath = PathExtensions.ConvertPathToPseudopath(classFile.Host, classFile.Path.ToString());
         // The major version is truncated to int for the mapping lookup.
         return classFile.Host.GetSharedExportedValue<MappingManager>().TryFindClassPropertyMappingForInputMapping(classPath, classFile.QualifiedName, propertyName, (int)classFile.Version.Major, out inputMappingTarget);
         }

      /// <summary>
      /// Performs input mapping for a class method. 
      /// </summary>
      /// <param name="classFile">Class file to search</param>
      /// <param name="memberVI">any non-dynamic VIC member from the class (e.g. a static member from a parent class, a private member from the class, etc)</param>
      /// <param name="inputMappingTarget">New NI qualified name and location.</param>
      /// <returns>True if the input mapping succeeded</returns>
      public static bool TryFindClassMemberMappingForInputMapping(this ClassFile classFile, ClassicFile memberVI, out FileQualifiedNameTarget inputMappingTarget)
         {        
         // Stays null when no member path matches memberVI, and the lookup is still attempted with
         // a null name.
         string memberMethodName = null;
         if (classFile.Members == null)
            {
            inputMappingTarget = null;
            return false;
            }

         foreach (var member in classFile.Members)
            {
            LVPath path;
            // Members with unresolvable paths are skipped; the first path match wins.
            if (classFile.TryResolvePath(member.Path, out path) && path.Equals(memberVI.Path))
               {
               memberMethodName = member.Name;
               break;
               }
            }

         var classPath = PathExtensions.ConvertPathToPseudopath(classFile.Host, classFile.Path.ToString());
         return classFile.Host.GetSharedExportedValue<MappingManager>().TryFindClassMemberMappingForInputMapping(classPath, classFile.QualifiedName, memberMethodName, (int)classFile.Version.Major, out inputMappingTarget);
         }
      }

   [Export(typeof(ClassicFileType))]
   [Export(typeof(ClassicClassType))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   public class ClassicClassType : ConvertibleFileType
      {
      public const string ClassFileExtension = ".lvclass";
      [Import]
      public ICompositionHost Host { get; set; }
      public override IEnumerable<string> SupportedFileExtensions => ClassFileExtension.ToEnumerable();
      public override bool IsContainer => true;
      public override bool IsConvertible => true;

      public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
         {
         return new ClassFile(host, path);
         }

      /// <summary>
      /// The model definition type is null when object-oriented programming is not supported on the
      /// host.
      /// </summary>
      public override BindingKeyword NextGenModelDefinitionType => (BindingKeyword)(this.Host.IsObjectOrientedProgrammingSupported() ? "NationalInstruments.MocCommon.Modeling.TypeDefinition" : null);
      }
   }

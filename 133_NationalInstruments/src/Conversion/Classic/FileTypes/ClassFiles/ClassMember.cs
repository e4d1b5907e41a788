/*
 * Plain data holder for one member of a class file: its name, path, access scope, override and
 * call-parent flags, and its owning property.
 */
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
{
   public class ClassMember
      {
      public string Name { get; set; }
      public LVPath Path { get; set; }        
      public AccessScope Scope { get; set; }
      public bool MustOverride { get; set; }
      public bool MustCallParent { get; set; }
      public ClassProperty OwningProperty { get; set; }
      }
   }

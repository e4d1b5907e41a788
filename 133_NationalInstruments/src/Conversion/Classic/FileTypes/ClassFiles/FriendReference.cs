/*
 * Immutable pair of a friend's qualified name and its relative path, both set once at
 * construction.
 */
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
   {
   public class FriendReference
      {
      public QualifiedName Name { get; }
      public LVPath RelativePath { get; }

      public FriendReference(QualifiedName name, LVPath relativePath)
         {
         Name = name;
         RelativePath = relativePath;
         }
      }
   }

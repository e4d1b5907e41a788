using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Extension methods for <see cref="GTypeDefinition"/> objects
   /// </summary>
   public static class GTypeDefinitionExtensions
   {
      /// <summary>
      /// Gets all of the member functions defined in the specified type,
      /// including any property accessors
      /// </summary>
      /// <param name="typeDefinition">The type def</param>
      /// <returns>A list of the member functions and accessors of the type</returns>
      public static IEnumerable<TypeDefinitionMemberFunction> GetAllMemberFunctionsAndAccessors(this GTypeDefinition typeDefinition)
      {
         // Member functions come first, then accessors in property order. Both sequences are lazy,
         // so the type's current members are read when the result is enumerated, not when this is
         // called.
         return typeDefinition.MemberFunctions.Concat(typeDefinition.GetAllPropertyAccessors());
      }

      /// <summary>
      /// Gets all property accessors defined on the specified type
      /// </summary>
      /// <param name="typeDefinition">The type to be examined</param>
      /// <returns>All member property accessors of the type</returns>
      public static IEnumerable<TypeDefinitionMemberFunction> GetAllPropertyAccessors(this GTypeDefinition typeDefinition)
      {
         // Properties without accessors add nothing. A property's accessors stay together and in
         // its own order.
         return typeDefinition.MemberProperties.SelectMany(memberProperty => memberProperty.Accessors);
      }

      /// <summary>
      /// This asynchronous method will create overrides for all of the member functions specified in overrideMethodInfos.
      /// The existing <see cref="ITypeDefinitionMemberCreator"/>s will decide which methods they can override and create
      /// the newly created overrides if appropriate.
      /// </summary>
      /// <param name="typeDefinition">The type definition to add overrides to</param>
      /// <param name="overrideMethodInfos">The specific members to override</param>
      /// <param name="memberCreators">The type definition member creators</param>
      /// <returns>All created overrides</returns>
      public static async Task<IEnumerable<ILockedSourceFile>> AddOverridesForSelectedMethodsAsync(this GTypeDefinition typeDefinition,
         IEnumerable<TypeDefinitionMemberOverrideInfo> overrideMethodInfos, IEnumerable<ITypeDefinitionMemberCreator> memberCreators)
      {
         // Overrides are collected in the order the creators are enumerated, so the result order
         // follows memberCreators, not overrideMethodInfos.
         List<ILockedSourceFile> overrideLockedSourceFiles =  new List<ILockedSourceFile>();
         foreach (var memberCreator in memberCreators)
         {
            // Each creator gets only the infos whose base method extension matches its file type.
            // An info that matches no creator is silently skipped, and one matching several
            // creators is offered to each.
            IEnumerable<TypeDefinitionMemberOverrideInfo> specifiedOverrideMethods = overrideMethodInfos.Where(overrideInfo =>
                OverrideInfoMatchesMemberCreator(overrideInfo, memberCreator));
            // A creator with no matching infos is never called, so creators need not handle an
            // empty request.
            if (specifiedOverrideMethods.Any())
            {
               // Creators run one after another, each awaited before the next starts, so they
               // never edit the type definition concurrently.
               IEnumerable<ILockedSourceFile> methodOverrides = await memberCreator.AddOverridesAsync(typeDefinition, specifiedOverrideMethods);
               overrideLockedSourceFiles.AddRange(methodOverrides);
            }
         }

         return overrideLockedSourceFiles;
      }

      private static bool OverrideInfoMatchesMemberCreator(TypeDefinitionMemberOverrideInfo overrideInfo, ITypeDefinitionMemberCreator memberCreator)
      {
         // Only the last segment of the qualified name is checked, by its file extension. For
         // example, a base method named "Foo.gvi" matches the creator whose FileExtension is
         // ".gvi". The comparison is exact and case-sensitive.
         return LongPath.GetExtension(overrideInfo.BaseMethodQualifiedName.Last) == memberCreator.FileTypeInfo.FileExtension;
      }
   }
}

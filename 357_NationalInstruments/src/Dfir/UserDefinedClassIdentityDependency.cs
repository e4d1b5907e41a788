using System;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// Represents a dependent on the identity of a user-defined class; out-of-date if the type name or any member names have changed.
   /// </summary>
   [DebuggerDisplay("DependeeName = {DependeeName}, Signature = {Signature}")]
   public class UserDefinedClassIdentityDependency : CompileInvalidationDfirDependency, IEquatable<UserDefinedClassIdentityDependency>
   {
      internal const string DependencyTypeName = "NI.TypeDefinitions.Compiler.UserDefinedClassIdentityDependency";
      /// <inheritdoc/>
      public override string DependencyType { get; } = DependencyTypeName;

      /// <summary>
      /// Initializes a new instance of the <see cref="UserDefinedClassIdentityDependency"/> class.
      /// </summary>
      /// <param name="dependeeName">The dependee name.</param>
      /// <param name="signature">The signature.</param>
      public UserDefinedClassIdentityDependency(DfirDependencyName dependeeName, ValriTor signature) : base(dependeeName, signature, true)
      {
         // Only asserts, so a null component name is logged but construction still goes ahead.
         Log.Assert(1405948785u, dependeeName.OwningComponentRuntimeName != null, "ComponentName must be specified.");
      }

      /// <inheritdoc/>
      public override object GetPersistedInformation(DfirDependencyPersistenceArguments persistenceArguments)
      {
         return Signature;
      }

      /// <summary>
      /// Creates a dependency from its persisted information.
      /// </summary>
      /// <param name="args">The creation arguments.</param>
      /// <returns>The created dependency.</returns>
      [DfirDependencyFactoryMethod(DependencyTypeName)]
      public static DfirDependency Create(DfirDependencyCreationArguments args)
      {
         // Mirrors GetPersistedInformation, which persists only the signature.
         var signature = (ValriTor)args.PersistedInformation;
         return new UserDefinedClassIdentityDependency(args.DependeeName, signature);
      }

      /// <inheritdoc cref="NationalInstruments.Dfir.DfirDependency.CloneWithNewBuildSpec(NationalInstruments.Dfir.BuildSpec)"/>
      internal override DfirDependency CloneWithNewBuildSpec(BuildSpec buildSpec)
      {
          return new UserDefinedClassIdentityDependency(DependeeName.CloneWithNewBuildSpec(buildSpec), Signature);
      }

      /// <summary>
      /// Test for equality between dependencies
      /// </summary>
      /// <param name="other">The other dependency.</param>
      /// <returns>True if equal</returns>
      public bool Equals(UserDefinedClassIdentityDependency other)
      {
         if (EqualsCore(other))
         {
            // Two dependencies are equal only when the base fields match and the signatures are
            // equal.
            return Signature.Equals(other.Signature);
         }
         return false;
      }

      /// <summary>
      /// Tests for equality with another object.
      /// </summary>
      /// <param name="obj">The other object</param>
      /// <returns>True if the object is equal</returns>
      public override bool Equals(object obj)
      {
         if (obj == null)
         {
            return false;
         }

         if (!(obj is UserDefinedClassIdentityDependency))
         {
            return false;
         }

         return Equals((UserDefinedClassIdentityDependency)obj);
      }

      /// <summary>
      /// Returns a hash code.
      /// </summary>
      /// <returns>The hash code.</returns>
      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      internal static bool AreTypesIdenticalInheritanceStructures(ValriTor firstSignature, ValriTor secondSignature)
      {
         // Recursion ends when both types are equal or when neither is a user-defined class, for
         // example once both base chains reach a non-class type.
         if (firstSignature == secondSignature)
         {
            return true;
         }

         if (!(firstSignature.IsUserDefinedClassOrGObject() || secondSignature.IsUserDefinedClassOrGObject()))
         {
            // don't care about non UDC types
            return true;
         }

         // Only one of the two is a user-defined class, so the structures cannot match.
         if (firstSignature.IsUserDefinedClassOrGObject() != secondSignature.IsUserDefinedClassOrGObject())
         {
            // at most one is a UDC
            return false;
         }
         if (firstSignature.GetTypeDefinitionQualifiedName() != secondSignature.GetTypeDefinitionQualifiedName())
         {
            // refer to different type definitions
            return false;
         }
         // Every level of the inheritance chain has to name the same type definition.
         if (!AreTypesIdenticalInheritanceStructures(firstSignature.GetBaseType(), secondSignature.GetBaseType()))
         {
            // recursively check the base types
            return false;
         }
         return true;
      }

      internal static bool AreSignaturesEquivalent(ValriTor type1, ValriTor type2)
      {
         if (type1 == type2)
         {
            return true;
         }

         // Non-class types never invalidate this dependency.
         if (!(type1.IsUserDefinedClassOrGObject() || type2.IsUserDefinedClassOrGObject()))
         {
            // don't care about non UDC types
            return true;
         }

         if (type1.IsUserDefinedClassOrGObject() != type2.IsUserDefinedClassOrGObject())
         {
            // at most one is a UDC/GObject
            return false;
         }
         if (type1.GetTypeDefinitionQualifiedName() != type2.GetTypeDefinitionQualifiedName())
         {
            // refer to different type definitions
            return false;
         }
         return CompareDataTypes.CompareUserDefinedClassesForEquivalence(type1, type2);
      }

      /// <inheritdoc />
      public override bool IsUpToDateWithRefee(SemanticCacheEntry entry)
      {
         // A null entry counts as out of date. Otherwise one equivalent signature anywhere in the
         // entry is enough.
         return entry != null && entry.Signatures.Any(s => AreSignaturesEquivalent(s, Signature));
      }

      /// <inheritdoc />
      public override bool IsUpToDateWithRefee(CompileSignatureCacheEntry entry)
      {
         // Always treated as up to date against compile signature cache entries.
         return true;
      }

      /// <inheritdoc />
      public override InvalidationProperties InvalidationProperties => InvalidationProperties.Signature;
   }
}

using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.UserDefinedRefnums.CommonModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Linq;

namespace NationalInstruments.VI.DfirBuilder
{
    /// <summary>
    /// Provides helper methods for the UDR DFIR Builders.
    /// </summary>
    public static class UdrDfirBuilderHelpers
    {
        /// <summary>
        /// Reserve a dependency on the UDR which require the compiled UDR library to be built.
        /// Note that this is meant to be used while generating DFIR of the UdrConvert/UdrCast node.
        /// It will generate both, static reference for the UDR type and a dynamic dependency on the class signature.
        /// </summary>
        public static void ReserveUdrSignatureDependency(Element dependencySource, DfirDependency udrSignatureDependency, Action<ReserveDependency> registerDependency)
        {
            // When the feature switch is off, nothing is registered, so the compiled UDR library
            // is not made a build dependency of the caller.
            if (!VIFeatureToggles.IsReserveUdrClassSignatureDependenciesEnabled)
            {
                return;
            }
            // The dependency is keyed to the absolute name of the true target scope that owns the
            // source element, not to the element itself, so sources under one target share that
            // scope.
            QualifiedName owningTargetScopeName = dependencySource.GetOwningTrueTargetScope().Scope.MakeAbsoluteQualifiedName();
            var reserveDependency = ReserveDependency.CreateFromSignatureDependency(udrSignatureDependency, owningTargetScopeName);
            // The caller decides where the dependency is stored; this method only builds it and
            // hands it over once.
            registerDependency(reserveDependency);
        }

        /// <summary>
        /// Generates a <see cref="UdrClassInformation"/>  from specified <see cref="UdrClass"/>.
        /// </summary>
        /// <param name="udrClass">The VI based <see cref="UdrClass"/>.</param>
        /// <returns>A new instance of <see cref="UdrClassInformation"/>.</returns>
        public static UdrClassInformation CreateClassInformation(UdrClass udrClass)
        {
            // Every native setting below is read from this one registration object, so a null
            // registration fails before any field is copied.
            var udrNativeRegistrationInformation = udrClass.NativeRegistrationInformation;
            // Only the last segment of the qualified name is kept as Name, so classes whose names
            // end alike differ only through UdrNamespace.
            return new UdrClassInformation()
            {
                UdrNamespace = udrClass.UdrNamespace,
                Name = udrClass.Name.Last,
                ObjectType = udrClass.ObjectType,
                FlattenFunction = udrNativeRegistrationInformation.FlattenFunction,
                UnflattenFunction = udrNativeRegistrationInformation.UnflattenFunction,
                FlattenDuplicateFunction = udrNativeRegistrationInformation.FlattenDuplicateFunction,
                LibraryName = udrNativeRegistrationInformation.LibraryName,
                OpenFunction = udrNativeRegistrationInformation.OpenFunction,
                OpenWithContextFunction = udrNativeRegistrationInformation.OpenWithContextFunction,
                CloseFunction = udrNativeRegistrationInformation.CloseFunction,
                CaseSensitive = udrNativeRegistrationInformation.CaseSensitive,
                ScopeToProject = udrNativeRegistrationInformation.ScopeToProject,
                CleanupMode = udrNativeRegistrationInformation.CleanupMode,
                DelayLoadLibrary = udrNativeRegistrationInformation.DelayLoadLibrary,
                EventRegisterFunction = udrNativeRegistrationInformation.EventRegisterFunction,
                EventRegisterCompleteFunction = udrNativeRegistrationInformation.EventRegisterCompleteFunction,
                EventUnregisterFunction = udrNativeRegistrationInformation.EventUnregisterFunction,
                NameToCompiledNameFunction = udrNativeRegistrationInformation.NameToCompiledNameFunction,
                RegisterCompiledNameFunction = udrNativeRegistrationInformation.RegisterCompiledNameFunction
            };
        }
    }
}

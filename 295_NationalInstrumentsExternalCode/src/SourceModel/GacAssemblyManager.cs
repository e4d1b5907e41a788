using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Provides information about all the assemblies in the GAC.
    /// </summary>
    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "COM interop needs to be here")]
    [Export(typeof(IDotNetAssemblyListProvider)), Export(typeof(GacAssemblyManager)), PartCreationPolicy(CreationPolicy.Shared)]
    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "_assemblyNames is initialized as soon as possible.")]
    internal class GacAssemblyManager : IDotNetAssemblyListProvider
    {
        /// <inheritdoc />
        public List<AssemblyName> AssemblyNames => _assemblyNames.Value;

        /// <inheritdoc />
        IEnumerable<AssemblyName> IDotNetAssemblyListProvider.AssemblyNames => AssemblyNames.Select(a => new AssemblyName(a.FullName));

        /// <inheritdoc />
        public bool IsValidAssembly(string assemblyName) => !string.IsNullOrEmpty(assemblyName) && AssemblyNames.Any(a => a.FullName == assemblyName);

        /// <summary>
        /// Gets all the assemblies in the GAC.
        /// </summary>
        /// <returns>An enumerable containing all externally visible assemblies in the GAC.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The COM interop objects are the containers.")]
        private static IEnumerable<AssemblyName> GetGacAssemblyNames()
        {
            // Tracks full names already yielded so the same assembly reported more than once by
            // the enumerator is returned only once.
            var assemblyFullNames = new HashSet<string>();
            // A non-zero HRESULT means the enumerator could not be created, and the sequence is
            // then empty instead of throwing.
            if (NativeMethods.CreateAssemblyEnum(out var assemblyEnum, null, null, (uint)AssemblyCacheFlags.Gac, 0) != 0)
            {
                // Because this is an iterator, the enumeration runs only when the sequence is
                // first enumerated, not when the method is called.
                yield break;
            }

            // Zero means an assembly was returned; any other value, including the end-of-list
            // result, stops the loop. The application context output is discarded.
            while (assemblyEnum.GetNextAssembly(out _, out var assemblyName, 0) == 0)
            {
                // An empty result means the display name could not be read; such entries are
                // skipped instead of being logged.
                var assemblyFullName = GetAssemblyFullName(assemblyName);
                if (!string.IsNullOrEmpty(assemblyFullName))
                {
                    AssemblyName assembly = null;
                    try
                    {
                        // Parsing fails for malformed display names; each failure is logged and
                        // that entry is skipped without stopping the enumeration.
                        assembly = new AssemblyName(assemblyFullName);
                    }
                    catch (ArgumentNullException ex)
                    {
                        Log.LogError(1440141059, ex, "Assembly full name is null");
                    }
                    catch (ArgumentException ex)
                    {
                        Log.LogError(4113194430, ex, "Invalid assembly full name");
                    }
                    catch (FileLoadException ex)
                    {
                        Log.LogError(240977941, ex, $"Referenced assembly could not be found, or could not be loaded for {assemblyFullName}");
                    }

                    // The add to the HashSet runs only after the architecture check passes, so
                    // rejected assemblies never reserve a name.
                    if (assembly != null && IsProcessorArchitectureSupported(assembly) && assemblyFullNames.Add(assembly.FullName))
                    {
                        yield return assembly;
                    }
                }
            }
        }

        /// <summary>
        /// Gets an assemblies full name.
        /// </summary>
        /// <param name="assemblyName">The <see cref="IAssemblyName"/> of the assembly to get the full name of.</param>
        /// <returns>The full name of <paramref name="assemblyName"/> or <see cref="string.Empty"/>.</returns>
        private static string GetAssemblyFullName(IAssemblyName assemblyName)
        {
            var requiredLength = 0U;
            // The first call passes a null buffer to ask only for the required length, so zero
            // (success) there means no usable name and is treated as failure.
            if (assemblyName.GetDisplayName(null, ref requiredLength, (uint)FlagForParsingAssemblyDisplayName) == 0)
            {
                return string.Empty;
            }

            // The length reported by the first call is used as the buffer capacity, and it
            // includes the terminating null character.
            var buffer = new StringBuilder((int)requiredLength);
            // A second call is made with the sized buffer; any failure here also yields an empty
            // string instead of an exception.
            if (assemblyName.GetDisplayName(buffer, ref requiredLength, (uint)FlagForParsingAssemblyDisplayName) != 0)
            {
                return string.Empty;
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Checks whether or not a given assembly's processor architecture is supported.
        /// </summary>
        /// <param name="assembly">The assembly to check.</param>
        /// <returns>True if the assembly's processor architecture is supported; otherwise, false.</returns>
        private static bool IsProcessorArchitectureSupported(AssemblyName assembly)
        {
            // Only architecture-neutral, unspecified and 64-bit assemblies are listed; x86, IA64
            // and Arm entries are filtered out.
            return assembly.ProcessorArchitecture == ProcessorArchitecture.MSIL ||
                    assembly.ProcessorArchitecture == ProcessorArchitecture.None ||
                    assembly.ProcessorArchitecture == ProcessorArchitecture.Amd64;
        }

        /// <summary>
        /// The fusion GUID for IApplicationContext.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("7c23ff90-33af-11d3-95da-00a024a85b51")]
        private interface IApplicationContext
        {
            /// <summary>
            /// Sets the name object of the context.
            /// </summary>
            /// <param name="pName">The name object to set.</param>
            void SetContextNameObject(IAssemblyName pName);

            /// <summary>
            /// Gets the name object of the context.
            /// </summary>
            /// <param name="ppName">The name object of the context.</param>
            void GetContextNameObject(out IAssemblyName ppName);

            /// <summary>
            /// Sets a named value in the context.
            /// </summary>
            /// <param name="szName">The name of the value.</param>
            /// <param name="pvValue">The value to set.</param>
            /// <param name="cbValue">The size of the value.</param>
            /// <param name="dwFlags">Flags for the operation.</param>
            void Set(
                [MarshalAs(UnmanagedType.LPWStr)]
                string szName,
                int pvValue,
                uint cbValue,
                uint dwFlags);

            /// <summary>
            /// Gets a named value from the context.
            /// </summary>
            /// <param name="szName">The name of the value.</param>
            /// <param name="pvValue">The value.</param>
            /// <param name="pcbValue">The size of the value.</param>
            /// <param name="dwFlags">Flags for the operation.</param>
            void Get(
                [MarshalAs(UnmanagedType.LPWStr)]
                string szName,
                out int pvValue,
                ref uint pcbValue,
                uint dwFlags);

            /// <summary>
            /// Gets the dynamic directory of the context.
            /// </summary>
            /// <param name="wzDynamicDirectory">The dynamic directory buffer.</param>
            /// <param name="pdwSize">The size of the buffer.</param>
            void GetDynamicDirectory(out int wzDynamicDirectory, ref uint pdwSize);
        }

        /// <summary>
        /// The fusion GUID for IAssemblyEnum.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("21b8916c-f28e-11d2-a473-00c04f8ef448")]
        private interface IAssemblyEnum
        {
            /// <summary>
            /// Returns the next assembly's application and assembly name objects.
            /// </summary>
            /// <param name="ppAppCtx">The next assembly's application context object.</param>
            /// <param name="ppName">The next assembly's name object.</param>
            /// <param name="dwFlags">Not currently used.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int GetNextAssembly(out IApplicationContext ppAppCtx, out IAssemblyName ppName, uint dwFlags);

            /// <summary>
            /// Resets the assembly enumerator to its initial position.
            /// </summary>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int Reset();

            /// <summary>
            /// Clones the assembly enumerator at the current position.
            /// </summary>
            /// <param name="ppEnum">The cloned assembly enumerator object.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int Clone(out IAssemblyEnum ppEnum);
        }

        /// <summary>
        /// The fusion GUID for IAssemblyName.
        /// </summary>
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E")]
        private interface IAssemblyName
        {
            /// <summary>
            /// Sets the value of a given property in the assembly identity.
            /// </summary>
            /// <param name="propertyId">The kind of assembly property.</param>
            /// <param name="pvProperty">The property value to set.</param>
            /// <param name="cbProperty">The size of the property.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int SetProperty(
                uint propertyId,
                IntPtr pvProperty,
                uint cbProperty);

            /// <summary>
            /// Gets the value of a given property in the assembly identity.
            /// </summary>
            /// <param name="propertyId">The kind of assembly property.</param>
            /// <param name="pvProperty">The property value to get.</param>
            /// <param name="pcbProperty">The size of the property.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int GetProperty(
                uint propertyId,
                IntPtr pvProperty,
                ref uint pcbProperty);

            /// <summary>
            /// Marks a name object as no longer being editable.
            /// </summary>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int Finalize();

            /// <summary>
            /// Gets the display name of the assembly.
            /// </summary>
            /// <param name="szDisplayName">The buffer for the display name.</param>
            /// <param name="pccDisplayName">The size of the buffer.</param>
            /// <param name="dwDisplayFlags">Flags controlling the display name path format.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int GetDisplayName(
                [Out, MarshalAs(UnmanagedType.LPWStr)]
                StringBuilder szDisplayName,
                ref uint pccDisplayName,
                uint dwDisplayFlags);

            /// <summary>
            /// Binds the name object to a reference.
            /// </summary>
            /// <param name="refIID">The interface to bind to.</param>
            /// <param name="pAsmBindSink">The pointer to the IAssemblyBindSink in the case of an attempt to bind to an application directory or codebase location.</param>
            /// <param name="pApplicationContext">The application context used to look up binding settings in the case of an attempt to bind to an application directory or codebase location.</param>
            /// <param name="szCodeBase">Not used.</param>
            /// <param name="llFlags">See ASSEMBLY_FLAGS for list of flags.</param>
            /// <param name="pvReserved">Reserved.</param>
            /// <param name="cbReserved">Reserved.</param>
            /// <param name="ppv">The bound interface pointer.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int BindToObject(
                object refIID,
                object pAsmBindSink,
                IApplicationContext pApplicationContext,
                [MarshalAs(UnmanagedType.LPWStr)]
                string szCodeBase,
                long llFlags,
                int pvReserved,
                uint cbReserved,
                out int ppv);

            /// <summary>
            /// Gets the name of an assembly.
            /// </summary>
            /// <param name="lpcwBuffer">The length of the assembly name buffer.</param>
            /// <param name="pwzName">The assembly name buffer.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int GetName(
                out uint lpcwBuffer,
                out int pwzName);

            /// <summary>
            /// Gets the version of an assembly.
            /// </summary>
            /// <param name="pdwVersionHi">The high part of the assembly's version.</param>
            /// <param name="pdwVersionLow">The low part of the assembly's version.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int GetVersion(
                out uint pdwVersionHi,
                out uint pdwVersionLow);

            /// <summary>
            /// Checks whether or not an assembly is equal to another.
            /// </summary>
            /// <param name="pName">The assembly to check equality to.</param>
            /// <param name="dwCmpFlags">Flags from CompareFlags controlling the comparison process.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int IsEqual(
                IAssemblyName pName,
                uint dwCmpFlags);

            /// <summary>
            /// Clones an assembly name object.
            /// </summary>
            /// <param name="pName">The cloned assembly name object.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [PreserveSig]
            int Clone(out IAssemblyName pName);
        }

        /// <summary>
        /// Native method calls needed in <see cref="GacAssemblyManager"/>.
        /// </summary>
        private static class NativeMethods
        {
            /// <summary>
            /// Creates an assembly enumerator object.
            /// </summary>
            /// <param name="ppEnum">The created assembly enumerator object.</param>
            /// <param name="pAppCtx">The application context to enumerate.</param>
            /// <param name="pName">The assembly name to enumerate.</param>
            /// <param name="dwFlags">From ASM_CACHE_FLAGS used to determine where to search for the assembly.</param>
            /// <param name="pvReserved">Reserved, set to IntPtr.Zero.</param>
            /// <returns>Zero on success, non-zero on failure.</returns>
            [DllImport("fusion.dll", CharSet = CharSet.Auto)]
            internal static extern int CreateAssemblyEnum(out IAssemblyEnum ppEnum, IApplicationContext pAppCtx, IAssemblyName pName, uint dwFlags, int pvReserved);
        }

        /// <summary>
        /// A flags enum for the fusion cache types.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Flags aren't that big")]
        [SuppressMessage("Microsoft.Maintainability", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "This is the name of the interop enum from http://msdn.microsoft.com/en-us/library/system.reflection.assemblyversioncompatibility.aspx")]
        [Flags]
        private enum AssemblyCacheFlags
        {
            /// <summary>
            /// The ZAP cache.
            /// </summary>
            // ReSharper disable once InconsistentNaming (this is the name of the interop enum from http://msdn.microsoft.com/en-us/library/system.reflection.assemblyversioncompatibility.aspx)
            // ReSharper disable once IdentifierTypo
            Zap = 0x1,

            /// <summary>
            /// The GAC cache.
            /// </summary>
            // ReSharper disable once IdentifierTypo
            // ReSharper disable once InconsistentNaming (this is the name of the interop enum from http://msdn.microsoft.com/en-us/library/system.reflection.assemblyversioncompatibility.aspx)
            Gac = 0x2,

            /// <summary>
            /// The scratch area where downloads are saved.
            /// </summary>
            Download = 0x4,

            /// <summary>
            /// The root folder for the current context.
            /// </summary>
            Root = 0x8,

            /// <summary>
            /// The exchange hash table.
            /// </summary>
            // ReSharper disable once IdentifierTypo
            // ReSharper disable once InconsistentNaming (this is the name of the interop enum from http://msdn.microsoft.com/en-us/library/system.reflection.assemblyversioncompatibility.aspx)
            RootEx = 0x80
        }

        /// <summary>
        /// A flags enum for the fusion assembly names.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Definitely needs to be here.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1713:EventsShouldNotHaveBeforeOrAfterPrefix", Justification = "This is the name of the interop enum from http://msdn.microsoft.com/en-us/library/system.reflection.assemblyversioncompatibility.aspx")]
        [SuppressMessage("Microsoft.Maintainability", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "This is the name of the interop enum from http://msdn.microsoft.com/en-us/library/system.reflection.assemblyversioncompatibility.aspx")]
        [Flags]
        private enum AssemblyNameDisplayFlags
        {
            /// <summary>
            /// Display name includes version.
            /// </summary>
            Version = 0x1,

            /// <summary>
            /// Display name includes culture.
            /// </summary>
            Culture = 0x2,

            /// <summary>
            /// Display name includes public key token.
            /// </summary>
            PublicKeyToken = 0x4,

            /// <summary>
            /// Display name includes EncodedPublicKey.
            /// </summary>
            PublicKey = 0x8,

            /// <summary>
            /// Custom data appended to the display name.
            /// </summary>
            // ReSharper disable once IdentifierTypo
            Custom = 0x10,

            /// <summary>
            /// Display name includes processor architecture.
            /// </summary>
            ProcessorArchitecture = 0x20,

            /// <summary>
            /// Display name includes language id.
            /// </summary>
            LanguageId = 0x40,

            /// <summary>
            /// Display name includes retargetable flag.
            /// </summary>
            Retarget = 0x80,

            /// <summary>
            /// Display name includes config mask.
            /// </summary>
            ConfigurationMask = 0x100,

            /// <summary>
            /// Display name includes MVID.
            /// </summary>
            Mvid = 0x200,

            /// <summary>
            /// Display name includes ContentType.
            /// </summary>
            ContentType = 0x400,
        }

        /// <summary>
        /// A const for the fusion assembly name flags we're going to use.
        /// This is used by all the GetDisplayName calls.
        /// </summary>
        private const AssemblyNameDisplayFlags FlagForParsingAssemblyDisplayName =
            AssemblyNameDisplayFlags.Version |
            AssemblyNameDisplayFlags.Culture |
            AssemblyNameDisplayFlags.PublicKeyToken |
            AssemblyNameDisplayFlags.ProcessorArchitecture;

        /// <summary>
        /// Holds the result of calling <see cref="GetGacAssemblyNames"/>. Prevents recalculation of very expensive COM.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Underling field is only ever read.")]
        private readonly Lazy<List<AssemblyName>> _assemblyNames;
    }
}

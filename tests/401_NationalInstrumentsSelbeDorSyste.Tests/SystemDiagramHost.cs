/*
 * Builds a system diagram file in a composition host assembled from filtered type catalogs, hands
 * out the file's system model facade, and round-trips a file through save and parse.
 * CreateSystemDiagram has to come first: Facade and SaveAndReadBack both take a file it made, and
 * SaveAndReadBack parses into the original file's own host, so the read-back diagram resolves the
 * same exported types. LoadableTypes and Loads drop every type whose reflection throws, so a
 * partly loadable assembly still contributes the rest of its types.
 */
using System;
using System.IO;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.SelbeDor.SystemDesigner.Tests
{
    /// <summary>
    /// A system diagram in a composition host over the system designer's (341), the desktop (023) and PXI (323) kinds and the
    /// plug-ins' exported types (401 SelbeDor, 285 DAQmx, 297 function generators), as 341's system-diagram test builds it.
    /// </summary>
    internal static class SystemDiagramHost
    {
        public static SourceFile CreateSystemDiagram()
        {
            // Each assembly is reached through one of its types, and only the types LoadableTypes
            // keeps from it go into the catalogs given to the host.
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxiModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(SystemModel.GALTAVO4065CatalogItem).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(Fgen.SystemDesign.plugin.SystemModel.FgenPxiModuleKind).Assembly)));
            // The definition is created in the same host, so its facade works over these catalogs'
            // exports.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            return SystemDesignHost.CreateSystemDesignFile(host, definition);
        }

        /// <summary>
        /// The main definition is cast back to SystemDesignDefinition, so the file passed in must
        /// come from CreateSystemDiagram or SaveAndReadBack.
        /// </summary>
        public static IFacade Facade(SourceFile file) => ((SystemDesignDefinition)file.MainDefinition).SystemModelFacade;

        // The file as saved (the universal generator) and read back (the source file parser) in the same host.
        public static SourceFile SaveAndReadBack(SourceFile file)
        {
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Writing leaves the stream at its end, so it is rewound or the parser would read
            // nothing.
            stream.Position = 0;
            // The loaded file shares the original's host and referencing envoy, so parsed elements
            // resolve against the same catalogs.
            var loaded = new SourceFile(file.Host, file.ReferencingEnvoy);
            // Transaction recording is disabled for the parse, so loading the file is not recorded
            // as a transaction.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(file.Host, stream, "System.gsd", false).ParseSourceFile(loaded, out _);
            }
            return loaded;
        }

        // The types that load without WPF (Mono has none), as 341's system diagram test takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // When some types fail to load, the exception's Types array still holds the loaded
                // ones, with null in place of each failed one; the null check below removes those.
                types = e.Types;
            }
            // A type is also dropped when its namespace contains .Design, when reflecting over it
            // throws, or when its name is one of the three excluded service builders.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        /// <summary>
        /// Reports whether reading all of a type's fields, properties, methods and inherited custom
        /// attributes succeeds; any exception, such as an unloadable dependency, makes it false.
        /// </summary>
        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all);
                // Custom attributes are instantiated here, so an attribute whose type cannot load
                // is caught as well.
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

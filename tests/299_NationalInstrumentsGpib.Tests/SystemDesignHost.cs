using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Tests.SystemDesign
{
    /// <summary>
    /// The system designer's host as tests/341 builds it: the system designer's types with the given plug-ins' catalogs and the
    /// compiler services that the system file's envoy binds; the system file's envoy has the system design's model type and
    /// is bound to its file, as in the product, so the system diagram's rules run on it.
    /// </summary>
    internal static class SystemDesignHost
    {
        public static ICompositionHost NewHost(params ComposablePartCatalog[] plugins)
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(plugins.Concat(new ComposablePartCatalog[]
            {
                new TypeCatalog(Types(typeof(SystemDesignDefinition).Assembly)),
                new TypeCatalog(Types(typeof(NationalInstruments.Compiler.CompilerServiceFactory).Assembly)
                    .Where(type => type.Namespace == "NationalInstruments.Compiler" || type.Namespace == "NationalInstruments.CommonModel")),
                new TypeCatalog(typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.StockDiagramUIResources", true),
                    typeof(CompositionHost), typeof(TaskSchedulerManager)),
            })));
            // The host's activity manager, not started: starting it hooks the WPF dispatcher, which Mono lacks.
            var batch = new CompositionBatch();
            var activities = new ScheduledActivityManager { Host = host };
            batch.AddExportedValue<IScheduledActivityManager>(activities);
            batch.AddExportedValue(activities);
            batch.AddExportedValue<NationalInstruments.Compiler.ISourceModelLoader>(new NationalInstruments.Compiler.SourceModelLoader());
            host.Compose(batch);
            return host;
        }

        public static SourceFile CreateSystemDesignFile(ICompositionHost host, SystemDesignDefinition definition)
        {
            var project = new Project(host, new FileStorageManager(), System.IO.Path.Combine(System.IO.Path.GetTempPath(), "System.lvproject"));
            var envoy = new SourceFileReference { ModelDefinitionType = SystemDesignDefinition.ModelDefinitionTypeKeyword };
            SourceFile file = null;
            // The envoy comes with its file, as a new file's does: the project's rules bind its services when it is added.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("System.gsd");
                project.AddEnvoy(envoy);
                file = SourceFile.Create(host, definition, envoy);
                envoy.SetReferencedFile(file);
            });
            return file;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] Types(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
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

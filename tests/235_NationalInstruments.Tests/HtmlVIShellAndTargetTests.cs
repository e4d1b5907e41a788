/*
 * Checks two web VI hooks. The first test exports the web VI push command content into a small
 * host and makes a web VI and a plain VI under one scope. It then asks that content whether
 * debugging commands can run on an edit site whose active document is each VI's envoy. The second
 * test builds a system design host from the desktop system model types and the desktop target
 * envoy creation service builder. It instantiates a desktop computer and checks the binding
 * keywords calculated for its host target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Restricted.HtmlVI.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.HtmlVI.Tests
{
    /// <summary>
    /// The shell asks the exported push content of the edit control whether a command can run: on a web VI's edit site
    /// automatic error handling can't; other commands, and a plain VI's site, keep the default answer.
    /// </summary>
    public class HtmlVIPushCommandContentTests
    {
        [Fact]
        public void AutomaticErrorHandlingCannotRunOnAWebVIOnly()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager), typeof(VIDocumentType), typeof(VirtualInstrument), typeof(HtmlVIPushCommandContent),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            // The content is found by its type among all exported IPushCommandContent values;
            // Single requires exactly one.
            var content = host.GetExports<IPushCommandContent>().Select(export => export.Value).OfType<HtmlVIPushCommandContent>().Single();
            var project = new Project(host, null, null);
            Envoy web = null, plain = null;
            project.TransactionManager.TransactTopLevel("New VIs", TransactionPurpose.User, () =>
            {
                var scope = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Web Server")).Envoy;
                web = project.CreateNewFile(scope, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Page.gviweb",
                    NameUniqueness.LocalToScope, HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)).Envoy;
                // A default binding keyword makes Main.gvi a plain VI, the case that must keep the
                // default answer.
                plain = project.CreateNewFile(scope, EnvoyCreateInfo.CreateForNew(VirtualInstrument.ModelDefinitionTypeKeyword, "Main.gvi",
                    NameUniqueness.LocalToScope, default(BindingKeyword))).Envoy;
            });
            // Builds a fresh edit site for each call and returns CanExecuteCommand's answer;
            // handled must be passed by ref, and the test ignores its value.
            Func<Envoy, ICommandEx, bool> canExecute = (envoy, command) =>
            {
                // The VI's own document needs WPF, which Mono lacks: a plain document of the envoy stands active.
                var site = new DocumentEditSite(host) { DocumentEditor = new DocumentEditor(new Document(envoy, host.GetSharedExportedValue<IDocumentManager>())) };
                bool handled = false;
                return content.CanExecuteCommand(command, null, null, site, ref handled);
            };

            // Only this pair is refused: a different debugging command on the web VI, and the same
            // command on the plain VI, are both allowed.
            Assert.False(canExecute(web, DebuggingCommands.AutomaticErrorHandling));
            Assert.True(canExecute(web, DebuggingCommands.HighlightExecution));
            Assert.True(canExecute(plain, DebuggingCommands.AutomaticErrorHandling));
        }
    }

    /// <summary>
    /// A desktop host target placed on a system diagram lets HTML panel envoys bind under it: the keyword its envoys get
    /// includes the HTML panel's.
    /// </summary>
    public class HtmlVIDesktopTargetTests
    {
        [Fact]
        public void ADesktopComputersEnvoyKeywordsIncludeTheHtmlPanels()
        {
            // The first catalog takes every type in HostTargetKind's namespace, so the desktop
            // system model parts come in without being listed one by one.
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(typeof(HostTargetKind).Assembly.GetTypes().Where(type => type.Namespace == typeof(HostTargetKind).Namespace)),
                new TypeCatalog(typeof(DesktopTargetEnvoyCreationServiceBuilder)));
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            var facade = definition.SystemModelFacade;
            IProcess computer, target;
            // The computer is instantiated inside a committed transaction of the system model
            // facade.
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                computer = facade.Instantiate(DesktopCatalogItem.Name);
                transaction.Commit();
            }
            // Single requires exactly one process of host target kind among the computer and its
            // descendants.
            target = computer.SelfAndDescendantContent.OfType<IProcess>().Single(process => process.IsKind<HostTargetKind>());

            // Keywords are compared as strings, calculated for the target with null as the second
            // argument.
            Assert.Contains(HtmlFrontPanelConstants.PanelBindingKeywordString,
                EnvoyBindingKeywordService.CalculateBindingKeywords(target, null).Select(keyword => keyword.ToString()));
        }
    }
}

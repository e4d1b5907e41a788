/*
 * Supplies the guided help tests with a composition host and with helpers that build source file
 * XML. TheProduct exports the product-side interfaces with fixed, minimal answers, plus a document
 * manager that is a proxy answering only ActiveProject. GuidedHelpHost composes the guided help
 * assembly with the source model types and TheProduct. It loads a definition by wrapping it in a
 * SourceFile and a Namespace, keeps the loaded file, and runs each edit on that file inside a
 * committed user transaction. The static helpers concatenate slide and part XML into the tests'
 * activities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.GuidedHelpFramework.Model.Tests
{
    // What the program that loads the guided help hands in: the product's settings and paths, and the shell's
    // document manager with the active project (empty: no media archive in it).
    [Export(typeof(IConfigTokens))]
    [Export(typeof(IProductInfo))]
    [Export(typeof(IRelativePathSupport))]
    [Export(typeof(IPseudoPaths))]
    [Export(typeof(IClientWrapper))]
    public sealed class TheProduct : IConfigTokens, IProductInfo, IRelativePathSupport, IPseudoPaths, IClientWrapper
    {
        public string GuidedHelpPrivateKey { get; set; }

        public bool AllowOver30MB
        {
            get { return false; }
        }

        public Dictionary<string, string> ProductInfo { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Returns the path unchanged, so paths stored in a model are exactly the ones given.
        /// </summary>
        public string Agnosticize(string path)
        {
            return path;
        }

        public string AbsolutizeMediaDictionaryPath(string path)
        {
            // Relative paths resolve under the temporary directory. Path.Combine returns path
            // itself when path is rooted.
            return Path.Combine(Path.GetTempPath(), path);
        }

        public string WebServerDirectory
        {
            get { return "ShowMe"; }
        }

        public Uri GetUriForWebServer(string path)
        {
            return new Uri("http://localhost/" + path);
        }

        /// <summary>
        /// Each read builds a new proxy over a new, empty Project, so two reads never share a
        /// project.
        /// </summary>
        [Export(typeof(IDocumentManager))]
        public IDocumentManager DocumentManager
        {
            get { return DocumentManagerOf(new Project()); }
        }

        public static IDocumentManager DocumentManagerOf(Project project)
        {
            // The RealProxy's transparent proxy is cast to IDocumentManager, and every call on it
            // is routed to Invoke below.
            return (IDocumentManager)new ActiveProjectOnly(project).GetTransparentProxy();
        }

        /// <summary>
        /// Stands in for IDocumentManager and answers only the ActiveProject getter, returning the
        /// project given to the constructor.
        /// </summary>
        private sealed class ActiveProjectOnly : RealProxy
        {
            private readonly Project _project;

            public ActiveProjectOnly(Project project)
                : base(typeof(IDocumentManager))
            {
                _project = project;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                // A property read arrives as a call to its get_ accessor. Any other member throws
                // NotSupportedException with the member's name, so a test that reaches beyond
                // ActiveProject fails visibly.
                if (call.MethodName != "get_ActiveProject")
                {
                    throw new NotSupportedException(call.MethodName);
                }
                // The ReturnMessage carries the project as the return value, with no out
                // arguments.
                return new ReturnMessage(_project, null, 0, call.LogicalCallContext, call);
            }
        }
    }

    // A composition of the guided help's parts with the source model's file and parser, as the editor composes them.
    public sealed class GuidedHelpHost : IDisposable
    {
        public const string ActivityNamespace = "http://www.ni.com/Activity.xsd";

        // The application starts its log once, before anything else (134's start).
        static GuidedHelpHost()
        {
            X3Log.Initialize();
        }

        public GuidedHelpHost()
        {
            // The AssemblyCatalog brings in the guided help assembly's parts. The TypeCatalog adds
            // the composition host, the source file, its parser and TheProduct's exports.
            Host = CompositionHost.InitializeWithCatalog(new AggregateCatalog(
                new AssemblyCatalog(typeof(GuidedHelp).Assembly),
                new TypeCatalog(typeof(CompositionHost), typeof(SourceFile), typeof(SourceFileParser), typeof(TheProduct))));
        }

        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Set by Load. Edit works on the most recently loaded file, so Load must run first.
        /// </summary>
        public SourceFile File { get; private set; }

        public void Dispose()
        {
            Host.Dispose();
        }

        // Reads a source file holding one definition, as the document manager opens a file.
        public GuidedHelp Load(string definitionXml)
        {
            // The definition goes inside a namespace named Lessons, within a SourceFile root
            // stamped with the current version.
            string xml = "<SourceFile Version=\"" + SourceFile.CurrentVersion + "\"><Namespace Name=\"Lessons\">" + definitionXml + "</Namespace></SourceFile>";
            File = Host.CreateInstance<SourceFile>();
            // The XML is encoded as UTF-8 into a memory stream and parsed with default parser
            // options.
            File.Load(new MemoryStream(Encoding.UTF8.GetBytes(xml)), new ModelParserOptions());
            // The cast throws InvalidCastException if the main definition is not a GuidedHelp.
            return (GuidedHelp)File.MainDefinition;
        }

        public GuidedHelpModel LoadActivity(string slidesXml, string mediaXml = "")
        {
            // mediaXml is placed after Slides inside the Activity, for example a MediaDictionary
            // element. It is empty by default.
            return Load("<Activity xmlns=\"" + ActivityNamespace + "\"><Slides>" + slidesXml + "</Slides>" + mediaXml + "</Activity>").GuidedHelpModel;
        }

        public void Edit(Action edit)
        {
            // If edit throws, Commit is skipped and the transaction is disposed without being
            // committed.
            using (var transaction = File.TransactionManager.BeginTransaction("edit", TransactionPurpose.User))
            {
                edit();
                transaction.Commit();
            }
        }

        /// <summary>
        /// attributes are inserted raw after TemplateID, and children, when given, are wrapped in a
        /// Children element. No value is escaped, so names and attributes must not contain quotes
        /// or angle brackets.
        /// </summary>
        public static string Slide(string name, string template, string parts, string attributes = "", string children = null)
        {
            return "<Slide SlideName=\"" + name + "\" TemplateID=\"" + template + "\" " + attributes + ">" + parts
                + (children == null ? string.Empty : "<Children>" + children + "</Children>") + "</Slide>";
        }

        public static string Title(string text)
        {
            // The title text travels in the Tag of an empty XAML StackPanel, which is why the
            // tests look for it in Text with Contains.
            return "<SimpleData UniqueID=\"RichTextTitle\" Version=\"0\" UserEditable=\"False\" WideControl=\"False\"><Text>"
                + "<StackPanel xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Tag=\"" + text + "\" /></Text></SimpleData>";
        }

        /// <summary>
        /// A part with UniqueID Empty and no content, used to fill a template's remaining slots.
        /// </summary>
        public const string Empty = "<SimpleData UniqueID=\"Empty\" Version=\"0\" />";

        public static string Names(IEnumerable<Slide> slides)
        {
            // Joins slide names with commas, for example "Intro,Build", so order can be checked in
            // a single comparison.
            return string.Join(",", slides.Select(slide => slide.SlideProperties.SlideName));
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.DFIRVIModelTranslation;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Aggregation;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.WireRouting.HighTowerRouting;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target.Tests
{
    /// <summary>The device link the X3 editor's device model exports (077): a brick of a runtime type, or none.</summary>
    public sealed class Device : ITargetCommunication
    {
        public Device(string runtimeType)
        {
            RuntimeType = runtimeType;
        }

        public List<string> Calls { get; } = new List<string>();

        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        public bool IsDeviceSelected => RuntimeType != null;

        public string RuntimeType { get; set; }

        public string Name => IsDeviceSelected ? "EV3" : null;

        public event EventHandler<TargetStatusChangedEventArgs> OnTargetStatusChanged;

        public void DownloadFile(string fileName, byte[] data)
        {
            if (!IsDeviceSelected)
            {
                throw new IOException("No brick is connected.");
            }
            Files[fileName] = data;
            Calls.Add("Download " + fileName);
        }

        public void StartProgram(string fileName, string topVIName) => Calls.Add("Start " + fileName + " " + topVIName);

        public void StopProgram(string fileName) => Calls.Add("Stop " + fileName);

        /// <summary>The program ends on the brick, which tells the editor its state.</summary>
        public void Ends(string fileName) =>
            OnTargetStatusChanged?.Invoke(this, new TargetStatusChangedEventArgs { ModuleName = fileName, State = VIExecutionState.viIdle });

        public void ReadTargetMemory(int segment, int targetOffset, int count, bool isHandle, ReadCompletedEventHandler handler) => throw new NotSupportedException();

        public void WriteTargetMemory(int segment, int targetOffset, byte[] buffer) => throw new NotSupportedException();
    }

    /// <summary>The X3 project's deployment folder (the project instance of the editor exports it).</summary>
    public sealed class DeploymentInfo : IProvideProjectDeploymentInfo
    {
        public string DeploymentFolderName => "Robot.ev3";
    }

    /// <summary>The VI's document as the shell opens it.</summary>
    public sealed class OpenDocument : Document
    {
        public override IDocumentEditControlInfo CreatePrimaryEditControl() => throw new NotSupportedException();
    }

    /// <summary>
    /// The X3 editor's wiring of its VIs, a project service of the VI's project item (077's X3 wiring behavior, which
    /// is not built yet).
    /// </summary>
    [ExportProjectService("NationalInstruments.SourceModel.Modeling.IWiringBehavior")]
    [BindsToModelDefinitionType(VirtualInstrument.VIDocumentTypeIdentifier)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class Wiring : VirtualInstrumentWiringBehavior, IProjectService
    {
        public void Attach(Envoy associatedItem)
        {
        }

        public void Detach()
        {
        }

        public void OnProjectSave()
        {
        }
    }

    /// <summary>The shell's document manager, which the program hands in: it answers the members named, and refuses the rest.</summary>
    public sealed class DocumentManager : RealProxy
    {
        private readonly Func<Project> _project;
        private readonly Func<Document> _document;

        public DocumentManager(Func<Project> project, Func<Document> document)
            : base(typeof(IDocumentManager))
        {
            _project = project;
            _document = document;
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            object result;
            switch (call.MethodName)
            {
                case "get_ActiveProject":
                    result = _project();
                    break;
                case "GetDocumentByName":
                    result = _document();
                    break;
                default:
                    throw new NotSupportedException(call.MethodName);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// A VI made through the VI model in a project whose default target is the VI virtual machine (as the X3 feature set
    /// makes a new project), compiled on the target's compiler services as the VI compiler service compiles it.
    /// </summary>
    public abstract class TargetHarness : IDisposable
    {
        protected readonly string _directory = Path.Combine(Path.GetTempPath(), "vivm" + Guid.NewGuid().ToString("N"));
        protected readonly ICompositionHost _host;
        protected readonly Device _device = new Device("PBR");
        protected Project _project;
        protected SourceFileReference _reference;
        protected VirtualInstrument _vi;

        protected TargetHarness()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser), typeof(Project), typeof(TargetEnvoy),
                typeof(SourceFileReference), typeof(RootScope), typeof(DefaultTarget), typeof(DefaultTargetParser), typeof(AsyncTransactionAvoider),
                typeof(VirtualInstrument), typeof(VirtualInstrumentWiringBehavior), typeof(Wiring), typeof(HightowerRouter), typeof(HightowerRoutingAlgorithm)));
            // The translation's parts and the target's, catalogued as the host catalogs a component's.
            _host.AddToComposition(typeof(DFIRBuilder).Assembly);
            _host.AddToComposition(typeof(CompileTarget).Assembly);
            var program = new CompositionBatch();
            program.AddExportedValue<ITargetCommunication>(_device);
            program.AddExportedValue<IProvideProjectDeploymentInfo>(new DeploymentInfo());
            program.AddExportedValue((IDocumentManager)new DocumentManager(() => _project, () =>
            {
                var document = new OpenDocument();
                document.InitializeToEnvoy(_reference);
                return document;
            }).GetTransparentProxy());
            _host.Compose(program);

            // The VI is made off the host's thread, as a file loaded in the background is (Mono has no WPF for its panel).
            var thread = new Thread(() =>
            {
                SourceFile file = Project.CreateNewProject(_host, null);
                _project = (Project)file.MainDefinition;
                using (var transaction = file.TransactionManager.BeginTransaction("new", TransactionPurpose.User))
                {
                    _project.DefaultTarget = _project.AddNewTarget("VIVMTarget", new QualifiedName("VI Virtual Machine"));
                    _reference = _project.AddNewSourceFileReference(VirtualInstrument.VIDocumentTypeIdentifier, new QualifiedName("Main.vix"));
                    transaction.Commit();
                }
                _vi = (VirtualInstrument)_reference.ReferencedFile.MainDefinition;
            });
            thread.Start();
            thread.Join();
        }

        /// <summary>Another VI of the project, made off the host's thread as the first is.</summary>
        protected VirtualInstrument AddVI(string name)
        {
            VirtualInstrument vi = null;
            var thread = new Thread(() =>
            {
                using (var transaction = _project.TransactionManager.BeginTransaction("new", TransactionPurpose.User))
                {
                    vi = (VirtualInstrument)_project.AddNewSourceFileReference(VirtualInstrument.VIDocumentTypeIdentifier, new QualifiedName(name)).ReferencedFile.MainDefinition;
                    transaction.Commit();
                }
            });
            thread.Start();
            thread.Join();
            return vi;
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        protected void Edit(Action change)
        {
            using (var transaction = _vi.TransactionManager.BeginTransaction("edit", TransactionPurpose.User))
            {
                change();
                transaction.Commit();
            }
        }

        protected static WireableTerminal Input(Node node, int index = 0) => node.WireableTerminals.Where(t => t.Direction == Direction.Input).ElementAt(index);

        protected static WireableTerminal Output(Node node) => node.WireableTerminals.First(t => t.Direction == Direction.Output);

        /// <summary>x + y -> sum, with x and y controls and sum an indicator.</summary>
        protected DataAccessor[] MakeSum()
        {
            DataAccessor x = null, y = null, sum = null;
            var add = new Primitive();
            Edit(() =>
            {
                x = DataAccessor.Create(_vi, _vi.BlockDiagram, "x", BuiltinDataType.Int32, true, 40, 40);
                y = DataAccessor.Create(_vi, _vi.BlockDiagram, "y", BuiltinDataType.Int32, true, 2, 2);
                sum = DataAccessor.Create(_vi, _vi.BlockDiagram, "sum", BuiltinDataType.Int32, false, 0, 0);
                _vi.BlockDiagram.Children.Add(add);
                add.Kind = PrimitiveKind.Add;
                add.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "x", PrimitiveGeometries.Input1TerminalGeometry));
                add.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "y", PrimitiveGeometries.Input2TerminalGeometry));
                add.Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Void, "x+y", PrimitiveGeometries.Output1TerminalGeometry));
            });
            Edit(() => _vi.BlockDiagram.WireBetween(x.WireableTerminals.Single(), add.WireableTerminals.ElementAt(0)));
            Edit(() => _vi.BlockDiagram.WireBetween(y.WireableTerminals.Single(), add.WireableTerminals.ElementAt(1)));
            Edit(() => _vi.BlockDiagram.WireBetween(add.WireableTerminals.ElementAt(2), sum.WireableTerminals.Single()));
            return new[] { x, y, sum };
        }

        /// <summary>The target's compiler services, bound to the project's target as the VI compiler service finds them.</summary>
        protected ITargetCompilerServices Services => _project.DefaultTarget.QueryService<ITargetCompilerServices>().Single();

        /// <summary>The compile as the VI compiler service runs it: compiled, deployed, the VI got by its name.</summary>
        protected IExecutionVI CompileAndDeploy(out BuiltPackage package, out IDeployedPackage deployed)
        {
            var services = Services;
            package = (BuiltPackage)services.CompileTarget.Compile(new VICompileSpec(_vi, services.CompileTarget));
            deployed = services.DeployTarget.Deploy(package);
            return services.ExecutionTarget.GetVI(deployed, _vi.Name.ToString());
        }
    }
}

/*
 * CreateDeployer wires a RemoteNativeTargetDeployer to a dispatcher over the capturing endpoint
 * and connected manager from the attach handler tests, plus an errors fake and a session fake.
 * Most tests start a deploy, inspect the captured message, then feed an ack through
 * dispatcher.RouteMessage to finish the pending task. The ack must be routed after the deploy
 * call, which waits for it. Further tests cover error-text formatting, package naming,
 * configuration property strings, a package the deployer refuses and a failed run of a built
 * application.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The remote target's deployer: a built image goes down in a download-image message and is deployed
    /// only when the target's download ack says so; the device itself is the boundary.
    /// </summary>
    public class DeployerTests
    {
        private sealed class TargetErrors : IRemoteErrorsService
        {
            /// <summary>
            /// "bad type" is listed twice so the failure message has to count repeats: 2 for it and
            /// 1 for "no memory".
            /// </summary>
            public Task<IList<string>> QueryErrorAsync() => Task.FromResult<IList<string>>(new[] { "bad type", "bad type", "no memory" });
        }

        /// <summary>
        /// Reports a connection but no session; the event accessors discard handlers.
        /// </summary>
        private sealed class Session : IInteractiveSessionStateService
        {
            public bool HasConnection => true;
            public event System.EventHandler<InteractiveSessionStateChangedEventArgs> InteractiveSessionStateChanged { add { } remove { } }
            public InteractiveSessionState CurrentInteractiveSessionState => InteractiveSessionState.NoSession;
            public string LastDisconnectReason => string.Empty;
            public Task RequestDisconnectAsync(string disconnectReason) => Task.FromResult(0);
        }

        private static (RemoteNativeTargetDeployer, ProtocolMessageDispatcher, AttachHandlerTests.CapturingEndpoint) CreateDeployer()
        {
            var endpoint = new AttachHandlerTests.CapturingEndpoint();
            var manager = new AttachHandlerTests.ConnectedManager();
            var dispatcher = ProtocolMessageDispatcher.Create(manager, endpoint);
            var deployer = new RemoteNativeTargetDeployer(null, null, null, dispatcher, manager, new TargetErrors(), null, null, null, null, null, new Session());
            return (deployer, dispatcher, endpoint);
        }

        /// <summary>
        /// Wraps the given bytes as the flattened buffer of a type package named Point.gtype; the
        /// deploy tests find these bytes in the sent message.
        /// </summary>
        private static NativeTypeBuiltPackage CreateTypePackage(byte[] image)
        {
            var name = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "Point.gtype" }), null);
            var written = new MemoryStream();
            written.Write(image, 0, image.Length);
            return new NativeTypeBuiltPackage(new CompileSpecification(name, null), QualifiedName.Empty,
                new ManagedFlattenedObjectBuffer(written), 1, Enumerable.Empty<CompileSpecification>(), Enumerable.Empty<CompileSpecification>(), null);
        }

        /// <summary>
        /// An ack as the target would send it: ErrorCode 0 accepts the image, a nonzero code
        /// refuses it.
        /// </summary>
        private static MessageHeader Ack(int errorCode) => new MessageHeader(ByteOrder.BigEndian) { OpCode = OpCode.DownLoadAck, ErrorCode = errorCode };

        [Fact]
        public async Task Image_GoesDownInADownLoadMessage_AndIsDeployedOnceOnTheTargetsAck()
        {
            var (deployer, dispatcher, endpoint) = CreateDeployer();
            var package = CreateTypePackage(new byte[] { 7, 8, 9 });

            var deploy = deployer.DeploySinglePackageAsync(package, true);
            // The task stays pending until the target's ack is routed.
            Assert.False(deploy.IsCompleted);
            var sent = new MessageHeader(ByteOrder.BigEndian);
            ((IOpCodeBasedMessageWriter)endpoint.Sent.Single()).WriteMessageToHeader(sent);
            Assert.Equal(OpCode.DownLoadImage, sent.OpCode);
            var tail = sent.GetTailDeserializer();
            // A length-prefixed block comes before the image and is read and discarded; then come
            // the image size and the image bytes.
            tail.ReadBytes((int)tail.ReadUnsigned32(ByteOrder.BigEndian));
            Assert.Equal(3, tail.ReadSigned32(ByteOrder.BigEndian));
            Assert.Equal(new byte[] { 7, 8, 9 }, tail.ReadBytes(3));

            // RouteMessage returns true because the pending deploy takes the ack.
            Assert.True(dispatcher.RouteMessage(Ack(0)));
            Assert.IsType<NativeTypeDeployedPackage>(await deploy);

            // Already on the target: nothing more goes down.
            await deployer.DeploySinglePackageAsync(package, true);
            Assert.Single(endpoint.Sent);
        }

        [Fact]
        public async Task TargetRefusingTheImage_FailsTheDeploy_WithItsErrorCodeAndErrors_AndLeavesItUndeployed()
        {
            var (deployer, dispatcher, endpoint) = CreateDeployer();
            var package = CreateTypePackage(new byte[] { 1 });

            var deploy = deployer.DeploySinglePackageAsync(package, true);
            // A nonzero ack fails the deploy with DeployFailedException. Its message carries the
            // code in parentheses and each distinct error from TargetErrors with its count.
            dispatcher.RouteMessage(Ack(-1003));
            var error = await Assert.ThrowsAsync<DeployFailedException>(() => deploy);
            Assert.Contains("(-1003)", error.Message);
            Assert.Contains("2 times = “bad type”", error.Message);
            Assert.Contains("1 times = “no memory”", error.Message);

            // The failed image goes down again (a second message), so the failure left the package
            // undeployed; a zero ack then lets the retry finish.
            var retry = deployer.DeploySinglePackageAsync(package, true);
            Assert.Equal(2, endpoint.Sent.Count);
            dispatcher.RouteMessage(Ack(0));
            await retry;
        }

        [Fact]
        public void TargetErrorText_FillsTheDescriptionsPlaceholderOnce_AndOtherwiseFollowsTheDescription()
        {
            // A "%s" in the description is replaced by the argument; a description without one, as
            // for code 1, gets the argument after ": ".
            Assert.Equal("Missing x.dll", ProtocolRemoteErrorsBuilderMediator.FormatMessage("Missing %s", ProtocolRemoteErrorsBuilderMediator.RtTargetDllMissing, "x.dll"));
            Assert.Equal("bad type: in Main", ProtocolRemoteErrorsBuilderMediator.FormatMessage("bad type", 1, "in Main"));
        }

        [Fact]
        public async Task UnloadAll_CleansTheTargetsTestSet_AndTheNextDeploySendsTheImageAgain()
        {
            var (deployer, dispatcher, endpoint) = CreateDeployer();
            var package = CreateTypePackage(new byte[] { 5 });
            var deploy = deployer.DeploySinglePackageAsync(package, true);
            dispatcher.RouteMessage(Ack(0));
            await deploy;

            // Unloading sends CleanUpTestSet and stays pending until CleanedUpTestSet is routed
            // back.
            var unload = deployer.UnloadAllAsync();
            var sent = new MessageHeader(ByteOrder.BigEndian);
            ((IOpCodeBasedMessageWriter)endpoint.Sent.Last()).WriteMessageToHeader(sent);
            Assert.Equal(OpCode.CleanUpTestSet, sent.OpCode);
            Assert.False(unload.IsCompleted);
            dispatcher.RouteMessage(new MessageHeader(ByteOrder.BigEndian) { OpCode = OpCode.CleanedUpTestSet });
            await unload;

            // After the unload the package counts as undeployed, so its image is sent again:
            // image, clean-up, image gives 3 messages.
            _ = deployer.DeploySinglePackageAsync(package, true);
            Assert.Equal(3, endpoint.Sent.Count);
        }

        [Fact]
        public async Task PackageTheTargetCannotRun_IsRefused_WithoutSendingAnything()
        {
            var (deployer, _, endpoint) = CreateDeployer();
            var name = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "Other" }), null);
            // The deployer knows no such package type, so it refuses it before anything is sent.
            var package = new PlaceholderPackage(new CompileSpecification(name, null));

            await Assert.ThrowsAsync<DeployFailedException>(() => deployer.DeploySinglePackageAsync(package, true));
            Assert.Empty(endpoint.Sent);
        }

        [Fact]
        public void AComponentNameWithAComma_GivesAPackageNameWithTheCommaEncoded()
        {
            var name = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "My App,v2.gcomp" }), null);
            // Per the expected name, the ".gcomp" extension is dropped, the text is lowercased,
            // the space becomes a hyphen and the comma becomes "u002c".
            Assert.Equal("nilvrtapp-my-appu002cv2", RemoteTargetComponentDeployerHelper.MakeIpkPackageName(name.DfirRootNameToRuntimeString()));
        }

        [Fact]
        public void ConfigurationValuesMadeFromLists_ReadBackAsTheirStrings()
        {
            // The string list becomes a quoted, comma-joined ini value, while the path keeps its
            // segments as an array and renders slash-joined with a leading slash under
            // LinuxPathParser.
            var access = TargetRuntimeConfigurationProperty.MakeStringArrayProperty(
                TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessList, new List<string> { "+a", "+b" });
            var path = TargetRuntimeConfigurationProperty.MakePathProperty(
                TargetRuntimeConfigurationPropertyIdentifier.BaseVirtualInstrumentPath, new List<string> { "home", "lvuser" });

            Assert.Equal("\"+a,+b\"", access.GetValueAsIniValueString(LinuxPathParser.Instance));
            Assert.Equal(new[] { "home", "lvuser" }, path.GetValueAsStringArray());
            Assert.Equal("/home/lvuser", path.GetValueAsIniValueString(LinuxPathParser.Instance));
        }

        /// <summary>A device on which running a built application fails.</summary>
        private sealed class FailingRunPackageManager : IRemoteTargetPackageManager
        {
            /// <summary>
            /// Only running fails, with a faulted IOException task; every other member throws, so
            /// the test relies on the run path alone.
            /// </summary>
            public Task<int> RunApplicationAsync(string packageName, CompileCancellationToken cancellationToken) => Task.FromException<int>(new IOException("run failed"));
            public Task InstallAsync(string packageName, string localPackageFilePath, CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task UninstallAsync(string packageName, CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task<bool> IsInstalledAsync(string packageName, CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task<IEnumerable<BuiltApplicationPackageInfo>> QueryInstalledApplicationsAsync(CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task<bool> IsRunningAsync(string packageName, CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task<BuiltApplicationTrigger> LookupTriggerModeForBuiltApplicationAsync(string packageName, CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task SetBuiltApplicationTriggerAsync(string packageName, BuiltApplicationTrigger trigger, CompileCancellationToken cancellationToken) => throw new System.NotSupportedException();
            public bool IsConnected => true;
            public event System.EventHandler ConnectedToTarget { add { } remove { } }
            public event System.EventHandler DisconnectedFromTarget { add { } remove { } }
        }

        [Fact]
        public async Task AFailedRunOfABuiltApplication_LeavesItIdle()
        {
            var name = new CompilableDefinitionName(new QualifiedName(new[] { "Project", "App.gcomp" }), null);
            var executable = new RemoteApplicationComponentExecutable(name, "App", new FailingRunPackageManager(),
                RemoteExecutionTarget.Create(null, null, null, null, QualifiedName.Empty, null, null, null, null));

            // The IOException comes out of BeginRunAsync unchanged, and the executable's state is
            // Idle afterwards.
            await Assert.ThrowsAsync<IOException>(() => executable.BeginRunAsync());
            Assert.Equal(DefaultExecutionState.Idle, executable.CurrentSimpleExecutionState);
        }

        private sealed class PlaceholderPackage : IBuiltPackage
        {
            /// <summary>
            /// A bare IBuiltPackage with no dependencies and an empty target identity, used for the
            /// refused deploy.
            /// </summary>
            public PlaceholderPackage(IRuntimeEntityIdentity identity) => RuntimeEntityIdentity = identity;
            public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }
            public QualifiedName TargetIdentity => QualifiedName.Empty;
            public BuiltPackageToken Token { get; set; }
            public IEnumerable<IRuntimeEntityIdentity> GetDependencies() => Enumerable.Empty<IRuntimeEntityIdentity>();
        }
    }
}

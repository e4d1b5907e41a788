/*
 * Drives the app's brick server client and launcher client against the launcher socket server that
 * BrickServerAndApp sets up in process. The tests check that each client's requests reach its own
 * service, and that a message from the launcher reaches only the launcher client. Each test makes
 * its own BrickServerAndApp in a using block, so the composition host is disposed even when an
 * assertion fails. Requests go through BrickServerAndApp.Request, which blocks up to the
 * ten-second Timeout for the handler's result. The fake brick service records each request it
 * handles, in order of arrival.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Xml.Serialization;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.Communication.SocketClient;
using NationalInstruments.X3.LauncherService;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.ServerInterfaces;
using Xunit;

namespace NationalInstruments.X3.BrickServerClient.Tests
{
    /// <summary>
    /// The app's brick server client as the app composes it: on the one connection to the launcher that the launcher
    /// client opens, its requests reach the brick service and the launcher client's reach the launcher's service.
    /// </summary>
    public class BrickServerClientTests
    {
        [Fact]
        public void BrickRequestsGoToTheBrickServiceOnTheLauncherClientsConnection()
        {
            using (var run = new BrickServerAndApp())
            {
                // As 082's automated test waits for the program and then stops it.
                var running = BrickServerAndApp.Request(run.BrickClient, new GetCurrentProgramNameRequest());
                Assert.Null(running.Error);
                // The fake brick service starts with this path as its running program, so the
                // first query must return it unchanged.
                Assert.Equal("../prjs/Robot/Program.rbf", Assert.IsType<GetCurrentProgramNameResponse>(running.Response).FileName);

                // This launcher request on the same app, between the brick requests, shows that
                // the launcher client's requests go to the launcher's service: Brick.Received only
                // ever gets the brick requests taken below.
                var launcher = BrickServerAndApp.Request(run.Client, new ChangeResolutionRequest { Width = 800, Height = 600 });
                Assert.IsType<ChangeResolutionResponse>(launcher.Response);

                var stopped = BrickServerAndApp.Request(run.BrickClient, new StopProgramRequest());
                Assert.Null(stopped.Error);
                Assert.IsType<BrickServerResponse>(stopped.Response);
                // StopProgramRequest sets the fake's running program to null, so the next query
                // reports a null file name. This third brick request is also recorded but is never
                // taken.
                Assert.Null(((GetCurrentProgramNameResponse)BrickServerAndApp.Request(run.BrickClient, new GetCurrentProgramNameRequest()).Response).FileName);

                // BlockingCollection defaults to a ConcurrentQueue, so these takes also check the
                // order of arrival: first the query, then the stop.
                Assert.IsType<GetCurrentProgramNameRequest>(BrickServerAndApp.Take(run.Brick.Received));
                Assert.IsType<StopProgramRequest>(BrickServerAndApp.Take(run.Brick.Received));
            }
        }

        [Fact]
        public void TheLaunchersMessagesGoToTheLauncherClientTheBrickClientRefusesThemAndOnceTheAppClosesItSendsNothing()
        {
            using (var run = new BrickServerAndApp())
            {
                // The launcher client raises OnOpenFileFromShell for the message, possibly on
                // another thread, so the file name is passed through a blocking collection and
                // awaited with Take.
                var opened = new BlockingCollection<string>();
                run.Client.OnOpenFileFromShell += (sender, e) => opened.Add(e.Filename);
                run.SocketServer.SendMessageToClients(new OpenFileFromShellMessage { Filename = "robot.ev3" });
                Assert.Equal("robot.ev3", BrickServerAndApp.Take(opened));

                using (var message = new MemoryStream())
                {
                    // The bytes are a ServerMessageList serialized with every ServerMessage class
                    // as a known type. Handing them straight to the brick client's
                    // ReceiveServerMessage must throw NotImplementedException.
                    new XmlSerializer(typeof(ServerMessageList), ServerMessage.AllClasses).Serialize(message, new ServerMessageList(new OpenFileFromShellMessage()));
                    Assert.Throws<NotImplementedException>(() => ((SocketClientBase)run.BrickClient).ReceiveServerMessage(message.ToArray()));
                }

                // Disposing the host here closes the app. The using block then calls Dispose
                // again, which disposes the host a second time, so that call must not throw.
                run.Host.Dispose();
                var afterClose = BrickServerAndApp.Request(run.BrickClient, new StopProgramRequest());
                // After the host is gone, the request's failure comes back through the handler as
                // an ObjectDisposedException in Error instead of being thrown. Received stays
                // empty because this test sent the brick nothing before.
                Assert.IsType<ObjectDisposedException>(afterClose.Error);
                Assert.Empty(run.Brick.Received);
            }
        }
    }
}

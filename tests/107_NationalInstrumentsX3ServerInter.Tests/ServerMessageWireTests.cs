/*
 * Round-trips a ServerMessageList of mixed messages through an XmlSerializer that is given
 * ServerMessage.AllClasses as its extra types. It then checks that each element comes back in the
 * same order, as the same concrete type, with its fields intact.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NationalInstruments.X3.ServerInterfaces;
using Xunit;

namespace NationalInstruments.X3.ServerInterfaces.Tests
{
    /// <summary>
    /// Server messages travel from the launcher to the app as a ServerMessageList, read by an
    /// XmlSerializer that knows only the types in ServerMessage.AllClasses (the client's Initialize).
    /// </summary>
    public class ServerMessageWireTests
    {
        private static ServerMessageList RoundTrip(ServerMessageList list)
        {
            // The extra types let the serializer write and read derived messages held in the
            // ServerMessage[] array; a derived type missing from that array makes Serialize throw.
            var serializer = new XmlSerializer(typeof(ServerMessageList), ServerMessage.AllClasses);
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, list);
                // Rewinds the stream so Deserialize reads from the start of what Serialize just
                // wrote.
                stream.Position = 0;
                return (ServerMessageList)serializer.Deserialize(stream);
            }
        }

        [Fact]
        public void EveryMessageTheLauncherSendsPassesThroughTheListSerializer()
        {
            var picked = new FileDialogFinishedMessage();
            picked.Files.AddRange(new[] { @"C:\a.ev3", @"C:\b.ev3" });
            var list = new ServerMessageList
            {
                List = new ServerMessage[]
                {
                    new OpenFileFromShellMessage { Filename = @"C:\project.ev3" },
                    picked,
                    new FileDialogFinishedMessage { Canceled = true },
                    new MenuItemSelectedMessage { SelectedItemTag = "File.Open" },
                    new GetMainMenuMessage(),
                    new ServerShuttingDownMessage()
                }
            };

            var read = RoundTrip(list).List;

            Assert.Equal(list.List.Select(m => m.GetType()), read.Select(m => m.GetType()));
            Assert.Equal(@"C:\project.ev3", ((OpenFileFromShellMessage)read[0]).Filename);
            Assert.Equal(new[] { @"C:\a.ev3", @"C:\b.ev3" }, ((FileDialogFinishedMessage)read[1]).Files);
            Assert.False(((FileDialogFinishedMessage)read[1]).Canceled);
            // A canceled dialog message built without files still reads back with an empty Files
            // list, not a null one.
            Assert.Empty(((FileDialogFinishedMessage)read[2]).Files);
            Assert.True(((FileDialogFinishedMessage)read[2]).Canceled);
            Assert.Equal("File.Open", ((MenuItemSelectedMessage)read[3]).SelectedItemTag);
        }
    }
}

/*
 * Tests the GPIB classes without the NI-488.2 driver. Creating a Board reports the missing
 * library. NotifyData is built through its serialization constructor to test the reenable-mask
 * rules, which differ for devices and boards, and a BinaryFormatter round trip that drops user
 * data it cannot serialize. AddressCollection is tested as a typed list that copies its items, and
 * GpibStatus after disposal.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace NationalInstruments.BRAROLIN.Tests
{
    public class GpibTests
    {
        // What a driver's notification hands over, built the way a deserialized NotifyData is.
        [Serializable]
        private sealed class ReceivedNotifyData : NotifyData
        {
            /// <summary>
            /// Passes straight to NotifyData's serialization constructor, so the fields come from
            /// the SerializationInfo built in For.
            /// </summary>
            private ReceivedNotifyData(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }

            public static NotifyData For(bool isBoard, object userData)
            {
                // The info is keyed to NotifyData's type, with the values the round-trip test
                // checks later: a count of 12 and IOComplete|End status.
                SerializationInfo info = new SerializationInfo(typeof(NotifyData), new FormatterConverter());
                info.AddValue("IsBoard", isBoard);
                info.AddValue("Error", GpibError.SystemError);
                info.AddValue("Count", 12);
                info.AddValue("Status", GpibStatusFlags.IOComplete | GpibStatusFlags.End);
                info.AddValue("ReenableMask", GpibStatusFlags.None);
                info.AddValue("UserData", userData);
                return new ReceivedNotifyData(info, new StreamingContext(StreamingContextStates.All));
            }
        }

        [Fact]
        public void ABoardWithoutTheDriverReportsTheMissingLibrary()
        {
            DllNotFoundException e = Assert.Throws<DllNotFoundException>(() => new Board(0));

            // The outer exception carries the driver message and wraps the original
            // DllNotFoundException.
            Assert.Contains("NI-488.2 Driver library cannot be found", e.Message);
            Assert.IsType<DllNotFoundException>(e.InnerException);
        }

        [Fact]
        public void ADeviceRearmsOnlyOnItsOwnEventsAndKeepsTheRefusedMask()
        {
            NotifyData device = ReceivedNotifyData.For(false, null);
            // A device accepts Timeout, End, DeviceServiceRequest and IOComplete as its reenable
            // mask.
            device.SetReenableMask(GpibStatusFlags.Timeout | GpibStatusFlags.End | GpibStatusFlags.DeviceServiceRequest | GpibStatusFlags.IOComplete);
            Assert.Equal(GpibStatusFlags.Timeout | GpibStatusFlags.End | GpibStatusFlags.DeviceServiceRequest | GpibStatusFlags.IOComplete, device.GetReenableMask());

            // Ready is not a device event, so the call throws InvalidOperationException wrapping a
            // GpibException with code NotifyCallbackFailedToRearm.
            InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => device.SetReenableMask(GpibStatusFlags.IOComplete | GpibStatusFlags.Ready));
            GpibException inner = Assert.IsType<GpibException>(e.InnerException);
            Assert.Equal(GpibError.NotifyCallbackFailedToRearm, inner.ErrorCode);
            Assert.Equal("The ibnotify delegate failed to rearm", e.Message);
            // Although refused, the new mask is still stored.
            Assert.Equal(GpibStatusFlags.IOComplete | GpibStatusFlags.Ready, device.GetReenableMask());
        }

        [Fact]
        public void ABoardRefusesOnlyTheFailedToRearmBit()
        {
            NotifyData board = ReceivedNotifyData.For(true, null);
            // A board accepts Ready and ControllerInCharge, which a device refuses in part.
            board.SetReenableMask(GpibStatusFlags.Ready | GpibStatusFlags.ControllerInCharge);

            // Only the failed-to-rearm bit is refused for a board.
            Assert.Throws<InvalidOperationException>(() => board.SetReenableMask(GpibStatusFlags.EventNotificationFailedToRearm));
        }

        [Fact]
        public void NotifyDataTravelsWithoutUserDataThatCannotBeSerialized()
        {
            NotifyData kept = RoundTrip(ReceivedNotifyData.For(true, "bench 3"));
            // GpibTests is not marked serializable, so this user data becomes null while the other
            // fields survive the round trip.
            NotifyData dropped = RoundTrip(ReceivedNotifyData.For(true, new GpibTests()));

            Assert.Equal("bench 3", kept.UserData);
            Assert.Null(dropped.UserData);
            Assert.Equal(12, dropped.Count);
            Assert.Equal(GpibStatusFlags.IOComplete | GpibStatusFlags.End, dropped.Status);
        }

        [Fact]
        public void AddressCollectionsHoldOnlyAddressesAndCopyTheirOwnList()
        {
            // Duplicate addresses are allowed: Address(5) appears twice.
            AddressCollection addresses = new AddressCollection(new[] { new Address(5), new Address(7, 96), new Address(5) });
            IList list = addresses;

            // Through the untyped IList, arguments that are not Address values, including null,
            // throw NotSupportedException.
            Assert.Throws<NotSupportedException>(() => list.Add(5));
            Assert.Throws<NotSupportedException>(() => list.Add(null));
            Assert.Throws<NotSupportedException>(() => list.Contains("5"));

            // The copy holds its own list, so the Remove below leaves it at 3 items.
            AddressCollection copy = new AddressCollection(addresses);
            // Remove takes only the first equal address (index 0), leaving [7/96, 5], so addresses
            // compare by value.
            addresses.Remove(new Address(5));
            Assert.Equal(2, addresses.Count);
            Assert.Equal(new Address(7, 96), addresses[0]);
            Assert.Equal(new Address(5), addresses[1]);
            Assert.Equal(3, copy.Count);
            Assert.Throws<ArgumentNullException>(() => new AddressCollection((Address[])null));
        }

        [Fact]
        public void ADisposedStatusNoLongerReadsTheDriver()
        {
            // After Dispose, ThreadStatus and ToString both throw ObjectDisposedException.
            GpibStatus status = new GpibStatus();
            status.Dispose();

            Assert.Throws<ObjectDisposedException>(() => status.ThreadStatus);
            Assert.Throws<ObjectDisposedException>(() => status.ToString());
        }

        /// <summary>
        /// Serializes and deserializes through a memory stream, so the result is a new instance
        /// built from the serialized state.
        /// </summary>
        private static NotifyData RoundTrip(NotifyData data)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, data);
                stream.Position = 0;
                return (NotifyData)formatter.Deserialize(stream);
            }
        }
    }
}

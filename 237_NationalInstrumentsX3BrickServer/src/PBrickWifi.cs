/*
 * Queries and controls a CasperDevice's Wi-Fi interface by sending direct commands that expect a
 * reply. Each operation builds a PBrickDirectCommandObject, writes an opcode, the byte 0x3 and its
 * arguments, then sends it and waits for the reply while locked on the device object. Holding that
 * lock keeps one caller's request and reply from interleaving with another caller's. Replies are
 * read by byte index: most operations treat a nonzero byte 1 as success or as the returned value,
 * while SetEncrypted and SetPin test byte 0 for 2. WaitBusy polls the device's result status so
 * that a caller can wait between these operations.
 */
using System;

using NationalInstruments.Casper;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;

namespace NationalInstruments.X3.BrickServerService.Core
{
    public static class PBrickWifi
    {
        public static bool IsPresent(CasperDevice device)
        {
            // Each call builds and disposes its own command object, so no command state is shared
            // between calls.
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.OpComGetPresent);
                command.Write((byte)0x3);
                command.WriteIntArgument(0, ArgType.GlobalOffset);
                var rtry = default(byte[]);
                lock (device)
                {
                    var init = DateTime.Now;
                    var task = device.SendMessage(command.ToArray(), true);
                    // rtry stays null when no reply arrives within the timeout.
                    var result = task.TryReceiveMessage(out rtry, 10000);
                    Console.WriteLine("Check Enable took: {0}", (DateTime.Now - init).TotalMilliseconds);
                    // The && short-circuits, so rtry is indexed only when a reply was received;
                    // the answer is true only if byte 1 of the reply is nonzero.
                    return result && (rtry[1] != 0);
                }
            }
        }

        /// <summary>
        /// Works the same way as IsPresent but sends OpComGetOnOff, so it reports the on/off state
        /// rather than presence.
        /// </summary>
        public static bool IsEnabled(CasperDevice device)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.OpComGetOnOff);
                command.Write((byte)0x3);
                command.WriteIntArgument(0, ArgType.GlobalOffset);
                var rtry = default(byte[]);
                lock (device)
                {
                    var init = DateTime.Now;
                    var task = device.SendMessage(command.ToArray(), true);
                    var result = task.TryReceiveMessage(out rtry, 10000);
                    Console.WriteLine("Check Enable took: {0}", (DateTime.Now - init).TotalMilliseconds);
                    return result && (rtry[1] != 0);
                }
            }
        }

        public static void SetEnabled(CasperDevice device, bool value)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.opComSetOnOff);
                command.Write((byte)0x3);
                // The requested state is sent as a single byte, 1 for on and 0 for off.
                command.Write((byte)(value ? 1 : 0));
                lock (device)
                {
                    var init = DateTime.Now;
                    var task = device.SendMessage(command.ToArray(), true);
                    var none = default(byte[]);
                    // The reply is awaited for up to 20000 but then discarded, so the caller
                    // receives no indication of whether the change succeeded.
                    task.TryReceiveMessage(out none, 20000);
                    Console.WriteLine("Set Enable took: {0}", (DateTime.Now - init).TotalMilliseconds);
                    return;
                }
            }
        }

        public static bool StartSearch(CasperDevice device)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.opComSetSearch);
                command.Write((byte)0x3);
                command.Write((byte)1);
                lock (device)
                {
                    var init = DateTime.Now;
                    var task = device.SendMessage(command.ToArray(), true);
                    var rtry = default(byte[]);
                    var result = task.TryReceiveMessage(out rtry, 20000);
                    Console.WriteLine("Search took: {0}", (DateTime.Now - init).TotalMilliseconds);
                    // A missing reply or a zero in byte 1 both return false.
                    return result && (rtry[1] != 0);
                }
            }
        }

        /// <summary>
        /// NumResults returns 0 when it gets no reply, so the list is then empty. Each index is
        /// fetched with its own request, and null results are skipped. For example, if NumResults
        /// reports 3 and index 1 fails, the list holds 2 items.
        /// </summary>
        public static ICollection<WifiItem> ResultsFromSearch(CasperDevice device)
        {
            var items = new List<WifiItem>();
            var numResults = NumResults(device);
            for (int i = 0; i < numResults; i++)
            {
                var result = GetSearchResult(device, i);
                if (result != null) items.Add(result);
            }
            return items;
        }

        public static bool ConnectTo(CasperDevice device, string name, string pin)
        {
            // Encryption and the pin are set only when a pin is given. Their results are only
            // logged and do not affect the return value.
            if (pin != null)
            {
                var result = SetEncrypted(device, name, true);
                Console.WriteLine("SetEncrypted: {0}", result);
                // The &= operator does not short-circuit, so SetPin is still sent when
                // SetEncrypted fails.
                result &= SetPin(device, name, pin);
                Console.WriteLine("SetPin: {0}", result);
            }
            // Passing false requests a connection rather than a disconnection; only this result is
            // returned.
            return SetConnection(device, name, false);    
        }

        public static bool WaitBusy(CasperDevice device, int waitTime)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0xA))
            {
                // The deadline is fixed before the loop starts, so the time spent on each round
                // trip counts against waitTime.
                var endTime = DateTime.Now.AddMilliseconds(waitTime);
                command.WriteOpCode(PBrickOpCode.OpComGetResult);
                command.Write((byte)0x3);
                command.WriteIntArgument(0, ArgType.Integer);
                command.WriteIntArgument(0, ArgType.GlobalOffset);
                // The serialized command is built once and reused for every poll.
                var bytes = command.ToArray();
                // Starting at 1 makes the loop send at least one poll, unless waitTime has already
                // elapsed.
                var state = (byte)1;
                while (state == 1 && DateTime.Now < endTime)
                {
                    var result = default(bool);
                    var rtry = default(byte[]);
                    // The lock is held only for one send and receive, so other callers can use the
                    // device during the 500 ms sleep between polls.
                    lock (device)
                    {
                        var task = device.SendMessage(bytes, true);
                        result = task.TryReceiveMessage(out rtry);
                    }
                    // If a poll gets no reply, state keeps its previous value and polling
                    // continues.
                    if (result) state = rtry[1];
                    if (state == 0)
                    {
                        Console.WriteLine("WaitBusy success with: {0} ms remaining", (endTime - DateTime.Now).TotalMilliseconds);
                        return true;
                    }
                    // Status 2 or 4 fails at once. Any other status that is neither 0 nor 1 also
                    // ends the loop and returns false. Example: with waitTime 2000 and a status
                    // that stays 1, about four polls run before the method returns false.
                    if (state == 2 || state == 4)
                        return false;
                    Thread.Sleep(500);
                }
                return false;
            }
        }

        /// <summary>
        /// Sends the network name and the encryption flag as one byte. The default receive timeout
        /// is used here, unlike the other setters.
        /// </summary>
        static bool SetEncrypted(CasperDevice device, string name, bool encrypted)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.opComSetEncrypt);
                command.Write((byte)0x3);
                command.WriteStringArgument(name);
                command.Write((byte)(encrypted ? 1 : 0));
                var bytes = default(byte[]);
                var result = false;
                lock (device)
                {
                    var task = device.SendMessage(command.ToArray(), true);
                    result = task.TryReceiveMessage(out bytes);
                }
                // Success requires byte 0 of the reply to equal 2; byte 1 is not examined.
                return result && (bytes[0] == 2);
            }
        }

        /// <summary>
        /// Sends the name and the pin as two string arguments and waits up to 20000 for the reply.
        /// </summary>
        static bool SetPin(CasperDevice device, string name, string pin)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.opComSetPin);
                command.Write((byte)0x3);
                command.WriteStringArgument(name);
                command.WriteStringArgument(pin);
                var bytes = default(byte[]);
                var result = false;
                lock (device)
                {
                    var task = device.SendMessage(command.ToArray(), true);
                    result = task.TryReceiveMessage(out bytes, 20000);
                }
                return result && (bytes[0] == 2);
            }
        }

        static bool SetConnection(CasperDevice device, string name, bool disconnect)
        {
            // A null name is replaced with an empty string, so WriteStringArgument never receives
            // null.
            var tryName = name ?? String.Empty;
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.opComSetConnection);
                command.Write((byte)0x3);
                command.WriteStringArgument(tryName);
                // The connect flag is inverted from the disconnect parameter: 1 connects and 0
                // disconnects.
                command.Write(!disconnect ? (byte)0x1 : (byte)0x0);
                var bytes = default(byte[]);
                var result = false;
                lock (device)
                {
                    var task = device.SendMessage(command.ToArray(), true);
                    result = task.TryReceiveMessage(out bytes, 20000);
                }
                return result && (bytes[1] != 0);
            }
        }

        /// <summary>
        /// Asks for the number of search results, waiting up to 30000 for the reply.
        /// </summary>
        static int NumResults(CasperDevice device)
        {
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 10, 0))
            {
                command.WriteOpCode(PBrickOpCode.OpComSearchItems);
                command.Write((byte)0x3);
                command.WriteIntArgument(0, ArgType.GlobalOffset);
                var rtry = default(byte[]);
                lock (device)
                {
                    var task = device.SendMessage(command.ToArray(), true);
                    var success = task.TryReceiveMessage(out rtry, 30000);
                    // The count comes from a single reply byte, so it ranges from 0 to 255; a
                    // missing reply gives 0.
                    return !success ? 0 : rtry[1];
                }
            }
        }

        static WifiItem GetSearchResult(CasperDevice device, int index)
        {
            var bytes = default(byte[]);
            var success = false;
            using (var command = new PBrickDirectCommandObject(CommandType.DirectWithReply, 40, 0))
            {
                command.WriteOpCode(PBrickOpCode.OpComSearchItem);
                command.Write((byte)0x3);
                // The result index and the value 32 are sent as integers, followed by global
                // offsets 4, 0, 1, 2 and 3.
                command.WriteIntArgument(index, ArgType.Integer);
                command.WriteIntArgument(32, ArgType.Integer);
                command.WriteIntArgument(4, ArgType.GlobalOffset);
                command.WriteIntArgument(0,  ArgType.GlobalOffset);
                command.WriteIntArgument(1,  ArgType.GlobalOffset);
                command.WriteIntArgument(2,  ArgType.GlobalOffset);
                command.WriteIntArgument(3,  ArgType.GlobalOffset);
                lock (device)
                {
                    var task = device.SendMessage(command.ToArray(), true);
                    success = task.TryReceiveMessage(out bytes);
                }
            }
            // The reply is parsed as four flag bytes at indexes 1 to 4 and a 32-byte name from
            // index 5, so it needs at least 37 bytes; anything shorter, or no reply, returns null.
            if (!success || bytes == null || bytes.Length < 5 + 32)
                return null;
            var item = new WifiItem();
            // The name is decoded as ASCII and trailing NUL characters are trimmed. For example,
            // "Home" followed by 28 zero bytes becomes "Home".
            item.SSID = Encoding.ASCII.GetString(bytes, 5, 32).TrimEnd((char)0);
            // Each nonzero flag byte sets one bit. For example, bytes 1 to 4 equal to 1, 0, 1, 1
            // give Paired | Encrypted | Visible, which is 13.
            item.State = (bytes[1] != 0 ? WifiStates.Paired : 0) |
                                 (bytes[2] != 0 ? WifiStates.Connected : 0) |
                                 (bytes[3] != 0 ? WifiStates.Encrypted : 0) |
                                 (bytes[4] != 0 ? WifiStates.Visible : 0);
            return item;
        }
    }

    public class WifiItem
    {
        public WifiStates State { get; set; }

        public string SSID { get; set; }
    }

    /// <summary>
    /// The values are distinct powers of two, so any combination can be stored in one WifiStates
    /// value.
    /// </summary>
    [Flags]
    public enum WifiStates
    {
        Paired = 1,
        Connected = 2,
        Encrypted = 4,
        Visible = 8
    }
}

/*
 * Forwards per-channel counter-input settings of one task to functions of the Native class. Each
 * method encodes the channel name with Utf8.ConvertString, makes one Native call per pass with the
 * class's handle field, and passes the returned int status to DaqException.ThrowOnError together
 * with the logger field. Settings mostly come in get, set and reset groups. Numeric and enum
 * getters zero their out value and let the native call fill it through ref, while setters pass the
 * value by copy. String getters instead loop: a first pass asks for the needed buffer size and a
 * later pass reads the text into a buffer of that size. Apart from the shared handle and logger,
 * no state is kept between calls, so the methods impose no call order of their own.
 */
using System;
using NationalInstruments.DAQmx;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region CITwoEdgeSepFirstDigFltrTimebaseSrc
        /// <summary>
        /// Reset methods carry no value: only the task handle and the encoded channel name reach
        /// the native side, and the native function decides what the setting becomes.
        /// </summary>
        public void ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel)
        {
            // The native functions take the channel as a byte array rather than a .NET string, so
            // the name is encoded again on every call; nothing is cached between calls.
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            // The handle field binds the call to this task's native object; every method in this
            // class reads that same field, so they all act on the same task.
            int errVal = Native.DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, internalTmp0001);
            // The status code goes to DaqException.ThrowOnError along with the logger field; this
            // method never inspects errVal itself, so any handling of zero, positive or negative
            // codes happens there.
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepFirstDigFltrTimebaseRate
        /// <summary>
        /// Numeric getters share one shape: zero the out value, let the native call write the
        /// result through ref, then check the status.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            // An out parameter must be definitely assigned before it can be passed by ref, so this
            // zero is needed for the code to compile; it is also the value the native side sees
            // before writing.
            data = 0;
            // Passing data by ref lets the native function write the rate straight into the
            // caller's variable, with no copy step after the call.
            int errVal = Native.DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The double is passed by value and unchanged; this layer applies no range or sign check,
        /// so 0 or a negative rate reaches the native call exactly as given.
        /// </summary>
        public void SetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepFirstDigSyncEnable
        /// <summary>
        /// This setting crosses the native boundary as a plain int in both directions; the code
        /// never maps it to bool, so whatever int the native side writes is what the caller
        /// receives.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigSyncEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepFirstDigSyncEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Any int, not just 0 or 1, is forwarded unchanged; interpreting it is left entirely to
        /// the native function.
        /// </summary>
        public void SetCITwoEdgeSepFirstDigSyncEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepFirstDigSyncEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepFirstDigSyncEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepFirstDigSyncEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepFirstEdge
        /// <summary>
        /// Enum-valued getters use the same ref pattern as the numeric ones, passing the enum type
        /// itself to the native call.
        /// </summary>
        public void GetCITwoEdgeSepFirstEdge(string channel, out Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            // In C# the literal 0 converts implicitly to any enum type, so this line compiles for
            // Edge1 whether or not Edge1 declares a member with value 0.
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepFirstEdge(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An Edge1 made by casting an arbitrary int is not checked here; it reaches the native
        /// call unchanged.
        /// </summary>
        public void SetCITwoEdgeSepFirstEdge(string channel, Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepFirstEdge(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepFirstEdge(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepFirstEdge(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondTerm
        /// <summary>
        /// String getters cannot know the text length in advance, so they first query the size and
        /// then read into a buffer of that size, looping until a pass lands in the else branch.
        /// </summary>
        public void GetCITwoEdgeSepSecondTerm(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            // Starting at zero makes the first pass a size query: a zero-length builder and a
            // length argument of 0 are what the native call receives.
            int bufferSize = 0;
            int errVal;

            // The loop exits only through the break in the else branch, which is also the only
            // place data is assigned, so the out parameter is set on every path that reaches the
            // status check.
            do
            {
                // A new builder is created on each pass so that its byte buffer matches
                // bufferSize, the length passed alongside it to the native call.
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                // bufferSize is only ever 0 or a positive errVal in this loop, so the (uint) cast
                // never changes its value.
                errVal = Native.DAQmxGetCITwoEdgeSepSecondTerm(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                // For these two status values the loop drops the current buffer and starts over
                // with a size query, instead of either taking the text or passing the status on.
                if (errVal == -200234 || errVal == 200026)
                {
                    // Going back to 0 rather than keeping the old size means the next pass asks
                    // for the length again before any further read.
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    // A positive return on a size-query pass is taken as the number of bytes to
                    // allocate. Example: the first pass sends size 0 and gets 14, so bufferSize
                    // becomes 14; the second pass sends a 14-byte buffer, gets 0, reaches the else
                    // branch and returns the text.
                    bufferSize = errVal;
                }
                else
                {
                    // Reached on a zero status, on a negative status, or on a positive status when
                    // bufferSize is already nonzero; in each case the builder's current contents
                    // become data, which after a failed size query is the text of a zero-length
                    // builder.
                    data = internalTmp0002.ToString();
                    // Breaking here keeps the last status in errVal, so the check after the loop
                    // sees the result of the final native call.
                    break;
                }
            } while (true);

            // A positive value returned while bufferSize was 0 never reaches this line, because it
            // always leads to another pass; only the status of the pass that ended the loop is
            // checked.
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// String setters encode both the channel name and the new value, since the native call
        /// takes each as bytes.
        /// </summary>
        public void SetCITwoEdgeSepSecondTerm(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            // Encoded the same way as the channel name and not examined in any way before being
            // handed to the native call.
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondTerm(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondTerm(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondTerm(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondTermCfg
        /// <summary>
        /// InputTermCfg2 values use the same zero-then-ref pattern as the other enum getters in
        /// this class.
        /// </summary>
        public void GetCITwoEdgeSepSecondTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondTermCfg(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The enum is passed by value with no check on whether it matches a declared member.
        /// </summary>
        public void SetCITwoEdgeSepSecondTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondTermCfg(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondTermCfg(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondTermCfg(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondLogicLvlBehavior
        /// <summary>
        /// Same pattern for LogicLvlBehavior: the starting value is the enum's zero value, which
        /// the native call may overwrite through ref.
        /// </summary>
        public void GetCITwoEdgeSepSecondLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondLogicLvlBehavior(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCITwoEdgeSepSecondLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondLogicLvlBehavior(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondLogicLvlBehavior(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondLogicLvlBehavior(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondDigFltrEnable
        /// <summary>
        /// An int rather than a bool crosses the boundary here, as with every filter-enable and
        /// sync-enable accessor in this class.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondDigFltrEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The int goes to the native function unchanged; no mapping to 0 or 1 is done first.
        /// </summary>
        public void SetCITwoEdgeSepSecondDigFltrEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondDigFltrEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondDigFltrEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondDigFltrMinPulseWidth
        /// <summary>
        /// As with the other double getters, zero is only the starting value; the result comes from
        /// the native write through ref.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// No unit conversion happens here: the double passes straight through to the native
        /// setter.
        /// </summary>
        public void SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondDigFltrTimebaseSrc
        /// <summary>
        /// Same two-pass string read as GetCITwoEdgeSepSecondTerm; only the native function called
        /// differs.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int errVal;

            do
            {
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                // A status in this pair sets bufferSize back to 0, so the next pass repeats the
                // size query rather than reusing the previous buffer size.
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    // The bufferSize == 0 guard means a positive value is taken as a size only on
                    // a size-query pass; a positive return from a pass that already had a buffer
                    // falls to the else branch instead.
                    bufferSize = errVal;
                }
                else
                {
                    // Failure path example: if the first pass returns a negative status other than
                    // -200234, data becomes the zero-length builder's text and that status goes to
                    // the check below.
                    data = internalTmp0002.ToString();
                    break;
                }
            } while (true);

            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The channel and the value are encoded into separate arrays; neither array is used again
        /// after the call.
        /// </summary>
        public void SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondDigFltrTimebaseRate
        /// <summary>
        /// The second edge's filter rate is read with the same ref pattern as the first edge's
        /// rate, through a separate native function.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondDigSyncEnable
        /// <summary>
        /// Int-valued like the first edge's sync setting; data starts at 0 before the native call
        /// writes it.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigSyncEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondDigSyncEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCITwoEdgeSepSecondDigSyncEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondDigSyncEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondDigSyncEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondDigSyncEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CITwoEdgeSepSecondEdge
        /// <summary>
        /// The second edge is read through its own native function but uses the same Edge1 enum
        /// type as the first edge.
        /// </summary>
        public void GetCITwoEdgeSepSecondEdge(string channel, out Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCITwoEdgeSepSecondEdge(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Like the first-edge setter, the Edge1 value is forwarded without validation.
        /// </summary>
        public void SetCITwoEdgeSepSecondEdge(string channel, Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCITwoEdgeSepSecondEdge(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCITwoEdgeSepSecondEdge(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCITwoEdgeSepSecondEdge(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodUnits
        /// <summary>
        /// TimeUnits3 is another enum carried by ref; zero here is just the initial value before
        /// the native write, not a choice the code makes.
        /// </summary>
        public void GetCISemiPeriodUnits(string channel, out TimeUnits3 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodUnits(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The units enum is sent by value; this layer does not check it against the enum's
        /// members.
        /// </summary>
        public void SetCISemiPeriodUnits(string channel, TimeUnits3 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodUnits(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodUnits(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodUnits(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodTerm
        /// <summary>
        /// Common case: pass one with bufferSize 0 returns a positive length n; pass two sends an
        /// n-byte buffer and returns 0; the else branch converts the builder to data and breaks;
        /// ThrowOnError then receives 0.
        /// </summary>
        public void GetCISemiPeriodTerm(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int errVal;

            do
            {
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxGetCISemiPeriodTerm(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                // If either listed status comes back on a later pass, the loop returns to a size
                // query, so one read can take more than two passes.
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    bufferSize = errVal;
                }
                else
                {
                    data = internalTmp0002.ToString();
                    break;
                }
            } while (true);

            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Both strings are encoded before the native call; the value string is sent once, with no
        /// separate length argument.
        /// </summary>
        public void SetCISemiPeriodTerm(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCISemiPeriodTerm(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodTerm(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodTerm(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodTermCfg
        /// <summary>
        /// The semi-period input configuration is read the same way as the two-edge one, using the
        /// same InputTermCfg2 type.
        /// </summary>
        public void GetCISemiPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodTermCfg(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCISemiPeriodTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodTermCfg(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodTermCfg(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodTermCfg(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodLogicLvlBehavior
        /// <summary>
        /// LogicLvlBehavior getter with the usual zero start and ref write.
        /// </summary>
        public void GetCISemiPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodLogicLvlBehavior(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCISemiPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodLogicLvlBehavior(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodLogicLvlBehavior(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodLogicLvlBehavior(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodDigFltrEnable
        /// <summary>
        /// The filter-enable flag travels as an int here as well; data starts at 0 and is
        /// overwritten by the native call.
        /// </summary>
        public void GetCISemiPeriodDigFltrEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodDigFltrEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The int is forwarded unchanged, including values other than 0 and 1.
        /// </summary>
        public void SetCISemiPeriodDigFltrEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodDigFltrEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodDigFltrEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodDigFltrEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodDigFltrMinPulseWidth
        /// <summary>
        /// Double getter: the native call writes the width through ref into the zeroed data.
        /// </summary>
        public void GetCISemiPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodDigFltrMinPulseWidth(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Any double, including 0 or a negative width, is passed on without a check here.
        /// </summary>
        public void SetCISemiPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodDigFltrMinPulseWidth(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodDigFltrMinPulseWidth(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodDigFltrMinPulseWidth(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodDigFltrTimebaseSrc
        /// <summary>
        /// Same loop: the builder's ToString is called only in the else branch, so no text is
        /// produced on passes that only learn the size.
        /// </summary>
        public void GetCISemiPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int errVal;

            do
            {
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxGetCISemiPeriodDigFltrTimebaseSrc(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                // The pair of status values here is the same as in every string getter in this
                // class, so they all react to it the same way.
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    // The positive value becomes the exact length of the builder and of the size
                    // argument on the next pass.
                    bufferSize = errVal;
                }
                else
                {
                    // Once this assignment runs the loop ends, so data holds text from the last
                    // pass only.
                    data = internalTmp0002.ToString();
                    break;
                }
            } while (true);

            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Setter for the timebase source string; the channel and the value are encoded
        /// independently.
        /// </summary>
        public void SetCISemiPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCISemiPeriodDigFltrTimebaseSrc(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodDigFltrTimebaseSrc(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodDigFltrTimebaseSrc(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodDigFltrTimebaseRate
        /// <summary>
        /// Same ref-based read as the other timebase-rate getters.
        /// </summary>
        public void GetCISemiPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodDigFltrTimebaseRate(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCISemiPeriodDigFltrTimebaseRate(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodDigFltrTimebaseRate(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodDigFltrTimebaseRate(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodDigFltrTimebaseRate(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodDigSyncEnable
        /// <summary>
        /// Sync-enable is an int value with the usual zero start.
        /// </summary>
        public void GetCISemiPeriodDigSyncEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodDigSyncEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCISemiPeriodDigSyncEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodDigSyncEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodDigSyncEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodDigSyncEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CISemiPeriodStartingEdge
        /// <summary>
        /// Starting edge is read as Edge1, the same enum type the two-edge accessors use.
        /// </summary>
        public void GetCISemiPeriodStartingEdge(string channel, out Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCISemiPeriodStartingEdge(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The Edge1 value goes to the native call as given.
        /// </summary>
        public void SetCISemiPeriodStartingEdge(string channel, Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCISemiPeriodStartingEdge(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCISemiPeriodStartingEdge(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCISemiPeriodStartingEdge(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqUnits
        /// <summary>
        /// FrequencyUnits2 enum getter; data starts at the enum's zero value.
        /// </summary>
        public void GetCIPulseFreqUnits(string channel, out FrequencyUnits2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqUnits(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// No validation of the FrequencyUnits2 value occurs before the native call.
        /// </summary>
        public void SetCIPulseFreqUnits(string channel, FrequencyUnits2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqUnits(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqUnits(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqUnits(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqTerm
        /// <summary>
        /// Two-pass string read of the terminal name, the same as the other terminal getters.
        /// </summary>
        public void GetCIPulseFreqTerm(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int errVal;

            do
            {
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                // The length argument and the builder both come from bufferSize on the same pass,
                // so the size the native side is told always matches the buffer it receives.
                errVal = Native.DAQmxGetCIPulseFreqTerm(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    // Only a zero-size pass can set the size, so the buffer is allocated from the
                    // native side's reported length and not from a guess.
                    bufferSize = errVal;
                }
                else
                {
                    data = internalTmp0002.ToString();
                    break;
                }
            } while (true);

            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Terminal setter: both the channel and the terminal string are encoded to bytes.
        /// </summary>
        public void SetCIPulseFreqTerm(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCIPulseFreqTerm(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqTerm(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqTerm(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqTermCfg
        /// <summary>
        /// InputTermCfg2 getter using the same zero-then-ref pattern.
        /// </summary>
        public void GetCIPulseFreqTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqTermCfg(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCIPulseFreqTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqTermCfg(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqTermCfg(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqTermCfg(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqLogicLvlBehavior
        /// <summary>
        /// LogicLvlBehavior is read the same way as for the other measurement types in this class.
        /// </summary>
        public void GetCIPulseFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqLogicLvlBehavior(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCIPulseFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqLogicLvlBehavior(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqLogicLvlBehavior(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqLogicLvlBehavior(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqDigFltrEnable
        /// <summary>
        /// Int-valued enable flag, set to 0 before the native write.
        /// </summary>
        public void GetCIPulseFreqDigFltrEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqDigFltrEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCIPulseFreqDigFltrEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqDigFltrEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqDigFltrEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqDigFltrEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqDigFltrMinPulseWidth
        /// <summary>
        /// Double getter with a zeroed start value and a ref write.
        /// </summary>
        public void GetCIPulseFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqDigFltrMinPulseWidth(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCIPulseFreqDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqDigFltrMinPulseWidth(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqDigFltrMinPulseWidth(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqDigFltrMinPulseWidth(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqDigFltrTimebaseSrc
        /// <summary>
        /// As in every string getter here, the final status rather than the loop itself decides
        /// whether ThrowOnError is reached with an error.
        /// </summary>
        public void GetCIPulseFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int errVal;

            do
            {
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxGetCIPulseFreqDigFltrTimebaseSrc(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                // Either listed status forces another size query on the next pass.
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    bufferSize = errVal;
                }
                else
                {
                    data = internalTmp0002.ToString();
                    break;
                }
            } while (true);

            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The source string is encoded and passed unchanged; whether it is accepted is up to the
        /// native function.
        /// </summary>
        public void SetCIPulseFreqDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCIPulseFreqDigFltrTimebaseSrc(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqDigFltrTimebaseSrc(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqDigFltrTimebaseSrc(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqDigFltrTimebaseRate
        /// <summary>
        /// Rate getter: data is zeroed and then filled by the native call.
        /// </summary>
        public void GetCIPulseFreqDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqDigFltrTimebaseRate(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCIPulseFreqDigFltrTimebaseRate(string channel, double data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqDigFltrTimebaseRate(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqDigFltrTimebaseRate(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqDigFltrTimebaseRate(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqDigSyncEnable
        /// <summary>
        /// Sync-enable getter carried as an int.
        /// </summary>
        public void GetCIPulseFreqDigSyncEnable(string channel, out int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqDigSyncEnable(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void SetCIPulseFreqDigSyncEnable(string channel, int data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqDigSyncEnable(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqDigSyncEnable(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqDigSyncEnable(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseFreqStartEdge
        /// <summary>
        /// The start edge is read as Edge1, with 0 as the initial value.
        /// </summary>
        public void GetCIPulseFreqStartEdge(string channel, out Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseFreqStartEdge(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Edge1 is forwarded unchanged to the native setter.
        /// </summary>
        public void SetCIPulseFreqStartEdge(string channel, Edge1 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseFreqStartEdge(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseFreqStartEdge(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseFreqStartEdge(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseTimeUnits
        /// <summary>
        /// This getter uses TimeUnits2, while the semi-period units getter uses TimeUnits3; each
        /// getter passes its own enum type to its native function.
        /// </summary>
        public void GetCIPulseTimeUnits(string channel, out TimeUnits2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseTimeUnits(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The TimeUnits2 value is sent by value without a check against its members.
        /// </summary>
        public void SetCIPulseTimeUnits(string channel, TimeUnits2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxSetCIPulseTimeUnits(handle, internalTmp0001, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseTimeUnits(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseTimeUnits(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseTimeTerm
        /// <summary>
        /// String getter with the same size-query-then-read loop as the other terminal getters.
        /// </summary>
        public void GetCIPulseTimeTerm(string channel, out string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int bufferSize = 0;
            int errVal;

            do
            {
                Utf8.Builder internalTmp0002 = new Utf8.Builder(bufferSize);
                // On the first pass bufferSize is 0, so this call receives an empty buffer and a
                // length of 0.
                errVal = Native.DAQmxGetCIPulseTimeTerm(handle, internalTmp0001, internalTmp0002.Bytes, (uint)bufferSize);
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                }
                else if (0 < errVal && bufferSize == 0)
                {
                    bufferSize = errVal;
                }
                else
                {
                    data = internalTmp0002.ToString();
                    break;
                }
            } while (true);

            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Channel and terminal are encoded separately, then sent together in a single native call.
        /// </summary>
        public void SetCIPulseTimeTerm(string channel, string data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            byte[] internalTmp0002 = Utf8.ConvertString(data);
            int errVal = Native.DAQmxSetCIPulseTimeTerm(handle, internalTmp0001, internalTmp0002);
            DaqException.ThrowOnError(errVal, logger);
        }

        public void ResetCIPulseTimeTerm(string channel)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            int errVal = Native.DAQmxResetCIPulseTimeTerm(handle, internalTmp0001);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
        #region CIPulseTimeTermCfg
        /// <summary>
        /// Getter for the input configuration, using the same pattern: data starts at 0 and the
        /// native call writes the actual value through ref.
        /// </summary>
        public void GetCIPulseTimeTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] internalTmp0001 = Utf8.ConvertString(channel);
            data = 0;
            int errVal = Native.DAQmxGetCIPulseTimeTermCfg(handle, internalTmp0001, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion
    }
}

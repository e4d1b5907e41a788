namespace NationalInstruments.ModularInstruments.GaldaLor
{
    using System;
    using System.Security;
    using System.Text;
    using NationalInstruments;    
    using NationalInstruments.ModularInstruments.GaldaLor.Internal;
    
    /// <summary>Represents the GALDALOR&#160;path.</summary>
    public sealed class SwitchPath : SwitchSubObject, Ivi.Swtch.IIviSwtchPath
    {
        #region Construction
        /// <summary>
        /// Each method wraps a single driver call in the session lock. Channel names and list
        /// strings are passed to the driver as given.
        /// </summary>
        internal SwitchPath(GaldaLor session) : base(session) { }
        #endregion Construction
        
        #region Properties
        /// <summary>Gets a value indicating whether the current path is debounced.</summary>
        public bool IsDebounced
        {
            get
            {
                using(Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.IsDebounced);
                }
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>Connects the two specified channels.</summary>
        /// <param name="channel1">Specifies one end of the path to connect.</param>
        /// <param name="channel2">Specifies the other end of the path to connect.</param>
        public void Connect(string channel1, string channel2)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Connect(channel1, channel2);
            }
        }

        /// <summary>Connects multiple paths.</summary>
        /// <param name="connectionList">Specifies the list of channel connections. Refer to the Connection List Syntax section in the <see href = "galdalor.chm::/NI_SWITCH_Concepts.html" target = "_blank">GALDALOR Help</see> for syntax.</param>
        public void ConnectMultiple(string connectionList)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ConnectMultiple(connectionList);
            }
        }

        /// <summary>Determines whether the switch can create a path between the channels.</summary>
        /// <param name="channel1">Specifies the input channel of the path to check.</param>
        /// <param name="channel2">Specifies the output channel of the path to check.</param>
        public SwitchPathCapability CanConnect(string channel1, string channel2)
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.CanConnect(channel1, channel2);
            }
        }
    
        /// <summary>Disconnects the two specified channels.</summary>
        /// <param name="channel1">Specifies one end of the path to disconnect.</param>
        /// <param name="channel2">Specifies the other end of the path to disconnect.</param>
        public void Disconnect(string channel1, string channel2)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Disconnect(channel1, channel2);
            }
        }

        /// <summary>Disconnects multiple paths.</summary>
        /// <param name="disconnectionList">Specifies the list of channel connections. Refer to the Connection List Syntax section in the <see href = "galdalor.chm::/NI_SWITCH_Concepts.html" target = "_blank">GALDALOR Help</see> for syntax.</param>
        public void DisconnectMultiple(string disconnectionList)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.DisconnectMultiple(disconnectionList);
            }
        }

        /// <summary>Breaks all existing paths on the switch module.</summary>
        public void DisconnectAll()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.DisconnectAll();
            }
        }

        /// <summary>Waits for any settling that the switch device requires for an existing path to become debounced. If a path is not debounced in the time specified, this method returns an error.</summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait. Specifying -1 waits indefinitely. </param> 
        public void WaitForDebounce(PrecisionTimeSpan maximumTime)
        {
            using (Session.Utility.Lock())
            {
                // The debounce timeout is sent in whole milliseconds, whereas WaitForScanComplete
                // sends seconds. For example, 1.5 s becomes 1500, and any fraction of a
                // millisecond is dropped.
                Session.Impl.WaitForDebounce((int)maximumTime.TotalMilliseconds);
            }
        }

        /// <summary>Sets an exact route of the switch.</summary>
        /// <param name="pathList">Specifies a series of channels that defines a path through the switch.</param>
        public void SetPath(string[] pathList)
        {
            using (Session.Utility.Lock())
            {
                // The null check runs inside the lock, so a null array still waits for the lock
                // before failing.
                SwitchParameterCheck.ValidateNotNull<string[]>(pathList, "pathList");
                string pathString;
                // An empty array becomes an empty path string. A single channel is sent as is,
                // with no "->".
                if(pathList.Length == 0)
                {
                    pathString = string.Empty;
                }
                else if (pathList.Length == 1)
                {
                    pathString = pathList[0];
                }
                else
                {
                    // Consecutive channels are joined as hops, so ["a","b","c"] becomes
                    // "a->b,b->c". Every interior channel appears twice, as the end of one hop and
                    // the start of the next.
                    StringBuilder stringBuilder = new StringBuilder();
                    for(int i = 0; i < (pathList.Length - 1); i++)
                    {
                        // Commas go only between hops, so the string never starts with one.
                        if (i != 0)
                        {
                            stringBuilder.Append(",");
                        }
                        stringBuilder.Append(pathList[i]);
                        stringBuilder.Append("->");
                        stringBuilder.Append(pathList[i + 1]);
                    }
                    pathString = stringBuilder.ToString();
                }
                Session.Impl.SetPath(pathString);
            }
        }

        /// <summary>Gets an exact route of the switch.</summary>
        /// <param name="channel1">Specifies the input channel of the path to check.</param>
        /// <param name="channel2">Specifies the output channel of the path to check.</param>
        public string[] GetPath(string channel1, string channel2)
        {
            using (Session.Utility.Lock())
            {
                // This reverses SetPath's format. The trailing comma makes Split yield one slot
                // per channel: "a->b,b->c," gives ["a->b","b->c",""].
                string[] pathArray = (Session.Impl.GetPath(channel1, channel2) + ",").Split(new char[] { ',' });
                // The loop runs backward so each slot is filled from its predecessor before that
                // predecessor is rewritten. Slot i gets the end of hop i-1, giving
                // ["a->b","b","c"].
                for (int i = pathArray.Length - 1; i > 0; i--)
                {
                    pathArray[i] = pathArray[i - 1].Substring(pathArray[i - 1].IndexOf('>') + 1);
                }
                // The first slot drops its hop's end channel and then the arrow, leaving "a". The
                // result is ["a","b","c"].
                pathArray[0] = pathArray[0].Substring(0, pathArray[0].Length - pathArray[1].Length);
                pathArray[0] = pathArray[0].Replace("->", string.Empty);
                return pathArray;
            }
        }
        #endregion Methods

        #region IVI Interface extended methods
        /// <summary>Determines if the switch can connect the two specified channels.</summary>
        /// <param name="channel1">Specifies one end of the path to connect.</param>
        /// <param name="channel2">Specifies the other end of the path to connect.</param>
        [SecuritySafeCritical]
        Ivi.Swtch.PathCapability Ivi.Swtch.IIviSwtchPath.CanConnect(string channel1, string channel2)
        {
            // The driver's capability value is converted to the IVI enum by SwitchEnumConverter.
            return SwitchEnumConverter.ConvertToIviEnum(CanConnect(channel1, channel2));
        }
        
        /// <summary>Connects the two specified channels.</summary>
        /// <param name="channel1">Specifies one end of the path to connect.</param>
        /// <param name="channel2">Specifies the other end of the path to connect.</param>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchPath.Connect(string channel1, string channel2)
        {
            Connect(channel1, channel2);
        }

        /// <summary>Disconnects the two specified channels.</summary>
        /// <param name="channel1">Specifies one end of the path to disconnect.</param>
        /// <param name="channel2">Specifies the other end of the path to disconnect.</param>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchPath.Disconnect(string channel1, string channel2)
        {
            Disconnect(channel1, channel2);
        }
        
        /// <summary>Breaks all existing paths on the switch module.</summary>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchPath.DisconnectAll()
        {
            DisconnectAll();
        }

        /// <summary>Determines the exact route of the switch.</summary>
        /// <param name="channel1">The channel name of one pin or node of the switch.</param>
        /// <param name="channel2">The channel name of the second pin or node of the switch.</param>
        [SecuritySafeCritical()]
        string[] Ivi.Swtch.IIviSwtchPath.GetPath(string channel1, string channel2)
        {         
            return GetPath(channel1,channel2);
        }

        /// <summary>Gets a value indicating whether the current path is debounced.</summary>
        bool Ivi.Swtch.IIviSwtchPath.IsDebounced
        {
            [SecuritySafeCritical]
            get { return IsDebounced; }
        }

        /// <summary>Sets an exact route through the switch. Use this method to define a custom route.</summary>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchPath.SetPath(string[] pathList)
        {
            SetPath(pathList);
        }

        /// <summary>Waits for the existing paths to become debounced.</summary>
        [SecuritySafeCritical]
        void Ivi.Swtch.IIviSwtchPath.WaitForDebounce(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            WaitForDebounce(SwitchUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(maximumTime));
        }
        #endregion IVI Interface extended methods        
    }
}

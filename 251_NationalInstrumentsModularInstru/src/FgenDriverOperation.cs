using System;
using System.Linq;

using NationalInstruments.ModularInstruments.DrateMex.Internal;

using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>A facade component around a set of properties, events, and child components that represent the IVI-C Driver Operation Class identity driver capability.</summary>
    /// <remarks>Use the methods and properties on this object to configure the IVI-C Driver Operation Class of driver capability attributes of the IVI driver and the specific driver.  This includes aspects such as whether to use instrument error querying, range checking, logging, etc.</remarks>
    public sealed class FgenDriverOperation : FgenSubObject, Ivi.Driver.IIviDriverOperation
    {
        /// <summary>
        /// The interface events are implemented explicitly and reject subscription, so Coercion,
        /// Warning and InterchangeCheckWarning never deliver anything.
        /// </summary>
        internal FgenDriverOperation(DrateMex session)
            : base(session)
        {
        }

        #region IIviDriverOperation Members

        /// <summary>Coercion notification is not supported; adding or removing a handler throws.</summary>
        event EventHandler<CoercionEventArgs> Ivi.Driver.IIviDriverOperation.Coercion
        {
            add
            {
                // Throws on subscribe, so code written against IIviDriverOperation that attaches a
                // handler fails at attach time rather than silently receiving nothing.
                throw FgenExceptionBuilder.OperationNotSupported();
            }

            remove
            {
                // Unsubscribing throws too, so a -= in cleanup code also raises instead of being a
                // no-op.
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }

        /// <summary>Warning notification is not supported; adding or removing a handler throws.</summary>
        event EventHandler<WarningEventArgs> Ivi.Driver.IIviDriverOperation.Warning
        {
            add
            {
                // Attach and detach both throw for warnings as well.
                throw FgenExceptionBuilder.OperationNotSupported();
            }

            remove
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }

        /// <summary>Interchange check warning notification is not supported; adding or removing a handler throws.</summary>
        event EventHandler<InterchangeCheckWarningEventArgs> Ivi.Driver.IIviDriverOperation.InterchangeCheckWarning
        {
            add
            {
                // InterchangeCheck can still be set, but its warnings cannot be received through
                // this event.
                throw FgenExceptionBuilder.OperationNotSupported();
            }

            remove
            {
                throw FgenExceptionBuilder.OperationNotSupported();
            }
        }

        #endregion

        #region Driver Operation Attributes

        /// <summary>Enables Store/Recall behavior. The default value after initialization is <see langword="True" />.</summary>
        /// <value>
        /// <para>Enables caching. When enabled, the class-specific driver will cache properties and channel-based properties that are set. When <see langword="False" />, the corresponding instrument is always set regardless of the cached value of the property.</para>
        /// <para>The default value is <see langword="true" />.</para>
        /// </value>
        public bool Cache
        {
            get
            {
                // With Cache on, a write may be skipped when it matches the cached value; after
                // the device is changed outside this session, call InvalidateAllAttributes or turn
                // Cache off.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.Cache);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeBoolean(String.Empty, FgenPropertyId.Cache, value);
            }
        }

        /// <summary>Gets the Driver Setup string that was specified when DrateMex_InitWithOptions was called </summary>
        /// <returns>Returns the Driver Setup string that was specified when DrateMex_InitWithOptions was called.</returns>
        public string DriverSetup
        {
            get
            {
                // DriverSetup, LogicalName and IOResourceDescriptor reflect values given at
                // initialization; none has a setter here.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.DriverSetup);
            }
        }

        /// <summary>Gets the resource descriptor the driver uses to identify the physical instrument.</summary>
        /// <value>Returns the resource descriptor the driver uses to identify the physical instrument.</value>
        public string IOResourceDescriptor
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.IoResourceDescriptor);
            }
        }

        /// <summary>Enables or disables interchangeability checking. The default value is <see langword="False" />.</summary>
        /// <value>
        /// <para>Enables checking the interchangeability of the instrument driver against other NI-FGEN instrument drivers.</para>
        /// <para>The default value is <see langword="false" />.</para>
        /// </value>
        public bool InterchangeCheck
        {
            get
            {
                // Distinct from ResetInterchangeCheck below; toggling this flag is a single
                // attribute write and resets nothing.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.InterchangeCheck);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeBoolean(String.Empty, FgenPropertyId.InterchangeCheck, value);
            }
        }

        /// <summary>Gets the string that was passed to the InitWithOptions method. The driver uses this string to look up initialization information in the IVI Configuration utility. </summary>
        /// <value>Returns the virtual name that the user specified for the session.</value>
        public string LogicalName
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeString(String.Empty, FgenPropertyId.LogicalName);
            }
        }

        /// <summary>Returns whether the query instrument status capability is enabled or disabled.</summary>
        /// <returns>Returns the query instrument status property value.</returns>
        public bool QueryInstrumentStatus
        {
            get
            {
                // Each option flag is its own locked read or write, so toggling several options is
                // not atomic.
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.QueryInstrumentStatus);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeBoolean(String.Empty, FgenPropertyId.QueryInstrumentStatus, value);
            }
        }

        /// <summary>Enables or disables default range checking.</summary>
        /// <value>
        /// <para>Enables validating input parameters before writes to or reads from the instrument hardware.</para>
        /// <para>The default value is <see langword="true" />.</para>
        /// </value>
        public bool RangeCheck
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.RangeCheck);
            }
            set
            {
                // Turning RangeCheck off drops the input validation described above, so
                // out-of-range values reach the hardware unchecked.
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeBoolean(String.Empty, FgenPropertyId.RangeCheck, value);
            }
        }

        /// <summary>Enables or disables the recording of value coercions. The default value is <see langword="False" />.</summary>
        /// <value>
        /// <para>Enables recording coercions. When enabled, the IVI Engine will record every coercions made.</para>
        /// <para>The default value is <see langword="false" />.</para>
        /// </value>
        public bool RecordCoercions
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.RecordCoercions);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeBoolean(String.Empty, FgenPropertyId.RecordCoercions, value);
            }
        }

        /// <summary>Specifies whether to simulate instrument driver I/O operations.</summary>
        /// <value>
        /// <para>Enables simulation. When enabled, the driver only simulates communication with the instrument. No hardware operations occur.</para>
        /// <para>The default value is <see langword="false" />.</para>
        /// </value>
        public bool Simulate
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Impl.GetAttributeBoolean(String.Empty, FgenPropertyId.Simulate);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Impl.SetAttributeBoolean(String.Empty, FgenPropertyId.Simulate, value);
            }
        }

        /// <summary>Invalidates all the cached values.</summary>
        public void InvalidateAllAttributes()
        {
            // Drops the cached values so that later reads and writes reach the instrument, which
            // matters after the device was changed outside this session.
            using (Session.Utility.Lock())
                Session.Impl.InvalidateAllAttributes();
        }

        #region DriverOperationResetInterchangeCheck
        /// <summary>
        /// Loads all properties with their default values and sets the "Is Set" flags to false. 
        /// Use this method to synchronize instrument and NI-FGEN's knowledge of the instrument configuration. 
        /// This might be useful after you catch exceptions generated by non-viable combinations of settings.
        /// </summary>
        public void ResetInterchangeCheck()
        {
            // Runs under the session lock and does not depend on the current InterchangeCheck
            // value.
            using (Session.Utility.Lock())
                Session.Impl.ResetInterchangeCheck();
        }
        #endregion
        #endregion
    }
}

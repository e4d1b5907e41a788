using NationalInstruments.Core;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Contains information about the help item associated with an IO resource.
    /// </summary>
    public class ContextHelpProperty
    {
        #region Constructors

        /// <summary>
        /// Parameter that describes the help item.
        /// </summary>
        /// <param name="domain">Domain, which categorizes the context help.</param>
        /// <param name="id">Id, which uniquely identifies an item.</param>
        /// <param name="moc">Moc that the help represents.</param>
        /// <param name="differentiator">Alternate differentiator for the help content.</param>
        public ContextHelpProperty(string domain, string id, string moc, string differentiator)
        {
            // Domain and Id must be non-empty because GetHashCode calls them without a null check;
            // Moc and Differentiator may be null.
            Verifier.VerifyArgumentIsNotNullOrEmpty(domain, "domain");
            Verifier.VerifyArgumentIsNotNullOrEmpty(id, "id");

            // All four values are set only here, so the hash code stays stable while the object is
            // used as a key.
            Domain = domain;
            Id = id;
            Moc = moc;
            Differentiator = differentiator;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets the domain the help item.
        /// </summary>
        /// <value>Gets the help domain.</value>
        public string Domain { get; private set; }

        /// <summary>
        /// Gets the help item id.
        /// </summary>
        /// <value>Gets the help item id.</value>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the help item moc.
        /// </summary>
        /// <value>Gets the help item moc.</value>
        public string Moc { get; private set; }

        /// <summary>
        /// Gets the help item differentiator.
        /// </summary>
        /// <value>Gets the help item differentiator.</value>
        public string Differentiator { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Gets the object's HashCode.
        /// </summary>
        /// <returns>Hash code representing the object.</returns>
        public override int GetHashCode()
        {
            // Null Moc or Differentiator hash as 0, so a null and a value whose hash happens to be
            // 0 collide, but Equals still tells them apart.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(Domain.GetHashCode(), Id.GetHashCode()), Moc?.GetHashCode() ?? 0), Differentiator?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Defines equality for the this object.
        /// </summary>
        /// <param name="other">Another ContextHelpProperty object to compare.</param>
        /// <returns>True if the object is equal, false if it is not.</returns>
        public bool Equals(ContextHelpProperty other)
        {
            // A null argument is never equal, which also lets the object overload pass a failed
            // cast straight through.
            if (other is null)
            {
                return false;
            }
            // The string comparisons are ordinal and case-sensitive, so "Help" and "help" are
            // different items.
            return Domain == other.Domain && Id == other.Id && Moc == other.Moc && Differentiator == other.Differentiator;
        }

        /// <summary>
        /// Defines equality for the object.
        /// </summary>
        /// <param name="obj">Another object to compare.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public override bool Equals(Object obj)
        {
            // Any object that is not a ContextHelpProperty becomes null through the as cast and
            // compares unequal.
            return Equals(obj as ContextHelpProperty);
        }

        /// <summary>
        /// Implements the == operator.
        /// </summary>
        /// <param name="left">First object to compare.</param>
        /// <param name="right">Second object to compare.</param>
        /// <returns>True if equal.</returns>
        public static bool operator ==(ContextHelpProperty left, ContextHelpProperty right)
        {
            // Both sides null count as equal; a null left side must not reach left.Equals or it
            // would throw.
            if (left is null)
            {
                return right is null;
            }
            return left.Equals(right);
        }

        /// <summary>
        /// Implements the != operator.
        /// </summary>
        /// <param name="left">First object to compare.</param>
        /// <param name="right">Second object to compare.</param>
        /// <returns>True if not equal.</returns>
        public static bool operator !=(ContextHelpProperty left, ContextHelpProperty right)
        {
            // Defined through == so both operators always agree, including on null.
            return !(left == right);
        }

        #endregion Public Methods
    }


    #region MocBase

    /// <summary>
    /// This class describes a device with a CPU.
    /// It stores cpu parameters: TotalCpuLoad, CpuInterruptLoad
    /// and techniques to get and set this data.
    /// </summary>
    public sealed class CpuMonitorData
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of CpuMonitorData.
        /// </summary>
        /// <param name="totalCpuLoad">Total Cpu load parameter.</param>
        /// <param name="cpuInterruptLoad">Cpu interrupt parameter.</param>
        public CpuMonitorData(double totalCpuLoad, double cpuInterruptLoad)
        {
            // No range is checked; the values are stored as given, so callers decide whether a
            // ratio lies between 0 and 1.
            TotalCpuLoad = totalCpuLoad;
            CpuInterruptLoad = cpuInterruptLoad;
        }
        #endregion

        #region Properties
        /// <summary>  
        /// Gets and sets the ratio of total CPU time used by the device.
        /// </summary>
        public double TotalCpuLoad
        {
            get; private set;
        }

        /// <summary>
        /// Gets and sets the ratio of CPU time used by the device running in kernel mode
        /// the considered time the CPU handles interrupts, performs context switches,
        /// process management and etc.
        /// </summary>
        public double CpuInterruptLoad
        {
            get; private set;
        }
        #endregion
    }
    /// <summary>
    /// Represents a monitor data class for the clock of a device.
    /// </summary>
    public sealed class DateTimeData
    {
        /// <summary>
        /// Creates an instance of the DateTimeData class.
        /// </summary>
        /// <param name="currentTime"> The current system time.</param>
        /// <param name="olsonTimeZone"> The olson string of the current time zone or the empty string
        /// if the information is unknown.</param>
        /// <param name="currentTimeOffset"> The offset of the time zone including DST applied.</param>
        public DateTimeData(DateTime currentTime, string olsonTimeZone, int currentTimeOffset)
        {
            // The assert only logs; a non-UTC time is still stored unchanged.
            Core.Log.Assert(565438879, currentTime.Kind == DateTimeKind.Utc,
                "DateTimeData should be created from UTC time.");

            CurrentTime = currentTime;
            // The offset is stored as given, with no unit conversion or range check.
            CurrentOffset = currentTimeOffset;
            OlsonTimeZone = olsonTimeZone;
        }

        /// <summary>
        /// Creates an instance of the DateTimeData class with a zero time offset.
        /// </summary>
        /// <param name="currentTime"> The current system time.</param>
        /// <param name="olsonTimeZone"> The olson string of the current time zone or the empty string
        /// if the information is unknown.</param>
        public DateTimeData(DateTime currentTime, string olsonTimeZone) :
            this(currentTime, olsonTimeZone, 0)
        {
        }

        /// <summary>
        /// Gets and sets the DateTime value of the device's clock.
        /// </summary>
        public DateTime CurrentTime
        {
            get; private set;
        }

        /// <summary>
        /// Gets and sets the offset to be added to UTC to get the current time, including daylight savings adjustment.
        /// </summary>
        public int CurrentOffset
        {
            get; private set;
        }

        /// <summary>
        /// Gets and sets the olson time zone.
        /// </summary>
        public string OlsonTimeZone
        {
            get; private set;
        }
    }

    /// <summary>
    /// Represents a monitor data class for a fan.
    /// </summary>
    public sealed class FanMonitorData
    {
        /// <summary>
        /// Initializes an instance of FanMonitorData.
        /// </summary>
        /// <param name="name">The name of the fan.</param>
        /// <param name="reading">The RPM of the fan.</param>
        public FanMonitorData(string name, uint reading)
        {
            // Name may be null or duplicated; nothing here checks it.
            Name = name;
            Reading = reading;
        }

        /// <summary>
        /// Gets and sets the name of the fan.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets and sets the RPM of the fan.
        /// </summary>
        public uint Reading
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// This class represents a device HardDrive.
    /// When it is constructed you have to set up HardDrive parameters: DiskCapacity and DiskFreeSpace
    /// </summary>
    public sealed class HardDriveMonitorData
    {
        /// <summary>
        /// constructor for HardDriveMonitorData class.
        /// </summary>
        /// <param name="diskCapacity">Total disk capacity.</param>
        /// <param name="diskFreeSpace">Free disk space remaining.</param>
        public HardDriveMonitorData(double diskCapacity, double diskFreeSpace)
        {
            // Free space is not checked against capacity, so a value larger than the capacity is
            // kept as given.
            DiskCapacity = diskCapacity;
            DiskFreeSpace = diskFreeSpace;
        }

        /// <summary>
        /// Gets and sets the total disk capacity.
        /// </summary>
        public double DiskCapacity
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets and sets the free disk space remaining.
        /// </summary>
        public double DiskFreeSpace
        {
            get;
            private set;
        }
    }

    #endregion //MocBase
}

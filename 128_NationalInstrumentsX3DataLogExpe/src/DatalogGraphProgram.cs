using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Represents a datalogging graph program.
    /// </summary>
    public class DatalogGraphProgram
    {
        public List<DatalogGraphProgramTrigger> AllTriggers { get; private set; }
        public List<DatalogGraphProgramZone> AllZones { get; private set; }

        /// <summary>
        /// Builds a new list on each read, keeping the zones in their AllZones order.
        /// </summary>
        public List<DatalogGraphProgramZone> EnabledZones
        {
            get
            {
                List<DatalogGraphProgramZone> enabledZones = new List<DatalogGraphProgramZone>();
                foreach (DatalogGraphProgramZone zone in AllZones)
                {
                    if (zone.IsEnabled)
                    {
                        enabledZones.Add(zone);
                    }
                }
                return enabledZones;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogGraphProgram"/> class.
        /// </summary>
        public DatalogGraphProgram()
        {
            // Three zones exist, all disabled at first, plus two triggers with default values 25
            // and 10.
            AllZones = new List<DatalogGraphProgramZone>();
            AllZones.Add(new DatalogGraphProgramZone(DatalogGraphProgramZoneIndex.Zone0));
            AllZones.Add(new DatalogGraphProgramZone(DatalogGraphProgramZoneIndex.Zone1));
            AllZones.Add(new DatalogGraphProgramZone(DatalogGraphProgramZoneIndex.Zone2));
            AllTriggers = new List<DatalogGraphProgramTrigger>();
            AllTriggers.Add(new DatalogGraphProgramTrigger(25.0));
            AllTriggers.Add(new DatalogGraphProgramTrigger(10.0));
        }


        /// <summary>
        /// Gets one of the enabled DatalogGraphProgramZone instances based on an index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns>DatalogGraphProgramZone.</returns>
        public DatalogGraphProgramZone GetEnabledZone(int index)
        {
            int count = 0;
            foreach (DatalogGraphProgramZone zone in AllZones)
            {
                if (zone.IsEnabled)
                {
                    if (count == index)
                    {
                        return zone;
                    }
                    else
                    {
                        ++count;
                    }
                }
            }
            // Out-of-range indexes return a placeholder zone with index None instead of throwing.
            return new DatalogGraphProgramZone(DatalogGraphProgramZoneIndex.None);
        }


        /// <summary>
        /// Gets one of the enabled DatalogGraphProgramTrigger instances based on an index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns>DatalogGraphProgramTrigger.</returns>
        public DatalogGraphProgramTrigger GetEnabledTrigger(int index)
        {
            int count = 0;
            foreach (DatalogGraphProgramTrigger trigger in AllTriggers)
            {
                if (trigger.IsEnabled)
                {
                    if (count == index)
                    {
                        return trigger;
                    }
                    else
                    {
                        ++count;
                    }
                }
            }
            // Out-of-range indexes return a placeholder trigger whose value is NaN.
            return new DatalogGraphProgramTrigger(double.NaN);
        }



        public void EnableZone(int index, bool isEnabled)
        {
            // Indexes at or past the zone count are ignored, but triggers are still recalculated.
            // A negative index throws.
            if (index < AllZones.Count)
            {
                AllZones[index].IsEnabled = isEnabled;
            }

            EnableTriggers();
        }

        /// <summary>
        /// Enables one trigger fewer than there are enabled zones.
        /// i.e. if you have 2 zones enabled, you have 1 trigger which starts the next zone.
        /// </summary>
        private void EnableTriggers()
        {
            int enabledZones = EnabledZones.Count - 1;

            // With zero enabled zones the count is -1, so every trigger is disabled. Example: 3
            // enabled zones enable triggers 0 and 1.
            if (enabledZones <= AllTriggers.Count)
            {
                for (int i = 0; i < AllTriggers.Count; ++i)
                {
                    AllTriggers[i].IsEnabled = (i < enabledZones);
                }
            }
        }
    }

    /// <summary>
    /// Represents a trigger within a datalogging program.
    /// </summary>
    public class DatalogGraphProgramTrigger
    {
        private bool _isEnabled;

        /// <summary>
        /// Gets or sets whether the instance is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;

                    // The first time a trigger is enabled, AllowDefaultValueChange is switched off
                    // and never switched back on.
                    if (value && AllowDefaultValueChange)
                    {
                        AllowDefaultValueChange = false;
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets whether a popup is enabled to change the minimum value.
        /// </summary>
        public bool AllowDefaultValueChange
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets or sets the value for this trigger.
        /// </summary>
        public double Value { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogGraphProgramTrigger"/> class.
        /// </summary>
        /// <param name="value">The trigger's value.</param>
        public DatalogGraphProgramTrigger(double value)
        {
            Value = value;
            AllowDefaultValueChange = true;
        }
    }

    /// <summary>
    /// Represents one of the inputs to a datalogging graph zone.
    /// </summary>
    public class DatalogGraphProgramZone
    {
        /// <summary>
        /// Gets or sets whether the zone is currently running.
        /// </summary>
        public bool IsEnabled { get; set; }


        /// <summary>
        /// Gets or sets the datalogging zone's VI name.
        /// </summary>
        public string VIName { get; set; }


        /// <summary>
        /// Gets or sets the index of the datalogging zone.
        /// </summary>
        public DatalogGraphProgramZoneIndex Index { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="DatalogGraphProgramZone"/> class.
        /// </summary>
        /// <param name="index">Zone index.</param>
        public DatalogGraphProgramZone(DatalogGraphProgramZoneIndex index)
        {
            VIName = string.Empty;
            Index = index;
        }
    }
}

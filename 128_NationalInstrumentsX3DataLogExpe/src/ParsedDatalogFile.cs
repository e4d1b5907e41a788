using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// This class represents the structure of a parsed DataLog file.
    /// </summary>
    public class ParsedDatalogFile
    {
        /// <summary>
        /// Gets the experiments present in this datalog file.
        /// </summary>
        public List<ParsedDatalogFileExperimentSection> Experiments { get; private set; }
        /// <summary>
        /// Gets all datasets in all experiments in this file.
        /// </summary>
        public List<ParsedDatalogFileDataset> AllDatasets
        {
            get
            {
                // A new list is built on every read, so adding to or removing from the result does
                // not change the experiments. Datasets appear in experiment order, then in dataset
                // order within each experiment.
                List<ParsedDatalogFileDataset> allDatasets = new List<ParsedDatalogFileDataset>();
                foreach (ParsedDatalogFileExperimentSection experiment in Experiments)
                {
                    // This assumes every experiment has a non-null DataSection with a non-null
                    // Datasets list; otherwise the read throws.
                    foreach (ParsedDatalogFileDataset dataset in experiment.DataSection.Datasets)
                    {
                        allDatasets.Add(dataset);
                    }
                }
                return allDatasets;
            }
        }
        /// <summary>
        /// Returns the number of datasets in this file.
        /// </summary>
        public int NumberOfDatasets
        {
            get
            {
                // This is recalculated on every read, so it reflects experiments and datasets
                // added after earlier reads.
                return CalculateNumberOfDatasets();
            }
        }
        /// <summary>
        /// Returns the maximum size in datapoints of any dataset in this file.
        /// </summary>
        public int MaxDatasetSize
        {
            get
            {
                // This is recalculated on every read; it is 0 when the file has no experiments or
                // only empty ones.
                return CalculateMaxDatasetSize();
            }
        }
        
        /// <summary>
        /// Constructor for the ParsedDataLogFile.
        /// </summary>
        public ParsedDatalogFile()
        {
            // Experiments starts empty and cannot be replaced from outside, so the aggregate
            // properties never see a null list.
            this.Experiments = new List<ParsedDatalogFileExperimentSection>();
        }

        /// <summary>
        /// Add an experiment to this file from calling code.
        /// </summary>
        /// <param name="experiment">The experiment to add to this file.</param>
        public void AddExperiment(ParsedDatalogFileExperimentSection experiment)
        {
            // Null and duplicate experiments are not rejected; a null entry makes the aggregate
            // properties throw.
            Experiments.Add(experiment);
        }
        /// <summary>
        /// Calculate the number of datasets in this file.
        /// </summary>
        /// <returns>Returns the number of datasets in this file.</returns>
        private int CalculateNumberOfDatasets()
        {
            int numberOfDatasets = 0;
            foreach (ParsedDatalogFileExperimentSection experiment in Experiments)
            {
                // Counts every dataset in every experiment, matching the length of AllDatasets.
                numberOfDatasets += experiment.DataSection.Datasets.Count;
            }
            return numberOfDatasets;
        }
        /// <summary>
        /// Calculuate the number of datapoints in the largest dataset.
        /// </summary>
        /// <returns>Returns the number of datapoints in the largest dataset.</returns>
        private int CalculateMaxDatasetSize()
        {
            int maxDatasetSize = 0;
            foreach (ParsedDatalogFileExperimentSection experiment in Experiments)
            {
                // Only the first dataset of each experiment is measured, so this relies on all
                // datasets in one experiment having the same size. Experiments with no datasets
                // are skipped, and an empty file gives 0.
                if (experiment.DataSection.Datasets.Count > 0 && experiment.DataSection.Datasets[0].Size > maxDatasetSize)
                {
                    maxDatasetSize = experiment.DataSection.Datasets[0].Size;
                }                
            }
            return maxDatasetSize;
        }
    }

    /// <summary>
    /// Represents the structure of an experiment in a larger DataLog file.
    /// </summary>
    public class ParsedDatalogFileExperimentSection
    {
        /// <summary>
        /// Gets or sets the header section of this experiment.
        /// </summary>
        public ParsedDatalogFileHeaderSection HeaderSection { get; set; }
        /// <summary>
        /// Gets or sets the data section of this experiment.
        /// </summary>
        public ParsedDatalogFileDataSection DataSection { get; set; }
        /// <summary>
        /// Returns the duration in seconds of this experiment
        /// </summary>
        public double CalculatedDuration
        {
            get
            {
                // A duration of 1 second is returned when there are no datasets, so callers that
                // divide by or scale to this value never see zero.
                double duration = 1;
                if (DataSection.Datasets != null && DataSection.Datasets.Count > 0)
                {
                     // Integer Size minus one counts the intervals between samples, and the double
                     // interval makes the division floating point. For example, 11 points at 100
                     // ms gives 10 * 100 / 1000 = 1.0 second.
                     duration = (DataSection.Datasets[0].Size - 1) * HeaderSection.SampleIntervalMS / 1000;
                    // In case something weird happens and we get 0
                    if (duration == 0)
                    {
                        // A single point, or a zero sample interval, gives 0 here; it is replaced
                        // with 1 so the result is always positive for a non-negative interval.
                        duration = 1;
                    }
                }
                return duration;
            }
        }
        /// <summary>
        /// Performs that minimal validation to ensure this is a valid experiment.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // DataSection itself is not checked for null, so an experiment built with a null
                // data section throws here instead of returning false.
                return HeaderSection != null && DataSection.Datasets != null && DataSection.Datasets.Count > 0;
            }
        }

        /// <summary>
        /// Encapsulates the structure of an experiment in a DataLog file.
        /// </summary>
        /// <param name="header">The header section of this experiment.</param>
        /// <param name="data">The data section of this experiment.</param>
        public ParsedDatalogFileExperimentSection(ParsedDatalogFileHeaderSection header, ParsedDatalogFileDataSection data)
        {
            HeaderSection = header;
            DataSection = data;
        }
    }

    /// <summary>
    /// Encapsulates the structure of the header section of an experiment.
    /// </summary>
    public class ParsedDatalogFileHeaderSection
    {
        /// <summary>
        /// The rate at which data is being acquired. Milliseconds between samples
        /// </summary>
        public double SampleIntervalMS { get; set; }
        /// <summary>
        /// The amount of time this data was sampled over.  Milliseconds
        /// </summary>
        public double DurationMS { get; set; }
        /// <summary>
        /// The sensors sampled in this experiment
        /// </summary>
        public string[] Sensors { get; set; }
        /// <summary>
        /// Represents the time at which this data was acquired.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        
        /// <summary>
        /// Constructor for Header
        /// </summary>
        /// <param name="sampleIntervalMS">The sample interval in millisecond</param>
        /// <param name="durationMS">The data acquisition duration in milliseconds</param>
        /// <param name="sensors">The sensor names used to collect the data</param>
        /// <param name="timeStamp">The time that the data was collected</param>
        public ParsedDatalogFileHeaderSection(double sampleIntervalMS, double durationMS, string[] sensors, DateTime timeStamp)
        {
            // Values are stored as given, with no range check; a zero interval leads
            // CalculatedDuration to fall back to 1 second.
            SampleIntervalMS = sampleIntervalMS;
            DurationMS = durationMS;
            Sensors = sensors;
            TimeStamp = timeStamp;
        }
    }

    /// <summary>
    /// Encapsulates the structure of the data section of a ParsedDatalogFileExperimentSection.
    /// </summary>
    public class ParsedDatalogFileDataSection
    {
        /// <summary>
        /// The datasets that were collected during the experiment.
        /// </summary>
        public List<ParsedDatalogFileDataset> Datasets { get; set; }

        /// <summary>
        /// Constructor for the data section
        /// </summary>
        /// <param name="datasets">a list of datasets</param>
        public ParsedDatalogFileDataSection(List<ParsedDatalogFileDataset> datasets)
        {
            // The list is stored as given, and a null list is accepted; IsValid and
            // CalculatedDuration treat a null list as having no datasets.
            Datasets = datasets;
        }
    }

    /// <summary>
    /// Encapsulates a dataset in a DataLogfile.
    /// </summary>
    public class ParsedDatalogFileDataset
    {
        /// <summary>
        /// The number of points, taken from XValues. It equals the YValues count as long as points
        /// are only added through AddPoint.
        /// </summary>
        public int Size
        {
            get
            {
                //Size is technically whatever whatever one of the lists is
                return XValues.Count;
            }
        }

        /// <summary>
        /// The lists are exposed directly, so adding to one list alone breaks the pairing that Size
        /// relies on.
        /// </summary>
        public List<double> XValues { get; private set; }
        public List<double> YValues { get; private set; }

        public ParsedDatalogFileDataset()
        {
            this.XValues = new List<double>();
            this.YValues = new List<double>();
        }

        /// <summary>
        /// X and Y are appended together so the two lists keep the same length and index i in each
        /// refers to the same point.
        /// </summary>
        public void AddPoint(double x, double y)
        {
            XValues.Add(x);
            YValues.Add(y);
        }
    }

    /// <summary>
    /// Encapsulates the information about a pencil prediction dataset.
    /// </summary>
    public class PencilPredictionInfo 
    {
        /// <summary>
        /// Gets or sets the full display name of the pencil prediction dataset, for instance x-axis (Sensor 0).
        /// </summary>
        public string DatasetName
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the duration of the pencil prediction dataset.
        /// </summary>
        public double Duration
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the sampling rate of the pencil prediction dataset.
        /// </summary>
        public double SamplingRate
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the color of the pencil prediction dataset.
        /// </summary>
        public string Color
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the axis id for which a pencil prediction is being calculated, for instance x-axis or y-axis.
        /// </summary>
        public string VerticalAxisID
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the sensor name for the dataset, for instance Sensor 0.
        /// </summary>
        public string SensorName
        {
            get; 
            set;
        }

        /// <summary>
        /// The display name of the sensor, for example Sensor 0, that was used when predicting the dataset.
        /// </summary>
        public string ToolTipDisplayName
        {
            get; 
            set;
        }
    }
}

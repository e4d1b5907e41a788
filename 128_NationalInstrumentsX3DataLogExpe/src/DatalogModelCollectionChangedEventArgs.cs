/*
 * Event data describing a change to a datalog model collection, identified by ID and Action, with
 * optional index, point and point-list details.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class DatalogModelCollectionChangedEventArgs : EventArgs
    {
        public string ID { get; set; }
        public DatalogModelCollectionChangedAction Action { get; set; }
        public int Index { get; set; }
        public Point DataPoint { get; set; }
        public List<double> DataPointIndices { get; set; }
        public List<double> DataPointValues { get; set; }

        /// <summary>
        /// Only ID and Action are set here; the other properties keep their defaults until
        /// assigned.
        /// </summary>
        public DatalogModelCollectionChangedEventArgs(DatalogModelCollectionChangedAction action, string id)
        {
            ID = id;
            Action = action;
        }
    }
}

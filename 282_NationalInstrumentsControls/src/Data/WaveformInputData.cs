/*
 * Turns pointer input on a writable graph into waveform data by keeping one input manager per
 * axis, created on first use. Each manager is a WaveformInputDataManager built for the data type
 * of its axis's data mapper, so x and y may hold different types. Adding a point feeds the
 * horizontal value first, passes the index it returns to the vertical manager, and then asks the
 * parent graph to refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents the input data of the <see cref="IWritableGraph"/> as waveforms.
    /// </summary>
    public class WaveformInputData : InputData
    {
        /// <summary>
        /// Shared factory that produces, for a data type known only at run time, a delegate
        /// creating the matching WaveformInputDataManager from a graph and a scale.
        /// </summary>
        private static readonly IGenericMaker<Func<IWritableGraph, IScale, IInputData>> _waveformInputDataManagerMaker = GenericMemberUtility.CreateTypeMaker<IWritableGraph, IScale, IInputData>(
            typeof(WaveformInputDataManager<,,>));

        private IInputData _xInputManager;
        private IInputData _yInputManager;

        /// <inheritdoc />
        public override BufferCollection GetData()
        {
            InitializeDataManagers();
            var xData = _xInputManager.GetData();
            var yData = _yInputManager.GetData();
            return new BufferCollection(xData, yData);
        }

        /// <inheritdoc />
        public override void AddData(Point relativeValue, PlotAreaMouseAction mouseAction)
        {
            InitializeDataManagers();
            IList<int> discardedIndices = null;
            // The index returned for the x value is handed to the y manager, and both calls share
            // the discardedIndices list by reference.
            var index = _xInputManager.AddData(relativeValue.X, mouseAction, null, ref discardedIndices);
            _yInputManager.AddData(relativeValue.Y, mouseAction, index, ref discardedIndices);
            Parent.RefreshData(this);
        }

        private void InitializeDataManagers()
        {
            // Managers are built once and reused; later changes to the axes or their data types do
            // not rebuild them.
            if (_xInputManager != null && _yInputManager != null)
            {
                return;
            }

            this.GuardValue("this").Satisfies(Parent != null, "Parent must be set to the WritableGraph that owns this data");
            // The position of this instance in the parent's InputData selects which axis pair it
            // uses; a negative result means the parent does not list this instance, and the guard
            // fails.
            var generationIndex = Parent.InputData.IndexOf(this);
            generationIndex.GuardValue("This instance not owned by assigned parent").NonNegative();
            var xAxis = Parent.GetWritableAxis(generationIndex, Orientation.Horizontal);
            var yAxis = Parent.GetWritableAxis(generationIndex, Orientation.Vertical);
            var xType = xAxis.GetDataMapper(Parent).DataType;
            var yType = yAxis.GetDataMapper(Parent).DataType;
            Func<IWritableGraph, IScale, IInputData> managerMaker1 = _waveformInputDataManagerMaker.Make(xType);
            Func<IWritableGraph, IScale, IInputData> managerMaker2 = _waveformInputDataManagerMaker.Make(yType);
            _xInputManager = managerMaker1(Parent, xAxis);
            _yInputManager = managerMaker2(Parent, yAxis);
        }
    }
}

/*
 * Checks a data series (DatalogDataSet): lookups by time and index, its value range, copies,
 * constant values, and capacity from rate and duration. It also checks that point edits undo and
 * redo through a transaction manager, that plot colors fade to a limit, and it covers the
 * prediction calculators and unit converters. Only the undo test places its series in a source
 * file, through InAFile, so that edits are recorded as transactions; the other tests use bare
 * series.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.X3.DataLogExperiment.DataServices.Tests
{
    /// <summary>
    /// A data series of the experiment (DatalogDataSet) and the rules its graph and calculations rest on.
    /// </summary>
    public sealed class DataSeriesTests
    {
        /// <summary>
        /// Puts the series under an experiment in a namespace of a new source file, inside a
        /// committed non-user transaction, and hands back the file's transaction manager for the
        /// caller's own transactions.
        /// </summary>
        private static DatalogDataSet InAFile(out ITransactionManager manager)
        {
            var file = new SourceFile();
            manager = file.TransactionManager;
            var dataset = new DatalogDataSet();
            using (var transaction = manager.BeginTransaction("setup", TransactionPurpose.NonUser))
            {
                // The experiment's definition, as its parser makes it, holds the series (its data service aside).
                var experiment = new DataLogExperiment();
                var ns = new Namespace { Name = new QualifiedName("Datalog") };
                ns.Definitions.Add(experiment);
                file.Namespaces.Add(ns);
                experiment.Children.Add(dataset);
                transaction.Commit();
            }
            // Clears the history of the setup transaction, so the test's rollbacks reach only the
            // transactions it commits itself.
            manager.DiscardAllTransactions();
            return dataset;
        }

        [Fact]
        public void ASeriesFindsItsValuesByTimeAndItsRangeSkipsMissingValues()
        {
            var dataset = new DatalogDataSet();
            // The first point's Y is NaN, so the range checks below skip it: the minimum is -3 and
            // the maximum is 8.
            dataset.ReplaceAllPoints(new List<Point> { new Point(0, double.NaN), new Point(0.1, 5), new Point(0.2, -3), new Point(0.3, 8) });

            Assert.Equal(-3, dataset.GetDataPointYValueFromXValue(0.2));
            // Only a recorded time has a value.
            Assert.True(double.IsNaN(dataset.GetDataPointYValueFromXValue(0.15)));
            // A time that was never recorded gives a negative index rather than a nearest match.
            Assert.True(dataset.GetDataPointIndexFromXValue(0.15) < 0);
            Assert.Equal(-3, dataset.GetMinValue());
            Assert.Equal(8, dataset.GetMaxValue());
            // Index 4 is one past the four points and reads as NaN.
            Assert.True(double.IsNaN(dataset.GetDataPointYValueFromIndex(4)));
            // A series with no points has no range, so its minimum is NaN.
            Assert.True(double.IsNaN(new DatalogDataSet().GetMinValue()));

            // A copy has a new ID and the points only when asked for.
            var copy = new DatalogDataSet(dataset, true);
            Assert.NotEqual(dataset.ID, copy.ID);
            Assert.Equal(new Point(0.2, -3), copy.DataPoints[2]);
            Assert.Equal(4, copy.DataPoints.Count);
            Assert.Empty(new DatalogDataSet(dataset, false).DataPoints);

            // A constant series has its value at every index.
            dataset.Source = DataSetSource.Constant;
            dataset.ConstantValue = 4;
            // Index 99 lies far past any point, yet the constant source still answers 4.
            Assert.Equal(4, dataset.GetDataPointYValueFromIndex(99));

            // A new rate or duration starts the recording over, sized for its samples.
            dataset.Rate = 10;
            dataset.Duration = 2.5;
            Assert.Empty(dataset.DataPoints);
            // A rate of 10 samples per second over 2.5 s gives 25 intervals, plus the sample at
            // time zero, for 26.
            Assert.Equal(26, dataset.Capacity);

            // With a null second argument, the ID is the GUID and the source name, each followed
            // by a colon.
            Assert.Equal(DatalogDataSet.CurveFitGUID + ":source:", DatalogDataSet.CreateCurveFitID("source", null));
        }

        [Fact]
        public void TheTangentOfASeriesWithNoAngleUnitTakesItAsRadians()
        {
            var angles = new DatalogDataSet();
            angles.AddDataPoint(new Point(0, Math.PI / 4));
            // The tangent of π/4 radians is 1, compared to 10 decimal places.
            Assert.Equal(1, DatalogCalculator.TangentDataset(angles).DataPoints[0].Y, 10);
        }

        [Fact]
        public void ALoadedExperimentKeepsItsDurationWhenItsUnitIsMinutes()
        {
            // The parser sets the duration, then its unit, in import mode.
            var service = new DataLogExperimentDataService { ImportExperimentMode = true };
            service.Duration = 120;
            service.DurationUnits = DatalogDurationUnit.Minutes;
            // Setting the unit after the duration in import mode leaves the 120 unconverted.
            Assert.Equal(120, service.Duration);
        }

        [Fact]
        public void EditedPointsAreUndoneAndRedoneAndAFadedPlotStopsAtItsLightestShade()
        {
            ITransactionManager manager;
            // The series must sit in a file so that its edits are recorded as undoable
            // transactions.
            DatalogDataSet dataset = InAFile(out manager);
            var recorded = new List<Point> { new Point(0, 1), new Point(1, 2), new Point(2, 3) };
            using (var transaction = manager.BeginTransaction("record", TransactionPurpose.User))
            {
                dataset.ReplaceAllPoints(recorded);
                transaction.Commit();
            }
            using (var transaction = manager.BeginTransaction("pencil", TransactionPurpose.User))
            {
                dataset.ReplaceSinglePoint(1, new Point(1, 7));
                // The same value again is no change.
                dataset.ReplaceSinglePoint(2, new Point(2, 3));
                transaction.Commit();
            }
            // Only index 1 changed, because the second replacement repeated the stored value.
            Assert.Equal(new[] { 1d, 7, 3 }, dataset.DataPoints.ConvertAll(p => p.Y));

            // The first rollback undoes the pencil edit and the second undoes the recording, which
            // leaves the series empty; the two recommits redo both, in order.
            manager.RollbackLastCommittedUserTransaction();
            Assert.Equal(recorded, dataset.DataPoints);
            manager.RollbackLastCommittedUserTransaction();
            Assert.Empty(dataset.DataPoints);
            manager.RecommitLastRolledBackTransaction();
            manager.RecommitLastRolledBackTransaction();
            Assert.Equal(new[] { 1d, 7, 3 }, dataset.DataPoints.ConvertAll(p => p.Y));

            // Each fade is its own step, one shade lighter, three at most.
            using (var transaction = manager.BeginTransaction("color", TransactionPurpose.User))
            {
                dataset.BaseColor = DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Red0);
                transaction.Commit();
            }
            for (int i = 0; i < 4; i++)
            {
                // Four fades step Red0 to Red1, Red2 and Red3, and the fourth leaves Red3; the
                // rollback then lands on Red2, so that fourth fade recorded no step.
                dataset.FadePlotColor();
            }
            Assert.Equal(DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Red3), dataset.Color);
            manager.RollbackLastCommittedUserTransaction();
            Assert.Equal(DatalogPlotColorIndex.Red2, DatalogPlotColor.GetIndexFromColor(dataset.Color));

            // A color the user chose is not faded; an unknown color reads as Unknown and gives black.
            var chosen = new DatalogDataSet { BaseColor = "#FF123456", IsColorManuallyConfigured = true };
            // A manually configured color is kept as it is when faded.
            chosen.FadePlotColor();
            Assert.Equal("#FF123456", chosen.Color);
            // A color outside the palette maps to Unknown.
            Assert.Equal(DatalogPlotColorIndex.Unknown, DatalogPlotColor.GetIndexFromColor("#ff5d5d5d"));
            Assert.Equal("#FF000000", DatalogPlotColor.GetColorFromIndex(DatalogPlotColorIndex.Unknown));
        }

        [Fact]
        public void PredictionsFollowTheirFormulaClippedToTheAxisAndUnitsConvert()
        {
            // With coefficients 2 and 1 and the bounds -10 and 10, an input of 3 gives 2·3+1 = 7,
            // and an input of 50 gives 101, which is clipped to 10.
            var linear = new LinearFormulaPredictionCalculator(new List<double> { 2, 1 }, -10, 10);
            Assert.True(linear.IsConfigured);
            Assert.Equal(7, linear.Calculate(3));
            Assert.Equal(10, linear.Calculate(50));
            Assert.Equal(-10, linear.Calculate(-50));
            // Here 2 times 3 to the power 2 gives 18; in the power formula, 1 times 2 to the power
            // 4 gives 16.
            Assert.Equal(18, new ExponentialFormulaPredictionCalculator(new List<double> { 2, 3 }, 0, 100).Calculate(2));
            Assert.Equal(16, new PowerFormulaPredictionCalculator(new List<double> { 1, 4 }, 0, 100).Calculate(2), 10);
            // Too few arguments for the formula: not configured.
            Assert.False(new QuadraticFormulaPredictionCalculator(new List<double> { 1 }, 0, 1).IsConfigured);

            var points = new List<Point> { new Point(0, 212), new Point(1, 32) };
            // 212 °F becomes 100 °C and 32 °F becomes 0 °C; converting back restores the original
            // points.
            List<Point> celsius = new FToCUnitConverter().Convert(points);
            Assert.Equal(new[] { new Point(0, 100), new Point(1, 0) }, celsius);
            Assert.Equal(points, new CToFUnitConverter().Convert(celsius));
            // A quarter rotation is 90 degrees, and 10 inches times 2.54 is 25.4 cm.
            Assert.Equal(90, new RotToDegUnitConverter().Convert(new List<Point> { new Point(0, 0.25) })[0].Y);
            Assert.Equal(25.4, new InToCmUnitConverter().Convert(new List<Point> { new Point(0, 10) })[0].Y, 10);
        }
    }
}

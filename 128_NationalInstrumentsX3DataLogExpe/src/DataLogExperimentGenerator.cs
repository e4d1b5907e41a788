/*
 * Serializes a data log experiment model to XML through the inherited XmlWriter. Generate checks
 * the model type and hands off to VisitDataLogExperiment, which opens the root element in the
 * SchemaUri namespace and writes the first child's data service. That method writes the scalar
 * settings, then calls the axis, dataset, graph child and port configuration writers in that fixed
 * order; range cursors also write their curve fits. Each helper writes its wrapper element only
 * when its collection passes a count check. Numbers are formatted with the invariant culture, so
 * the output does not depend on the machine's locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// A generator that serializes a data log model.
    /// </summary>
    public class DataLogExperimentGenerator : XmlModelGenerator
    {
        /// <summary>
        /// The namespace at which the serialized xml points to
        /// </summary>
        public const string SchemaUri = "http://www.vendor.example/DataLogExperiment.xsd";

        /// <summary>
        /// Generate and write a model to the xml Generate call.
        /// </summary>
        /// <param name="model">the model to write</param>
        /// <param name="propertyContext">the property context to use</param>
        public override void Generate(NationalInstruments.SourceModel.Modeling.Element model, NationalInstruments.SourceModel.Modeling.PropertyContext propertyContext)
        {
            // Any other element type is skipped without writing anything, but the writer is still
            // flushed below, so a call with a non-experiment model produces no XML from this
            // method.
            if (model is DataLogExperiment)
            {
                VisitDataLogExperiment((DataLogExperiment) model);
            }

            // Flush the XML Writer to the file
            this.XmlWriter.Flush();
        }

        /// <summary>
        /// Writes the root DataLogExperiment element and serializes only the first entry of
        /// Children. A first child that is not a DataLogExperimentDataService makes the cast throw
        /// InvalidCastException, and any further children are not written.
        /// </summary>
        private void VisitDataLogExperiment(DataLogExperiment dataLogExperiment)
        {
            // The root element is the only one written with SchemaUri as its namespace argument;
            // every child element below uses the overload without a namespace.
            XmlWriter.WriteStartElement("DataLogExperiment", SchemaUri);

            // Visit the children in the data log Experiment
            WriteDataLogExperimentDataService((NationalInstruments.X3.DataLogExperiment.DataServices.DataLogExperimentDataService)dataLogExperiment.Children[0]);

            // Closes the root; XmlWriter closes the most recently opened element, so every helper
            // below must close each element it opens or this call would close the wrong one.
            XmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the data service's scalar settings as child elements and then delegates its
        /// collections; the order of the calls here fixes the order of the elements in the output.
        /// </summary>
        private void WriteDataLogExperimentDataService(DataLogExperimentDataService dataService)
        {
            XmlWriter.WriteStartElement("XAxisRange");
                // XAxisRange.Item1 becomes Min and Item2 becomes Max; the invariant culture keeps
                // a fractional value written with a period rather than a comma on a comma-decimal
                // locale.
                XmlWriter.WriteAttributeString("Min", dataService.XAxisRange.Item1.ToString(CultureInfo.InvariantCulture));
                XmlWriter.WriteAttributeString("Max", dataService.XAxisRange.Item2.ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteEndElement();
            XmlWriter.WriteStartElement("XAxisUnits");
                // XAxisUnits, DurationUnits and RateMode use the parameterless ToString, unlike
                // the numeric values, so their text is whatever those types' ToString returns.
                XmlWriter.WriteString(dataService.XAxisUnits.ToString());
            XmlWriter.WriteEndElement();
            XmlWriter.WriteStartElement("Duration");
                XmlWriter.WriteString(dataService.Duration.ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteEndElement();
            XmlWriter.WriteStartElement("DurationUnits");
                XmlWriter.WriteString(dataService.DurationUnits.ToString());
            XmlWriter.WriteEndElement();
            XmlWriter.WriteStartElement("Rate");
                XmlWriter.WriteString(dataService.Rate.ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteEndElement();
            XmlWriter.WriteStartElement("RateMode");
                XmlWriter.WriteString(dataService.RateMode.ToString());
            XmlWriter.WriteEndElement();

            // The formula element is left out entirely when CalculatedDatasetFormula is null or
            // empty; its element name, DatasetCalculatorFormula, differs from the property name.
            if (!string.IsNullOrEmpty(dataService.CalculatedDatasetFormula))
            {
                XmlWriter.WriteStartElement("DatasetCalculatorFormula");
                    XmlWriter.WriteString(dataService.CalculatedDatasetFormula);
                XmlWriter.WriteEndElement();
            }
            XmlWriter.WriteStartElement("ShowEnabledZones");
                XmlWriter.WriteString(dataService.ShowEnabledZones.ToString(CultureInfo.InvariantCulture));
            XmlWriter.WriteEndElement();

            // The four collection writers run in this order, and each emits its own wrapper
            // element or nothing at all.
            WriteAxisDictionary(dataService);

            WriteDataSetDictionary(dataService);

            WriteGraphChildDictionary(dataService);

            WriteConfigInfoList(dataService);
        }

        /// <summary>
        /// Writes a PortConfigurations element holding one PortConfiguration, with all its values
        /// as attributes, for each configured port.
        /// </summary>
        private void WriteConfigInfoList(DataLogExperimentDataService dataService)
        {
            // The wrapper is written only when the list has more than one entry. A list with
            // exactly one entry, configured or not, produces no port output, and a list with
            // several entries but none configured produces an empty wrapper.
            if(dataService.ConfigurationManager.ConfigInfoList.Count > 1)
            {
                XmlWriter.WriteStartElement("PortConfigurations");
                
                foreach (DatalogExpPortConfigInfo configInfo in dataService.ConfigurationManager.ConfigInfoList)
                {
                    // Unconfigured ports are skipped, so the IsPortConfigured attribute written
                    // below is always True.
                    if (configInfo.IsPortConfigured)
                    {
						XmlWriter.WriteStartElement("PortConfiguration");
                        // A null SelectedHardware or SelectedMode is written as an empty attribute
                        // rather than omitted, so both attributes are present on every
                        // PortConfiguration.
                        if(configInfo.SelectedHardware != null)
                        {
                            XmlWriter.WriteAttributeString("SelectedHardware", configInfo.SelectedHardware.Name);
                        }
                        else
                        {
                            XmlWriter.WriteAttributeString("SelectedHardware", String.Empty);
                        }
                        if (configInfo.SelectedMode != null)
                        {
                            XmlWriter.WriteAttributeString("SelectedMode", configInfo.SelectedMode.Name);
                        }
                        else
                        {
                            XmlWriter.WriteAttributeString("SelectedMode", String.Empty);
                        }
						XmlWriter.WriteAttributeString("SelectedPort", configInfo.SelectedPort);
						XmlWriter.WriteAttributeString("SelectedPlotColor", configInfo.SelectedPlotColor);
						XmlWriter.WriteAttributeString("IsPortConfigured", configInfo.IsPortConfigured.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();
                    }
                }

                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes an Axes element with one Axis per entry in dataService.Axes, each holding its
        /// fields as child elements in a fixed order; nothing is written when there are no axes.
        /// </summary>
        private void WriteAxisDictionary(DataLogExperimentDataService dataService)
        {
            if (dataService.Axes.Count > 0)
            {
                XmlWriter.WriteStartElement("Axes");

                foreach (DatalogVerticalAxisModel verticalAxisModel in dataService.Axes)
                {
                    XmlWriter.WriteStartElement("Axis");

                    XmlWriter.WriteStartElement("ID");
                    XmlWriter.WriteString(verticalAxisModel.ID);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Label");
                    XmlWriter.WriteString(verticalAxisModel.Label);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Orientation");
                        XmlWriter.WriteString(verticalAxisModel.Orientation.ToString());
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Min");
                        // Range.Item1 is written as Min and Item2 as Max, the same convention as
                        // the X axis range above.
                        XmlWriter.WriteString(verticalAxisModel.Range.Item1.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Max");
                        XmlWriter.WriteString(verticalAxisModel.Range.Item2.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("IsSelected");
                        XmlWriter.WriteString(verticalAxisModel.IsSelected.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("Port");
						XmlWriter.WriteString(verticalAxisModel.Port);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Name");
						XmlWriter.WriteString(verticalAxisModel.Name);
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("Mode");
						XmlWriter.WriteString(verticalAxisModel.Mode);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Units");
                    // Joins Units with commas: a comma follows every unit except the last. Units
                    // A, B and C give "A,B,C", a single unit gives just that unit, and an empty
                    // list gives an empty string.
                    StringBuilder stringBuilder = new StringBuilder();
                    for (int i=0; i < verticalAxisModel.Units.Count; i++ )
                    {
                        if (i < verticalAxisModel.Units.Count-1)
                        {
                            stringBuilder.Append(verticalAxisModel.Units[i] + ",");
                        }
                        else
                        {
                            stringBuilder.Append(verticalAxisModel.Units[i]);
                        }
                    }
                    // The Units element carries only this attribute and no text; the chosen unit
                    // is written separately in the Unit element.
                    XmlWriter.WriteAttributeString("AvailableUnits", stringBuilder.ToString());
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Unit");
						XmlWriter.WriteString(verticalAxisModel.Unit);
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("Color");
						XmlWriter.WriteString(verticalAxisModel.Color);
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("IsAutoScale");
						XmlWriter.WriteString(verticalAxisModel.IsAutoScale.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("IsCalculatedAxis");
						XmlWriter.WriteString(verticalAxisModel.IsCalculatedAxis.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("TriggerLock");
						XmlWriter.WriteString(verticalAxisModel.TriggerLock.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("Trigger0");
						// The trigger values are written as attributes named Value rather than as
						// element text, unlike the other numeric fields of the axis.
						XmlWriter.WriteAttributeString("Value", verticalAxisModel.Trigger0Value.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

					XmlWriter.WriteStartElement("Trigger1");
						XmlWriter.WriteAttributeString("Value", verticalAxisModel.Trigger1Value.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    // The three zones are written as separate Zone0, Zone1 and Zone2 elements,
                    // each with its enabled flag and VIName as attributes.
                    XmlWriter.WriteStartElement("Zone0");
						XmlWriter.WriteAttributeString("IsEnabled", verticalAxisModel.IsZone0Enabled.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteAttributeString("VIName", verticalAxisModel.Zone0VIName);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Zone1");
						XmlWriter.WriteAttributeString("IsEnabled", verticalAxisModel.IsZone1Enabled.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteAttributeString("VIName", verticalAxisModel.Zone1VIName);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Zone2");
						XmlWriter.WriteAttributeString("IsEnabled", verticalAxisModel.IsZone2Enabled.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteAttributeString("VIName", verticalAxisModel.Zone2VIName);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteEndElement();
                }

                XmlWriter.WriteEndElement();
            }
        }

		/// <summary>
		/// Writes a Datasets element with one Dataset per entry in DataSetDictionary, except
		/// entries whose Source is CurveFit.
		/// </summary>
		private void WriteDataSetDictionary(DataLogExperimentDataService dataService)
        {
            // The count check covers all datasets, including skipped ones, so when every entry is
            // a curve fit the Datasets wrapper is still written, just empty.
            if (dataService.DataSetDictionary.Count > 0)
            {
                XmlWriter.WriteStartElement("Datasets");

                foreach (DatalogDataSet dataSet in dataService.DataSetDictionary)
                {
					// Datasets whose Source is CurveFit are skipped entirely and get no Dataset
					// element.
					if (dataSet.Source != DataSetSource.CurveFit)
					{
						XmlWriter.WriteStartElement("Dataset");

						XmlWriter.WriteStartElement("ID");
						XmlWriter.WriteString(dataSet.ID);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Units");
						// SelectedUnit and the comma-joined AvailableUnits are both attributes of
						// the Units element, joined the same way as for axes.
						XmlWriter.WriteAttributeString("SelectedUnit", dataSet.SelectedUnit);
						StringBuilder stringBuilder = new StringBuilder();
						for (int i = 0; i < dataSet.Units.Count; i++)
						{
							if (i < dataSet.Units.Count - 1)
							{
								stringBuilder.Append(dataSet.Units[i] + ",");
							}
							else
							{
								stringBuilder.Append(dataSet.Units[i]);
							}
						}
						XmlWriter.WriteAttributeString("AvailableUnits", stringBuilder.ToString());
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Name");
						XmlWriter.WriteString(dataSet.Name);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Port");
						XmlWriter.WriteString(dataSet.Port);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Sensor");
						XmlWriter.WriteString(dataSet.Sensor);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("SensorMode");
						XmlWriter.WriteString(dataSet.SensorMode.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("BaseColor");
						XmlWriter.WriteString(dataSet.BaseColor);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Color");
						XmlWriter.WriteString(dataSet.Color);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("IsColorManuallyConfigured");
						XmlWriter.WriteString(dataSet.IsColorManuallyConfigured.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("PlotColorFadeStep");
						XmlWriter.WriteString(dataSet.PlotColorFadeStep.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("PlotPointShape");
						XmlWriter.WriteString(dataSet.PlotPointShape.ToString());
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("PlotVisibility");
						XmlWriter.WriteString(dataSet.PlotVisibility.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("IsSelected");
						XmlWriter.WriteString(dataSet.IsSelected.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("StartTime");
						XmlWriter.WriteString(dataSet.StartTime);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Duration");
						XmlWriter.WriteString(dataSet.Duration.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Rate");
						XmlWriter.WriteString(dataSet.Rate.ToString(CultureInfo.InvariantCulture));
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("Source");
						XmlWriter.WriteString(dataSet.Source.ToString());
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("VerticalAxisID");
						XmlWriter.WriteString(dataSet.VerticalAxisID);
						XmlWriter.WriteEndElement();

						XmlWriter.WriteStartElement("CurveFit");
						XmlWriter.WriteString(dataSet.CurveFit.ToString());
						XmlWriter.WriteEndElement();

						// The remaining elements depend on Source. Formula is written only for
						// Calculated and FormulaPrediction, ConstantValue only for Constant and
						// PencilPredictionIndex only for PencilPrediction; other sources write
						// none of the three.
						if (dataSet.Source == DataSetSource.Calculated || dataSet.Source == DataSetSource.FormulaPrediction)
						{
							XmlWriter.WriteStartElement("Formula");
							XmlWriter.WriteString(dataSet.Formula);
							XmlWriter.WriteEndElement();
						}

						if (dataSet.Source == DataSetSource.Constant)
						{
							XmlWriter.WriteStartElement("ConstantValue");
							XmlWriter.WriteString(dataSet.ConstantValue.ToString(CultureInfo.InvariantCulture));
							XmlWriter.WriteEndElement();
						}

						if (dataSet.Source == DataSetSource.PencilPrediction)
						{
							XmlWriter.WriteStartElement("PencilPredictionIndex");
							XmlWriter.WriteString(dataSet.PencilPredictionIndex.ToString(CultureInfo.InvariantCulture));
							XmlWriter.WriteEndElement();
						}

						// The DataPoints element is omitted when the dataset has no points.
						if (dataSet.DataPoints.Count > 0)
						{
							XmlWriter.WriteStartElement("DataPoints");
							foreach (System.Windows.Point point in dataSet.DataPoints)
							{
								XmlWriter.WriteStartElement("Point");
								// Each point becomes one X:Y string, so (1.5, -2) is written as
								// "1.5:-2". The invariant culture keeps the decimal separator a
								// period, so the colon is the only separator in the text.
								XmlWriter.WriteString(point.X.ToString(CultureInfo.InvariantCulture) + ":" + point.Y.ToString(CultureInfo.InvariantCulture));
								XmlWriter.WriteEndElement();
							}
							XmlWriter.WriteEndElement();
						}

						XmlWriter.WriteEndElement();
					}
                }

                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a GraphChildren element with one GraphChild per entry: first the fields every
        /// child shares, then the fields of its specific kind; nothing is written for an empty
        /// collection.
        /// </summary>
        private void WriteGraphChildDictionary(DataLogExperimentDataService dataService)
        {
            if (dataService.GraphChildDictionary.Count > 0)
            {
                XmlWriter.WriteStartElement("GraphChildren");

                foreach (DatalogGraphChild graphChild in dataService.GraphChildDictionary)
                {

                    XmlWriter.WriteStartElement("GraphChild");

                    XmlWriter.WriteStartElement("GraphChildType");
                    XmlWriter.WriteString(graphChild.GraphChildType.ToString());
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("ID");
                    XmlWriter.WriteString(graphChild.ID);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("IsWindowCollapsed");
                    // IsWindowCollapsed is converted with the parameterless ToString, unlike the
                    // position and size values that follow.
                    XmlWriter.WriteString(graphChild.IsWindowCollapsed.ToString());
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Title");
                    XmlWriter.WriteString(graphChild.Title);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("WindowTopRelative");
                    XmlWriter.WriteString(graphChild.WindowTopRelative.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("WindowLeftRelative");
                    XmlWriter.WriteString(graphChild.WindowLeftRelative.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("WindowWidth");
                    XmlWriter.WriteString(graphChild.WindowWidth.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("WindowHeight");
                    XmlWriter.WriteString(graphChild.WindowHeight.ToString(CultureInfo.InvariantCulture));
                    XmlWriter.WriteEndElement();

                    // The switch chooses the extra fields by GraphChildType and casts to the
                    // matching class. A child whose GraphChildType does not match its actual class
                    // would make the cast throw InvalidCastException, and any other type value
                    // writes only the shared fields.
                    switch (graphChild.GraphChildType)
                    {
                        case DatalogGraphChildType.Annotation:
                            XmlWriter.WriteStartElement("Text");
                            XmlWriter.WriteString(((DatalogAnnotation)graphChild).Text);
                            XmlWriter.WriteEndElement();
                            break;

                        case DatalogGraphChildType.MultiPlotCursor:
                            XmlWriter.WriteStartElement("RelativePosition");
                            XmlWriter.WriteString(((DatalogMultiPlotCursor)graphChild).RelativePosition.ToString(CultureInfo.InvariantCulture));
                            XmlWriter.WriteEndElement();
                            break;

                        case DatalogGraphChildType.RangeCursor:
                            // CursorMaximum, from Item2 of RelativeHorizontalRange, is written
                            // before CursorMinimum, from Item1, which is the reverse of the
                            // Min-then-Max order used for axis ranges.
                            XmlWriter.WriteStartElement("CursorMaximum");
                            XmlWriter.WriteString(((DatalogRangeCursor)graphChild).RelativeHorizontalRange.Item2.ToString(CultureInfo.InvariantCulture));
                            XmlWriter.WriteEndElement();

                            XmlWriter.WriteStartElement("CursorMinimum");
                            XmlWriter.WriteString(((DatalogRangeCursor)graphChild).RelativeHorizontalRange.Item1.ToString(CultureInfo.InvariantCulture));
                            XmlWriter.WriteEndElement();

                            // Only range cursors write curve fits, nested inside their own
                            // GraphChild element.
                            WriteCurveFitDictionary((DatalogRangeCursor)graphChild);
                            break;
                    }

                    XmlWriter.WriteEndElement();
                }

                XmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a CurveFits element with one CurveFit per key/value pair, holding the key and the
        /// value's ToString text; nothing is written for an empty collection.
        /// </summary>
        private void WriteCurveFitDictionary(DatalogRangeCursor rangeCursor)
        {
            if (rangeCursor.CurveFits.Count > 0)
            {
                XmlWriter.WriteStartElement("CurveFits");

                foreach (KeyValuePair<string, DatalogCurveFit> kp in rangeCursor.CurveFits)
                {
                    XmlWriter.WriteStartElement("CurveFit");

                    XmlWriter.WriteStartElement("Key");
                    XmlWriter.WriteString(kp.Key);
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteStartElement("Value");
                    XmlWriter.WriteString(kp.Value.ToString());
                    XmlWriter.WriteEndElement();

                    XmlWriter.WriteEndElement();
                }

                XmlWriter.WriteEndElement();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Parsing;
using VirtualMachine.TextCompiler;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    [Export(typeof(IModelParser))]
    [ExportMetadata("ParserNamespace", "http://www.ni.com/DataLogExperiment.xsd")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DataLogExperimentParser : XmlModelParser
    {
        private Dictionary<string, DatalogVerticalAxisModel> _tempAxes = new Dictionary<string, DatalogVerticalAxisModel>();
        
        //Keep a map of all the axis ids that got mutated.
        //on mutation, all axis port values thats not already configured get a layer added 
        //e.g. changes 'SoundLevelMeter' --> 1.SoundLevelMeter
        //The axis id is a concatenation of the hardware, mode and port used to create the axis in the diagram
        //So the axis id needs to be updated in these 3 scenarios
        //  1) Individual axis ids matching the datasets in DataLogExperimentDataService
        //  2) The axis id in the ConfigInfo items in ConfigurationManager if the axis were graphed BEFORE being configured
        //  3) Individual axis ids in DatalogVerticalAxisCanvasModel.VerticalAxes (axis id prevented from being serialized though)
        private Dictionary<string, string> _mutateAxisIDMap = new Dictionary<string, string>();

        //Dynamic prediction datasets ('pencil' predictions) are shared by "DatalogPredictionUpdater" across 
        //all DataLogExperimentEditors. Although the multiple editors are supposed to be have separate copies of the dataset,
        //in reality they all have reference equality to the same dataset. This causes a problem in the predictions
        //updates since DataLogExperimentEditor assumes that all prediction datasets that have
        //DataSetSource == DataSetSource.PencilPrediction can be and should be recomputed at the same time
        //This could cause a performance problem, when you have a lot of datasets since they should ideally be recomputed at
        //different time intervals determined by the sampling rate. On top of that you need multiple DataLogExperimentEditors 
        //open before you see the problem.

        //The solution for now is to mutate "pencil" predictions. 
        //When importing an existing experiment (e.g. drag-drop, opening a file), each dataset gets a unique AppInst id, and
        //the DatalogPredictionUpater is made aware of these datasets.
        //Disclaimer: This serves as a hotfix before bigger fish to tackle, and may not be the cleanest thing
        //in the world to do.
        private int _mutationPencilPredictionIndex = 0;

        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        protected override bool OnParse()
        {
            if (XmlReader.NodeType == System.Xml.XmlNodeType.Element)
            {
                if (XmlReader.LocalName.Equals("DataLogExperiment"))
                {
                    Result.RootElement = ParseDataLogExperiment();
                    return true;
                }
            }

            return false;
        }

        private Element ParseDataLogExperiment()
        {
            var experimentElement = Host.CreateInstance<DataLogExperiment>();
            var dataService = (DataLogExperimentDataService)experimentElement.Children[0];
                        
            /*
             * Prevent rebuilding the diagrams with add block commands each time you create an axis, set the zones etc.
             * Not using command processing makes sure the commands 
             * do not get added to the linear undo-redo stack.
             */
            dataService.ImportExperimentMode = true;
            
            do
            {
                switch (XmlReader.LocalName)
                {
                    case "XAxisRange":
                        double min;
                        double max;
                        if ((X3Serialization.TryParseDouble(XmlReader.GetAttribute("Min"), out min)) &&
                            (X3Serialization.TryParseDouble(XmlReader.GetAttribute("Max"), out max)))
                        {
                            dataService.XAxisRange = new Tuple<double, double>(min, max);                            
                        }
                        XmlReader.Read();
                        break;
                    case "XAxisUnits":
                        DatalogDurationUnit xAxisUnits;
                        var temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<DatalogDurationUnit>(temp, out xAxisUnits))
                        {
                            break;
                        }
                        dataService.XAxisUnits = xAxisUnits;
                        break;
                    case "Duration":
                        dataService.Duration = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "DurationUnits":
                        DatalogDurationUnit durationUnits;
                        temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<DatalogDurationUnit>(temp, out durationUnits))
                        {
                            break;
                        }
                        dataService.DurationUnits = durationUnits;
                        break;
                    case "Rate":
                        dataService.Rate = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "RateMode":
                        DatalogRateMode rateMode;
                        temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<DatalogRateMode>(temp, out rateMode))
                        {
                            break;
                        }
                        dataService.RateMode = rateMode;
                        break;
                    case "DatasetCalculatorFormula":
                        dataService.CalculatedDatasetFormula = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "ShowEnabledZones":
                        bool showEnabledZones;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out showEnabledZones))
                        {
                            break;
                        }
                        dataService.ShowEnabledZones = showEnabledZones;
                        break;
                    case "PortConfigurations":
                        ParseConfigInfoList(dataService);
                        break;
                    case "Axes":
                        ParseAxisDictionary(dataService);
                        break;
                    case "Datasets":
                        ParseDataSetDictionary(dataService);
                        break;
                    case "GraphChildren":
                        ParseGraphChildDictionary(dataService);
                        break;
                    default:
                        XmlReader.Read();
                        break;
                }
            } while (XmlReader.NodeType != System.Xml.XmlNodeType.EndElement);
               
            
            //some post processing
            foreach (var kvp in _tempAxes)
            {
                Mutation_AddAxisModeAndBlockDefinition(dataService, kvp.Value);
                dataService.AddVerticalAxis(kvp.Value);
            }

            //update the axis ids of all the datasets with the new ids of the axes
            foreach (DatalogDataSet data in dataService.DataSetDictionary)
            {
                 
                if (_mutateAxisIDMap.ContainsKey(data.VerticalAxisID))
                {
                    var originalID = data.VerticalAxisID;
                    data.VerticalAxisID = _mutateAxisIDMap[data.VerticalAxisID];
                    data.Unit = _tempAxes[originalID].BlockDefinition.HardwareModeInfo.Unit;
                    data.Units = _tempAxes[originalID].BlockDefinition.PolyGroup.Hardware.Units;
                }
            }
              
            _tempAxes.Clear();
            dataService.ImportExperimentMode = false;
            dataService.UpdateIsDatasetCalculationFormulaValid(dataService.CalculatedDatasetName,dataService.CalculatedDatasetFormula);
            dataService.RefreshIsExperimentConfigured();            
            return experimentElement;

        }

        private void ParseConfigInfoList(DataLogExperimentDataService dataService)
        {
            XmlReader.Read();
            while (XmlReader.LocalName == "PortConfiguration")
            {
                ParseConfigInfo(dataService);
                XmlReader.Read();
            }
            XmlReader.Read();
        }

        private void ParseConfigInfo(DataLogExperimentDataService dataService)
        {
            var configInfo = dataService.ConfigurationManager.ConfigInfoList[dataService.ConfigurationManager.ConfigInfoList.Count - 1];                        
            var selectedHardwareName = XmlReader.GetAttribute("SelectedHardware");
            var selectedHardware = dataService.RootCategory.Categories.Find((hardware) => hardware.Name == selectedHardwareName);
                                   
            if (selectedHardware != null)
            {
                dataService.ConfigurationManager.ModifyConfiguration(configInfo, "SelectedHardware", selectedHardware);
                var selectedModeName = XmlReader.GetAttribute("SelectedMode");
                
                var selectedMode = configInfo.SelectedHardware.AllBlocks.Where((mode) => mode.Name == selectedModeName).FirstOrDefault();
                if (selectedMode == null)
                {
                    return;
                }
                dataService.ConfigurationManager.ModifyConfiguration(configInfo, "SelectedMode", selectedMode);
                
                var iconPath = selectedMode.BlockDefinition.PolyGroup.GetDiagramIconPath();
                dataService.ConfigurationManager.ModifyConfiguration(configInfo, "SelectedHardwareIconPath", iconPath);
          
                var selectedPort = Mutation_AddLayerToPort(XmlReader.GetAttribute("SelectedPort"));                                
                dataService.ConfigurationManager.ModifyConfiguration(configInfo, "SelectedPort", selectedPort);
                
                string selectedPlotColor = XmlReader.GetAttribute("SelectedPlotColor");
                dataService.ConfigurationManager.ModifyConfiguration(configInfo, "SelectedPlotColor", selectedPlotColor);
               
                dataService.ConfigurationManager.ModifyConfiguration(configInfo, "IsPortConfigured", true);
            }
        }

        private void ParseAxisDictionary(DataLogExperimentDataService dataService)
        {
            XmlReader.Read();
            while (XmlReader.LocalName == "Axis")
            {
                var axis = ParseAxis(dataService);
                _tempAxes.Add(axis.ID,axis);
            }
            XmlReader.Read();
        }
         
        [Import]
        public IProjectImportDependencyRedirector ProjectImportDependencyRedirector
        {
            get;
            set;
        }

        private string ParseZoneNameAndCreateDependency(DataLogExperimentDataService dataService)
        {
            var viName = XmlReader.GetAttribute("VIName");
            viName = ProjectImportDependencyRedirector.GetRedirectedDependency(viName);
            if (!string.IsNullOrEmpty(viName))
            {                
                dataService.Children.Add(new VIDependency() { Name = new QualifiedName(viName) });            
            }
            return viName;
        }  
             
        private DatalogVerticalAxisModel ParseAxis(DataLogExperimentDataService dataService)
        {
            var axis = Host.CreateInstance<DatalogVerticalAxisModel>();            
            double rangeMin = double.NaN;
            double rangeMax = double.NaN;
            
            do
            {         
                switch (XmlReader.LocalName)
                {
                    case "ID":
                        axis.ID = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "Label":
                        axis.Label = XmlReader.ReadElementContentAsString();                                                                     
                        break;
                    case "Orientation":
                        Orientation axisOrientation;
                        var temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<Orientation>(temp, out axisOrientation))
                        {
                            break;
                        }
                        axis.Orientation = axisOrientation;
                        break;                
                    case "Min":                        
                        rangeMin = XmlReader.ReadElementContentAsDouble();
                        axis.FitToScaleMin = rangeMin;
                        break;
                    case "Max":                        
                        rangeMax = XmlReader.ReadElementContentAsDouble();
                        axis.FitToScaleMax = rangeMax;
                        break;
                    case "IsSelected":
                        bool isSelected;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out isSelected))
                        {
                            break;
                        }
                        axis.IsSelected = isSelected;
                        break;
                    case "Port":
                        axis.Port = (Mutation_AddLayerToPort(XmlReader.ReadElementContentAsString()));                        
                        break;
                    case "Name":
                        axis.Name = XmlReader.ReadElementContentAsString();
                        //readElementContent as string advances to the next line behind the scene. 
                        //Search for these block definitions now since the axis label and id are  dependent on them.
                        var hardware = dataService.RootCategory.Categories.Find((category) => category.Name == axis.Name);
                        if (hardware != null)
                        {                            
                            axis.HardwareIconPath = hardware.PolyGroup.GetDiagramIconPath();
                        }
                        else 
                        {
                            axis.IsCalculatedAxis = true;
                        }
                        
                        break;
                    case "Mode":
                        axis.Mode = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "Unit":
                        axis.Unit = XmlReader.ReadElementContentAsString();
                        break;
                    case "Units":
                        var unitString = XmlReader.GetAttribute("AvailableUnits");                                                
                        var availableUnitsList = unitString.Split(','); 
                        foreach (var availableUnit in availableUnitsList)
                        {
                            if (!string.IsNullOrEmpty(availableUnit))
                            {
                                axis.Units.Add(availableUnit);
                            }
                        }                        
                        XmlReader.Read();                        
                        break;
                    case "Color":
                        axis.Color = XmlReader.ReadElementContentAsString();
                        break;
                    case "IsAutoScale":
                        bool isAutoScale;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out isAutoScale))
                        {
                            break;
                        }
                        axis.IsAutoScale = isAutoScale;
                        break;
                    case "IsCalculatedAxis":
                        bool isCalculatedAxis;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out isCalculatedAxis))
                        {
                            break;
                        }
                        axis.IsCalculatedAxis = isCalculatedAxis;
                        break;
                    case "TriggerLock":
                        bool triggerLock;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out triggerLock))
                        {
                            break;
                        }
                        axis.TriggerLock = triggerLock;
                        break;
                    case "Trigger0":
                        double trigger0Value;
                        if (X3Serialization.TryParseDouble(XmlReader.GetAttribute("Value"), out trigger0Value))
                        {
                            axis.Trigger0Value = trigger0Value;                           
                        }
                        XmlReader.Read();
                        break;
                    case "Trigger1":
                        double trigger1Value;
                        if (X3Serialization.TryParseDouble(XmlReader.GetAttribute("Value"), out trigger1Value))
                        {
                            axis.Trigger1Value = trigger1Value;                           
                        }
                        XmlReader.Read();
                        break;
                    case "Zone0":
                        bool isZone0Enabled;
                        if (bool.TryParse(XmlReader.GetAttribute("IsEnabled"), out isZone0Enabled))
                        {
                            axis.IsZone0Enabled = isZone0Enabled;
                        }
                        axis.Zone0VIName = ParseZoneNameAndCreateDependency(dataService);
                                              
                        XmlReader.Read();
                        break;
                    case "Zone1":
                        bool isZone1Enabled;
                        if (bool.TryParse(XmlReader.GetAttribute("IsEnabled"), out isZone1Enabled))
                        {
                            axis.IsZone1Enabled = isZone1Enabled;
                        }
                        axis.Zone1VIName = ParseZoneNameAndCreateDependency(dataService);

                        XmlReader.Read();
                        break;
                    case "Zone2":
                        bool isZone2Enabled;
                        if (bool.TryParse(XmlReader.GetAttribute("IsEnabled"), out isZone2Enabled))
                        {
                            axis.IsZone2Enabled = isZone2Enabled;
                        }
                        axis.Zone2VIName = ParseZoneNameAndCreateDependency(dataService);
                        
                        XmlReader.Read();
                        break;
                    default:
                        XmlReader.Read();                        
                        break;
                }
            } while (XmlReader.NodeType != System.Xml.XmlNodeType.EndElement);
         
            XmlReader.Read();
                  
            if (!(double.IsNaN(rangeMin)) && !(double.IsNaN(rangeMax)))
            {
                axis.Range = new Tuple<double, double>(rangeMin, rangeMax);
            }
            else
            {
                axis.Range = new Tuple<double, double>(0, 10);
            }

            return axis;
        }

        //Temporary Mutations to fix 346.03: Experiments should survive minor fixes/features in 
        //hardware block names.
        //When the user wants to import an experiment, but the hardware dependent block names
        //in the axis have changed, the axis is still imported, in a disabled mode.
        //Since we've previously decided that experiment should be parseable even if corrupt, 
        //we can mutate the axis with a valid block definition and hardware information.
        /// <summary>
        /// Adds the appropriate block definition and mode strings if the axis was corrupt.
        /// </summary>
        /// <param name="dataService">Datalog data service that has the blocks</param>
        /// <param name="axis">The axis model that needs to be validated and mutated</param>
        private void Mutation_AddAxisModeAndBlockDefinition(DataLogExperimentDataService dataService, DatalogVerticalAxisModel axis)
        {            
            if (!string.IsNullOrEmpty(axis.Name))
            {
                var hardware = dataService.RootCategory.Categories.Find((category) => category.Name == axis.Name);
                if (hardware != null)
                {
                    if (string.IsNullOrEmpty(axis.Mode))
                    {
                        //the axis won't have the mode if it was saved when it was corrupt
                        //get the first matching block definition and start using that mode going forward.
                        //from DataLogExperimentUtilties.SyncDatalogConfigurations
                        var configInfoFound = false;
                        foreach (DatalogExpPortConfigInfo portConfigInfo in dataService.ConfigurationManager.ConfiguredEntries)
                        {
                            if ((portConfigInfo.SelectedHardware.Name == axis.Name) && 
                                (portConfigInfo.SelectedPort == axis.Port))
                            {
                                axis.Mode = portConfigInfo.SelectedMode.BlockDefinition.Mode;
                                axis.BlockDefinition = portConfigInfo.SelectedMode.BlockDefinition;
                                configInfoFound = true;
                                break;                        
                            }
                        }
                        //There's a potential for there not to be a match.
                        //We need to sync the axis and block definitions 
                        //get the axis that has the closest range and use its block definition
                        if (!configInfoFound)
                        {                        
                            foreach (var mode in hardware.AllBlocks)
                            {
                                if ((mode.BlockDefinition.HardwareModeInfo.RangeMin == axis.FitToScaleMin) &&
                                    (mode.BlockDefinition.HardwareModeInfo.RangeMax == axis.FitToScaleMax))
                                {
                                    axis.Mode = mode.BlockDefinition.Mode;
                                    axis.BlockDefinition = mode.BlockDefinition;
                                    break;
                                }
                            }
                        }

                        if (string.IsNullOrEmpty(axis.Mode))
                        {
                            if (hardware.AllBlocks.Any())
                            {
                                axis.Mode = hardware.AllBlocks.First().BlockDefinition.Mode;
                                axis.BlockDefinition = hardware.AllBlocks.First().BlockDefinition;
                            }
                            else
                            {
                                axis.Mode = string.Empty;
                                axis.BlockDefinition = null;
                                return;
                            }
                        }

                    }

                    if (axis.BlockDefinition == null)
                    {
                        var blockDefinition = hardware.AllBlocks.Where((b) => b.BlockDefinition.Mode == axis.Mode).FirstOrDefault();
                        if (blockDefinition != null)
                        {
                            axis.BlockDefinition = blockDefinition.BlockDefinition;
                        }                        
                        else
                        {
                            return;
                        }
                    }
                    
                    //update the any of the strings that depended on the block definition, mode or port:
                        // 1) axis.ID
                        // 2) DataSets' axis ID
                        // 3) ConfigInfo axis ID's
                        // 4) axis ID in the VerticalAxisCanvasViewmodel
                    var tempArray = axis.ID.Split('_');
                    string layerConflict = string.Empty;
                    if (tempArray.Length == 2)
                    {
                        layerConflict = "_" + tempArray[1];
                    }
                    string id = axis.BlockDefinition.PolyGroupName + ":" + axis.BlockDefinition.Mode + ":" + PortClaimerModel.GetPorts(axis.Port) + layerConflict;
                    if (!(_mutateAxisIDMap.ContainsKey(axis.ID)))
                    {
                        _mutateAxisIDMap.Add(axis.ID, id);
                    }
                    axis.ID = id;

                    //concatenate all strings of these structures
                    //since they have changed since export
                    string shortDisplayName = axis.BlockDefinition.ShortDisplayName.Replace(" ", string.Empty);
                    bool isShortDisplayName = true;
                    if (shortDisplayName.Contains("MISSING"))
                    {//use the display name 
                        shortDisplayName = axis.BlockDefinition.DisplayName.Replace(" ", string.Empty);
                        isShortDisplayName = false;
                    }

                    axis.Label = axis.BlockDefinition.PolyGroup.DisplayNamePrefix +
                                 ":" + shortDisplayName +
                                 ":" + PortClaimerModel.GetPorts(axis.Port) + layerConflict;
                    axis.UsingBlockShortDisplayName = isShortDisplayName;
                    axis.ToolTipDisplayName = axis.Label;
                    axis.Unit = axis.BlockDefinition.HardwareModeInfo.Unit;
                    axis.Units = axis.BlockDefinition.PolyGroup.Hardware.Units;
                                                     
                }
                else
                {
                    //Hardware not found, mark the axis mode as an empty string. 
                    //there's no point in trying to match it to an existing block as yet
                    //since the axis definition might be saved as a calculated axis.
                    //Let's give the block definition, within datalog constraints, one more chance to get loaded first
                    //When this block eventually loads you can create a blank block definition out of the port
                    //and try to match it up with the axis again.
                    axis.Mode = string.Empty;
                    axis.BlockDefinition = null;
                }
            }
        }

        private void ParseDataSetDictionary(DataLogExperimentDataService dataService)
        {
            XmlReader.Read();
            while (XmlReader.LocalName == "Dataset")
            {
                DatalogDataSet dataset = ParseDataSet(dataService);
                dataService.AddDataSet(dataset);
            }
            XmlReader.Read();
        }

        private DatalogDataSet ParseDataSet(DataLogExperimentDataService dataService)
        {
            //*mutation
            //old versions of the experiment didnt support a fade sequence step per dataset. Instead the 
            //plot color local variable was a function input and would be set at run time.
            //The diagram used to store the position of an specific block definition in its palette, at runtime,
            //and set the plot color according to that step used. 
            //The editor would then count the number of datasets per axis and on addition of each dataset set
            //a placeholder step, as an incrementer of the total number of datasets per axis. (MultiAxisColorProvider)
            //However, backward compatibility, for which we are supposed to call this method, needs us to know which of these experiments 
            //were serialized previously and have a need for the soon to be replaced MultiAxisColorProvider.
            //Prior to 2012 Q4, none of the experiments stored plot color step, so we know that every experiment serialized after Q4 2012
            //has the info.
            bool doesDatasetContainsStepInfo = false;
            
            var dataset = new DatalogDataSet();
            do
            {

                switch (XmlReader.LocalName)
                {
                    case "ID":
                        dataset.ID = XmlReader.ReadElementContentAsString();                        
                        break;                           
                    case "HardwareIconPath":
                        dataset.HardwareIconPath = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "Units":
                        dataset.SelectedUnit = XmlReader.GetAttribute("SelectedUnit");
                        dataset.Unit = dataset.SelectedUnit;
                        var unitString = XmlReader.GetAttribute("AvailableUnits");                        
                        var availableUnitsList = unitString.Split(',');
                        foreach (var availableUnit in availableUnitsList)
                        {
                            if (!string.IsNullOrEmpty(availableUnit))
                            {
                                dataset.Units.Add(availableUnit);
                            }
                        }
                        XmlReader.Read();                        
                        break;
                    case "Name":
                        dataset.Name = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "Port":
                        dataset.Port = Mutation_AddLayerToPort(XmlReader.ReadElementContentAsString());                                           
                        break;
                    case "Sensor":
                        dataset.Sensor = XmlReader.ReadElementContentAsString();
                         // need to search after readcontentasstring for location
                         var hardware = dataService.RootCategory.Categories.Find((category) => category.Name == dataset.Sensor);

                         if (hardware != null)
                         {
                             dataset.HardwareIconPath = hardware.PolyGroup.GetDiagramIconPath();
                         }
                        break;
                    case "SensorMode":
                        dataset.SensorMode = (byte)XmlReader.ReadElementContentAsInt();                        
                        break;                                                
                    case "BaseColor":
                        dataset.BaseColor = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "Color":
                        dataset.Color = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "IsColorManuallyConfigured":
                        bool isColorManuallyConfigured;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out isColorManuallyConfigured))
                        {
                            break;
                        }
                        dataset.IsColorManuallyConfigured = isColorManuallyConfigured;
                        break;
                    case "PlotColorFadeStep":
                        dataset.PlotColorFadeStep = XmlReader.ReadElementContentAsInt();
                        doesDatasetContainsStepInfo = true;                        
                        break;
                    case "PlotPointShape":
                        DatalogPointShape pointShape;
                        var temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<DatalogPointShape>(temp, out pointShape))
                        {
                            break;
                        }
                        dataset.PlotPointShape = pointShape;
                        break;
                    case "PlotVisibility":
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out bool plotVisible))
                        {
                            break;
                        }
                        dataset.PlotVisibility = plotVisible; 
                        break;
                    case "IsSelected":                        
                        bool isSelected;                       
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out isSelected))
                        {
                            break;
                        }
                        dataset.IsSelected = isSelected;
                        break;
                    case "StartTime":
                        dataset.StartTime = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "Duration":
                        dataset.Duration = XmlReader.ReadElementContentAsDouble();                                                
                        break;
                    case "Rate":
                        dataset.Rate = XmlReader.ReadElementContentAsDouble();                        
                        break;                        
                    case "Source":
                        DataSetSource source;
                        temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<DataSetSource>(temp, out source))
                        {
                            break;
                        }                        
                        dataset.Source = source;
                        if (source == DataSetSource.PencilPrediction)
                        {
                            dataset.PencilPredictionIndex = _mutationPencilPredictionIndex;
                            _mutationPencilPredictionIndex++;
                        }
                        break;
                    case "VerticalAxisID":
                        dataset.VerticalAxisID = XmlReader.ReadElementContentAsString();
                        break;                        
                    case "Formula":
                        dataset.Formula = XmlReader.ReadElementContentAsString();
                        break;
                    case "ConstantValue":
                        dataset.ConstantValue = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "PencilPredictionIndex":
                        dataset.PencilPredictionIndex = XmlReader.ReadElementContentAsInt();
                        break;
                    case "CurveFit":
                        DatalogCurveFit curveFitType;
                        temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse<DatalogCurveFit>(temp, out curveFitType))
                        {
                            break;
                        }
                        dataset.CurveFit = curveFitType;
                        break;
                    case "DataPoints":
                        ParseDataPoints(dataset);
                        break;
                    default:
                        XmlReader.Read();
                        break;
                }
            } while (XmlReader.NodeType != System.Xml.XmlNodeType.EndElement);

            XmlReader.Read();

            //*mutation            
            //1.5.1 Did not serialize datasets' rates
            //calculate the rate from the points if the dataset's rate is zero
            if ((dataset.Rate == 0) &&
                (dataset.DataPoints.Count >= 2))
            {
                dataset.Mutation_SetRateWithoutCreatingNewDataPoints(1/(dataset.DataPoints[1].X-dataset.DataPoints[0].X));                                
            }

            //*mutation
            //update the fade step of the mutated dataset to the correct value
            //essentially do the same code as
            //MultiAxisColorProvider.SetFadeSteps, SetColor, and DatasetIndexMultiAxisColorProvider.AddToColorProvider
            if (!doesDatasetContainsStepInfo)
            {
                //update the fade info according to the color if it doest already have stored fade info
                
                //format the index as a string to get the fade step from its last character
                var redundantTemp = DatalogPlotColor.GetIndexFromColor(dataset.Color).ToString();                
                var colorStepIndex = redundantTemp.Substring(redundantTemp.Length - 1);
                if (X3Serialization.TryParseInt32(colorStepIndex, out var step))
                {
                    dataset.PlotColorFadeStep = step;
                }
                else
                {
                    dataset.IsColorManuallyConfigured = true;                    
                }                
            }
            return dataset;
        }

        private void ParseDataPoints(DatalogDataSet dataset)
        {           
            XmlReader.Read();
            var points = new List<Point>();
            while (XmlReader.LocalName == "Point")
            {
                var pointValues = XmlReader.ReadElementContentAsString().Split(':');
                
                double x;
                double y;
                if ((pointValues.Length == 2) && 
                    (X3Serialization.TryParseDouble(pointValues[0], out x)) &&
                    (X3Serialization.TryParseDouble(pointValues[1], out y)))
                {
                    points.Add(new Point() { X = x, Y = y });                    
                }
            }
            dataset.ReplaceAllPoints(points);
            XmlReader.Read();
        }

        private void ParseGraphChildDictionary(DataLogExperimentDataService dataService)
        {
            XmlReader.Read();
            while (XmlReader.LocalName == "GraphChild")
            {
                var graphChild = ParseGraphChild(dataService);
                if (!dataService.GraphChildDictionary.Contains(graphChild))
                {
                    dataService.AddDatalogGraphChild(graphChild.GraphChildType, graphChild);
                }
            }            
            XmlReader.Read();
        }

        private DatalogGraphChild ParseGraphChild(DataLogExperimentDataService dataService)
        {
            DatalogGraphChild graphChild = null;

            //range cursor specific info
            double min = 0; // just incase the experiment is old and does not have the range
            double max = 1;                        

            do
            {
                switch (XmlReader.LocalName)
                {
                    case "GraphChildType":
                        DatalogGraphChildType graphChildType;
                        var temp = XmlReader.ReadElementContentAsString();
                        if (!Enum.TryParse< DatalogGraphChildType>(temp,out graphChildType))
                        {
                            break;
                        }
                        switch (graphChildType)
                        {
                            case DatalogGraphChildType.Annotation:
                                graphChild = new DatalogAnnotation();
                                break;
                            case DatalogGraphChildType.MultiPlotCursor:
                                graphChild = new DatalogMultiPlotCursor();
                                break;
                            case DatalogGraphChildType.RangeCursor:
                                graphChild = new DatalogRangeCursor();
                                break;
                        }
                        graphChild.IsNew = false;
                        graphChild.IsNewWindowPosition = false;                        
                        graphChild.GraphChildType = graphChildType;
                        break;
                    case "ID":                        
                        graphChild.ID = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "CursorMaximum":
                        max = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "CursorMinimum":
                        min = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "IsWindowCollapsed":
                        bool isWindowCollapsed;
                        if (!bool.TryParse(XmlReader.ReadElementContentAsString(), out isWindowCollapsed))
                        {
                            break;
                        }
                        graphChild.IsWindowCollapsed = isWindowCollapsed;
                        break;
                    case "Title":
                        graphChild.Title = XmlReader.ReadElementContentAsString();                        
                        break;
                    case "WindowTopRelative":
                        graphChild.WindowTopRelative = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "WindowLeftRelative":
                        graphChild.WindowLeftRelative = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "WindowWidth":
                        graphChild.WindowWidth = XmlReader.ReadElementContentAsDouble();                        
                        break;
                    case "WindowHeight":
                        graphChild.WindowHeight = XmlReader.ReadElementContentAsDouble();
                        break;                    
                    case "Text":                    
                        ((DatalogAnnotation)graphChild).Text = XmlReader.ReadElementContentAsString();
                        break;                    
                    case "RelativePosition":      
                        ((DatalogMultiPlotCursor)graphChild).RelativePosition = XmlReader.ReadElementContentAsDouble();
                        break;
                    case "CurveFits":
                        ParseCurveFitDictionary((DatalogRangeCursor)graphChild);
                        break;
                    default:
                        XmlReader.Read();
                        break;
                }
            } while (XmlReader.NodeType != System.Xml.XmlNodeType.EndElement);
            
            XmlReader.Read();

            //update range after parsing otherwise it wont let you
            if (graphChild.GraphChildType == DatalogGraphChildType.RangeCursor)
            {
                ((DatalogRangeCursor)graphChild).RelativeHorizontalRange = new Tuple<double, double>(min, max);
            }

            return graphChild;
        }

        private void ParseCurveFitDictionary(DatalogRangeCursor rangeCursor)
        {
            XmlReader.Read();
            while (XmlReader.LocalName == "CurveFit")
            {
                var curveFit = ParseCurveFit(rangeCursor);
                if (curveFit != null)
                {
                    rangeCursor.CurveFits.Add(curveFit.Item1, curveFit.Item2);
                }
            }
            XmlReader.Read();
        }

        private Tuple<string, DatalogCurveFit> ParseCurveFit(DatalogRangeCursor rangeCursor)
        {
            string id = string.Empty;
            DatalogCurveFit curveFit = DatalogCurveFit.None;
            bool shouldAddCurveFit = false;
            do
            {
                switch (XmlReader.LocalName)
                {
                    case "Key":
                        id = XmlReader.ReadElementContentAsString();
                        break;                    
                    case"Value":
                        if (!Enum.TryParse<DatalogCurveFit>(XmlReader.ReadElementContentAsString(), out curveFit))
                        {
                            break;
                        }
                        shouldAddCurveFit = true;
                        break;
                    default:
                        XmlReader.Read();
                        break;
                }
            } while (XmlReader.NodeType != System.Xml.XmlNodeType.EndElement);
            XmlReader.Read();
            if (shouldAddCurveFit)
            {
                return new Tuple<string, DatalogCurveFit>(id, curveFit);
            }
            else
            {
                return null;
            }
        }
                
        private string Mutation_AddLayerToPort(string port)
        {                        
            if (!port.Contains("."))
            {
                return "1."+port;
            }
            return port;
        }
    }

}

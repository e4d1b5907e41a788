/*
 * Defines a fixed set of design-time DAQmx templates. Each one is a single instance, exposed as a
 * public static field, that carries an identifier, an acquisition type, a measurement type, a data
 * type and the choice of Windows Forms wizard. Private abstract layers fix the acquisition type,
 * and for data-less templates a null data type. The generic argument of a leaf fixes DataType, its
 * constructor supplies the identifier and measurement type, and its override picks the wizard
 * class. At design time FromComponentType reads a component type's TemplateDataAttribute and
 * resolves its TemplateId through the inherited Parse to one of these instances, after which
 * CreateDesignerWizard dispatches on the host's designer type to the leaf's wizard factory.
 */
using System;

using NationalInstruments;
using NationalInstruments.MeasurementStudio;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.ComponentModel;
using NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Provides a template of DAQmx attributes -- information shared by all DAQmx components using the same template.
    /// </summary>
    internal abstract class DaqComponentTemplate : EnumObject
    {
        #region Members

        /// <summary>
        /// Identifier given by the leaf constructor. It is also returned as Name, and it is the
        /// kind of string FromComponentType takes from a TemplateDataAttribute and passes to Parse.
        /// </summary>
        private string _templateId;
        /// <summary>
        /// Measurement kind, always Analog, Counter or Digital in the templates below. Unlike
        /// AcquisitionType, which each layer class derives, it is stored per instance and set once
        /// at construction.
        /// </summary>
        private MeasurementType _measurementType;

        #endregion

        #region Generic Implementation

        /// <summary>
        /// Base for templates that carry no data. AcquisitionType is sealed to Generic and DataType
        /// to null, so a leaf only chooses an identifier, a measurement type and a wizard. The
        /// StartLoopStop, StartWaitStop and LogOnly templates below derive from it.
        /// </summary>
        private abstract class GenericDaqComponentTemplate : DaqComponentTemplate
        {
            protected GenericDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                // Runs after the base constructor has already checked and stored templateId, so
                // the value seen here is the one the instance keeps.
                ParameterCheck.NoValidation(templateId, "templateId");
            }

            public sealed override AcquisitionType AcquisitionType
            {
                get { return AcquisitionType.Generic; }
            }

            public sealed override Type DataType
            {
                get { return null; }
            }
        }

        /// <summary>
        /// Base for templates that move data. DataType is sealed to typeof(TData), so the generic
        /// argument a leaf picks, such as double[] or AnalogWaveform&lt;double&gt;[], is exactly
        /// what DataType reports. AcquisitionType stays abstract here and is fixed by the next
        /// layer down.
        /// </summary>
        private abstract class DataDaqComponentTemplate<TData> : DaqComponentTemplate
        {
            protected DataDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                ParameterCheck.NoValidation(templateId, "templateId");
            }

            public sealed override Type DataType
            {
                get { return typeof(TData); }
            }
        }

        #endregion

        #region FiniteInput Implementation

        /// <summary>
        /// Finite-input layer: every Read... template without a Start prefix derives from it and
        /// reports AcquisitionType.FiniteInput.
        /// </summary>
        private abstract class FiniteInputDaqComponentTemplate<TData> : DataDaqComponentTemplate<TData>
        {
            protected FiniteInputDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                // Reads the TemplateId property rather than the parameter. The value is the same,
                // because the base constructor assigned _templateId before this body runs.
                ParameterCheck.NoValidation(TemplateId, "TemplateId");
            }

            public sealed override AcquisitionType AcquisitionType
            {
                get { return AcquisitionType.FiniteInput; }
            }
        }

        #endregion

        #region ContinuousInput Implementation

        /// <summary>
        /// Continuous-input layer: every StartRead... template below derives from it and reports
        /// AcquisitionType.ContinuousInput, whatever its data type or measurement type.
        /// </summary>
        private abstract class ContinuousInputDaqComponentTemplate<TData> : DataDaqComponentTemplate<TData>
        {
            protected ContinuousInputDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                ParameterCheck.NoValidation(templateId, "templateId");
            }

            public sealed override AcquisitionType AcquisitionType
            {
                get { return AcquisitionType.ContinuousInput; }
            }
        }

        #endregion

        #region FiniteOutput Implementation

        /// <summary>
        /// Finite-output layer. Write1DBool, WriteDblArray, WriteDig1DU32 and the Write...
        /// templates whose names end in StartWaitStop derive from it and report
        /// AcquisitionType.FiniteOutput.
        /// </summary>
        private abstract class FiniteOutputDaqComponentTemplate<TData> : DataDaqComponentTemplate<TData>
        {
            protected FiniteOutputDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                ParameterCheck.NoValidation(templateId, "templateId");
            }

            public sealed override AcquisitionType AcquisitionType
            {
                get { return AcquisitionType.FiniteOutput; }
            }
        }

        #endregion

        #region ContinuousOutput Implementation

        /// <summary>
        /// Continuous-output layer, used by the StartWrite...WaitLoopStop templates and by the
        /// Write... templates ending in StartLoopStop. For example, WriteWfmStartLoopStop reports
        /// ContinuousOutput, while WriteWfmStartWaitStop, with the same
        /// AnalogWaveform&lt;double&gt;[] data, reports FiniteOutput.
        /// </summary>
        private abstract class ContinuousOutputDaqComponentTemplate<TData> : DataDaqComponentTemplate<TData>
        {
            protected ContinuousOutputDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                ParameterCheck.NoValidation(templateId, "templateId");
            }

            public sealed override AcquisitionType AcquisitionType
            {
                get { return AcquisitionType.ContinuousOutput; }
            }
        }

        #endregion

        #region RegenerativeOutput Implementation

        /// <summary>
        /// Reports AcquisitionType.RegenerativeOutput for any leaf built on it; DataType still
        /// comes from TData through the data layer.
        /// </summary>
        private abstract class RegenerativeOutputDaqComponentTemplate<TData> : DataDaqComponentTemplate<TData>
        {
            protected RegenerativeOutputDaqComponentTemplate(string templateId, MeasurementType measurementType)
                : base(templateId, measurementType)
            {
                ParameterCheck.NoValidation(templateId, "templateId");
            }

            public sealed override AcquisitionType AcquisitionType
            {
                get { return AcquisitionType.RegenerativeOutput; }
            }
        }

        #endregion

        /// <summary>
        /// Each leaf follows the same pattern: a parameterless constructor fixes the identifier and
        /// measurement type, and one override builds the wizard. For this one, DataType is bool[],
        /// AcquisitionType is FiniteInput and MeasurementType is Digital.
        /// </summary>
        private class Read1DBoolTemplate : FiniteInputDaqComponentTemplate<bool[]>
        {
            public Read1DBoolTemplate()
                : base("Read1DBool", MeasurementType.Digital)
            {
            }

            /// <summary>
            /// Reached from CreateDesignerWizard for a Windows Forms host. A null context is
            /// rejected before any wizard is constructed, and each leaf override below does the
            /// same check.
            /// </summary>
            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputLedArrayWizard(context);
            }
        }

        /// <summary>
        /// ReadDblArray and ReadDblArrayCtr share the double[] data type and
        /// FiniteInputNumericEditArrayWizard; they differ only in identifier and in
        /// MeasurementType, Analog here and Counter in the next leaf.
        /// </summary>
        private class ReadDblArrayTemplate : FiniteInputDaqComponentTemplate<double[]>
        {
            public ReadDblArrayTemplate()
                : base("ReadDblArray", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputNumericEditArrayWizard(context);
            }
        }

        private class ReadDblArrayCtrTemplate : FiniteInputDaqComponentTemplate<double[]>
        {
            public ReadDblArrayCtrTemplate()
                : base("ReadDblArrayCtr", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// Two-dimensional double[,] counter data uses the data-grid wizard, which gets the same
        /// double[,] type argument as this template's TData.
        /// </summary>
        private class ReadDbl2DArrayCtrTemplate : FiniteInputDaqComponentTemplate<double[,]>
        {
            public ReadDbl2DArrayCtrTemplate()
                : base("ReadDbl2DArrayCtr", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputScalarDataGridViewWizard<double[,]>(context);
            }
        }

        /// <summary>
        /// Scalar counter read: DataType is a single double rather than an array, and it is paired
        /// with the single-value numeric edit wizard rather than the array one.
        /// </summary>
        private class ReadDblCtrTemplate : FiniteInputDaqComponentTemplate<double>
        {
            public ReadDblCtrTemplate()
                : base("ReadDblCtr", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputNumericEditWizard(context);
            }
        }

        /// <summary>
        /// Same shape as ReadDblArray except that the data is uint[] and the measurement is
        /// Digital. The wizard also gets an extra "CreateHexadecimalMode" string argument that the
        /// double[] reads do not pass.
        /// </summary>
        private class ReadDig1DU32Template : FiniteInputDaqComponentTemplate<uint[]>
        {
            public ReadDig1DU32Template()
                : base("ReadDig1DU32", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputNumericEditArrayWizard(context, "CreateHexadecimalMode");
            }
        }

        private class ReadDigWfmTemplate : FiniteInputDaqComponentTemplate<DigitalWaveform[]>
        {
            public ReadDigWfmTemplate()
                : base("ReadDigWfm", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputDigitalWaveformGraphWizard(context);
            }
        }

        /// <summary>
        /// Unsigned counterpart of ReadDbl2DArrayCtr: uint[,] counter data with the grid wizard
        /// given the matching uint[,] type argument.
        /// </summary>
        private class ReadU322DArrayTemplate : FiniteInputDaqComponentTemplate<uint[,]>
        {
            public ReadU322DArrayTemplate()
                : base("ReadU322DArray", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputScalarDataGridViewWizard<uint[,]>(context);
            }
        }

        /// <summary>
        /// The graph wizard's type argument, AnalogWaveform&lt;double&gt;[], matches TData, so the
        /// wizard and DataType name the same array type.
        /// </summary>
        private class ReadWfmTemplate : FiniteInputDaqComponentTemplate<AnalogWaveform<double>[]>
        {
            public ReadWfmTemplate()
                : base("ReadWfm", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteInputWaveformGraphWizard<AnalogWaveform<double>[]>(context);
            }
        }

        /// <summary>
        /// Generic template: DataType is null and AcquisitionType is Generic through
        /// GenericDaqComponentTemplate, so only the identifier, the Counter measurement and
        /// StartLoopStopWizard set it apart.
        /// </summary>
        private class StartLoopStopTemplate : GenericDaqComponentTemplate
        {
            public StartLoopStopTemplate()
                : base("StartLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartLoopStopWizard(context);
            }
        }

        /// <summary>
        /// The three StartLoopStopLogOnly variants differ in measurement type, Analog for AI,
        /// Counter for CI and Digital for DI, and each builds its own wizard class. All of them are
        /// Generic with a null DataType.
        /// </summary>
        private class StartLoopStopLogOnlyAITemplate : GenericDaqComponentTemplate
        {
            public StartLoopStopLogOnlyAITemplate()
                : base("StartLoopStopLogOnlyAI", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartLoopStopLogOnlyAIWizard(context);
            }
        }

        private class StartLoopStopLogOnlyCITemplate : GenericDaqComponentTemplate
        {
            public StartLoopStopLogOnlyCITemplate()
                : base("StartLoopStopLogOnlyCI", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartLoopStopLogOnlyCIWizard(context);
            }
        }

        private class StartLoopStopLogOnlyDITemplate : GenericDaqComponentTemplate
        {
            public StartLoopStopLogOnlyDITemplate()
                : base("StartLoopStopLogOnlyDI", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartLoopStopLogOnlyDIWizard(context);
            }
        }

        /// <summary>
        /// Several continuous-input leaves below share ContinuousInputNumericEditArrayWizard while
        /// their TData varies (double[], uint[], double or uint). For them, the identifier,
        /// DataType and MeasurementType are what differ, not the wizard class.
        /// </summary>
        private class StartReadDblArrayCtrLoopStopTemplate : ContinuousInputDaqComponentTemplate<double[]>
        {
            public StartReadDblArrayCtrLoopStopTemplate()
                : base("StartReadDblArrayCtrLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// Continuous counterpart of ReadDbl2DArrayCtr: the same double[,] data and the same grid
        /// wizard family, built from the continuous-input variant.
        /// </summary>
        private class StartReadDbl2DArrayCtrLoopStopTemplate : ContinuousInputDaqComponentTemplate<double[,]>
        {
            public StartReadDbl2DArrayCtrLoopStopTemplate()
                : base("StartReadDbl2DArrayCtrLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputScalarDataGridViewWizard<double[,]>(context);
            }
        }

        /// <summary>
        /// Matches StartReadDblArrayCtrWaitLoopStop in data type and wizard; only the identifier
        /// and the Analog measurement, Counter there, differ.
        /// </summary>
        private class StartReadDblArrayWaitLoopStopTemplate : ContinuousInputDaqComponentTemplate<double[]>
        {
            public StartReadDblArrayWaitLoopStopTemplate()
                : base("StartReadDblArrayWaitLoopStop", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        private class StartReadDblArrayCtrWaitLoopStopTemplate : ContinuousInputDaqComponentTemplate<double[]>
        {
            public StartReadDblArrayCtrWaitLoopStopTemplate()
                : base("StartReadDblArrayCtrWaitLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        private class StartReadU32ArrayWaitLoopStopTemplate : ContinuousInputDaqComponentTemplate<uint[]>
        {
            public StartReadU32ArrayWaitLoopStopTemplate()
                : base("StartReadU32ArrayWaitLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        private class StartReadDblCtrLoopStopTemplate : ContinuousInputDaqComponentTemplate<double>
        {
            public StartReadDblCtrLoopStopTemplate()
                : base("StartReadDblCtrLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// StartReadDigWfmLoopStop and StartReadDigWfmWaitLoopStop share DigitalWaveform[] data,
        /// the Digital measurement and ContinuousInputDigitalWaveformGraphWizard, so only their
        /// identifiers tell them apart.
        /// </summary>
        private class StartReadDigWfmLoopStopTemplate : ContinuousInputDaqComponentTemplate<DigitalWaveform[]>
        {
            public StartReadDigWfmLoopStopTemplate()
                : base("StartReadDigWfmLoopStop", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputDigitalWaveformGraphWizard(context);
            }
        }

        private class StartReadDigWfmWaitLoopStopTemplate : ContinuousInputDaqComponentTemplate<DigitalWaveform[]>
        {
            public StartReadDigWfmWaitLoopStopTemplate()
                : base("StartReadDigWfmWaitLoopStop", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputDigitalWaveformGraphWizard(context);
            }
        }

        private class StartReadU32ArrayLoopStopTemplate : ContinuousInputDaqComponentTemplate<uint[]>
        {
            public StartReadU32ArrayLoopStopTemplate()
                : base("StartReadU32ArrayLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// Continuous uint[,] counter data uses the grid wizard with the matching uint[,] type
        /// argument, mirroring ReadU322DArray on the finite side.
        /// </summary>
        private class StartReadU322DArrayLoopStopTemplate : ContinuousInputDaqComponentTemplate<uint[,]>
        {
            public StartReadU322DArrayLoopStopTemplate()
                : base("StartReadU322DArrayLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputScalarDataGridViewWizard<uint[,]>(context);
            }
        }

        private class StartReadU32LoopStopTemplate : ContinuousInputDaqComponentTemplate<uint>
        {
            public StartReadU32LoopStopTemplate()
                : base("StartReadU32LoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// The continuous analog waveform read pairs AnalogWaveform&lt;double&gt;[] with a graph
        /// wizard given that same type argument, like ReadWfm on the finite side.
        /// </summary>
        private class StartReadWfmLoopStopTemplate : ContinuousInputDaqComponentTemplate<AnalogWaveform<double>[]>
        {
            public StartReadWfmLoopStopTemplate()
                : base("StartReadWfmLoopStop", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousInputWaveformGraphWizard<AnalogWaveform<double>[]>(context);
            }
        }

        /// <summary>
        /// Second generic family: StartWaitStop and its LogOnly AI, CI and DI variants mirror the
        /// StartLoopStop ones in measurement types, each with its own wizard class.
        /// </summary>
        private class StartWaitStopTemplate : GenericDaqComponentTemplate
        {
            public StartWaitStopTemplate()
                : base("StartWaitStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartWaitStopWizard(context);
            }
        }

        private class StartWaitStopLogOnlyAITemplate : GenericDaqComponentTemplate
        {
            public StartWaitStopLogOnlyAITemplate()
                : base("StartWaitStopLogOnlyAI", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartWaitStopLogOnlyAIWizard(context);
            }
        }

        private class StartWaitStopLogOnlyCITemplate : GenericDaqComponentTemplate
        {
            public StartWaitStopLogOnlyCITemplate()
                : base("StartWaitStopLogOnlyCI", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartWaitStopLogOnlyCIWizard(context);
            }
        }

        private class StartWaitStopLogOnlyDITemplate : GenericDaqComponentTemplate
        {
            public StartWaitStopLogOnlyDITemplate()
                : base("StartWaitStopLogOnlyDI", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new StartWaitStopLogOnlyDIWizard(context);
            }
        }

        /// <summary>
        /// Continuous digital output of bool[] with an LED array wizard; Write1DBool below has the
        /// same data type but is finite output and uses FiniteOutputLedArrayWizard.
        /// </summary>
        private class StartWriteBoolArrayWaitLoopStopTemplate : ContinuousOutputDaqComponentTemplate<bool[]>
        {
            public StartWriteBoolArrayWaitLoopStopTemplate()
                : base("StartWriteBoolArrayWaitLoopStop", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputLedArrayWizard(context);
            }
        }

        private class StartWriteU32ArrayWaitLoopStopTemplate : ContinuousOutputDaqComponentTemplate<uint[]>
        {
            public StartWriteU32ArrayWaitLoopStopTemplate()
                : base("StartWriteU32ArrayWaitLoopStop", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputNumericEditArrayWizard(context);
            }
        }

        private class StartWriteDblArrayWaitLoopStopTemplate : ContinuousOutputDaqComponentTemplate<double[]>
        {
            public StartWriteDblArrayWaitLoopStopTemplate()
                : base("StartWriteDblArrayWaitLoopStop", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// CODataTime[] counter output in the continuous-output layer with
        /// ContinuousOutputDataGridViewWizard. WriteClstrArrayCounterTimeStartLoopStop, with the
        /// same data and layer, builds ContinuousOutputBufferedCounterDataGridViewWizard instead.
        /// </summary>
        private class StartWriteDblCounterTimeWaitLoopStopTemplate : ContinuousOutputDaqComponentTemplate<CODataTime[]>
        {
            public StartWriteDblCounterTimeWaitLoopStopTemplate()
                : base("StartWriteDblCounterTimeWaitLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputDataGridViewWizard(context);
            }
        }

        private class Write1DBoolTemplate : FiniteOutputDaqComponentTemplate<bool[]>
        {
            public Write1DBoolTemplate()
                : base("Write1DBool", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteOutputLedArrayWizard(context);
            }
        }

        private class WriteClstrArrayCounterTimeStartLoopStopTemplate : ContinuousOutputDaqComponentTemplate<CODataTime[]>
        {
            public WriteClstrArrayCounterTimeStartLoopStopTemplate()
                : base("WriteClstrArrayCounterTimeStartLoopStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputBufferedCounterDataGridViewWizard(context);
            }
        }

        /// <summary>
        /// Same CODataTime[] data as WriteClstrArrayCounterTimeStartLoopStop, but derived from the
        /// finite-output layer, so AcquisitionType is FiniteOutput and the wizard is
        /// FiniteOutputDataGridViewWizard.
        /// </summary>
        private class WriteClstrArrayCounterTimeStartWaitStopTemplate : FiniteOutputDaqComponentTemplate<CODataTime[]>
        {
            public WriteClstrArrayCounterTimeStartWaitStopTemplate()
                : base("WriteClstrArrayCounterTimeStartWaitStop", MeasurementType.Counter)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteOutputDataGridViewWizard(context);
            }
        }

        private class WriteDblArrayTemplate : FiniteOutputDaqComponentTemplate<double[]>
        {
            public WriteDblArrayTemplate()
                : base("WriteDblArray", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteOutputNumericEditArrayWizard(context);
            }
        }

        /// <summary>
        /// Output counterpart of ReadDig1DU32: uint[] digital data, with the same extra
        /// "CreateHexadecimalMode" argument passed to the numeric edit array wizard.
        /// </summary>
        private class WriteDig1DU32Template : FiniteOutputDaqComponentTemplate<uint[]>
        {
            public WriteDig1DU32Template()
                : base("WriteDig1DU32", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteOutputNumericEditArrayWizard(context, "CreateHexadecimalMode");
            }
        }

        /// <summary>
        /// DigitalWaveform[] continuous output; WriteDigWfmStartWaitStop below has the same data
        /// type in the finite-output layer.
        /// </summary>
        private class WriteDigWfmStartLoopStopTemplate : ContinuousOutputDaqComponentTemplate<DigitalWaveform[]>
        {
            public WriteDigWfmStartLoopStopTemplate()
                : base("WriteDigWfmStartLoopStop", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputDigitalWaveformGraphWizard(context);
            }
        }

        private class WriteDigWfmStartWaitStopTemplate : FiniteOutputDaqComponentTemplate<DigitalWaveform[]>
        {
            public WriteDigWfmStartWaitStopTemplate()
                : base("WriteDigWfmStartWaitStop", MeasurementType.Digital)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteOutputDigitalWaveformGraphWizard(context);
            }
        }

        /// <summary>
        /// ContinuousOutputWaveformGraphWizard is built without a type argument here, unlike the
        /// input waveform graph wizards, which take AnalogWaveform&lt;double&gt;[].
        /// </summary>
        private class WriteWfmStartLoopStopTemplate : ContinuousOutputDaqComponentTemplate<AnalogWaveform<double>[]>
        {
            public WriteWfmStartLoopStopTemplate()
                : base("WriteWfmStartLoopStop", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new ContinuousOutputWaveformGraphWizard(context);
            }
        }

        private class WriteWfmStartWaitStopTemplate : FiniteOutputDaqComponentTemplate<AnalogWaveform<double>[]>
        {
            public WriteWfmStartWaitStopTemplate()
                : base("WriteWfmStartWaitStop", MeasurementType.Analog)
            {
            }

            protected override IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context)
            {
                ParameterCheck.ValidateNotNull(context, "context");
                return new FiniteOutputWaveformGraphWizard(context);
            }
        }

        /// <summary>
        /// Every template passes through this single constructor, so templateId goes through
        /// ValidateNotEmpty and measurementType through ValidateEnum before either is stored. Both
        /// fields are assigned nowhere else in this class.
        /// </summary>
        protected DaqComponentTemplate(string templateId, MeasurementType measurementType)
        {
            ParameterCheck.ValidateNotEmpty(templateId, "templateId");
            ParameterCheck.ValidateEnum(measurementType, "measurementType");
            _templateId = templateId;
            _measurementType = measurementType;
        }

        /// <inheritdoc />
        public sealed override Type UnderlyingType
        {
            // Sealed to the abstract base type, so every instance reports DaqComponentTemplate
            // whatever its leaf class. For example, Read1DBool reports DaqComponentTemplate, not
            // Read1DBoolTemplate.
            get { return typeof(DaqComponentTemplate); }
        }

        /// <inheritdoc />
        public sealed override string Name
        {
            // Name is the template identifier, so the instance in the ReadWfm field has the Name
            // "ReadWfm", the same string its constructor passed to the base.
            get { return TemplateId; }
        }

        /// <summary>
        /// Gets the identifier of this DAQmx template.
        /// </summary>
        public string TemplateId
        {
            get { return _templateId; }
        }

        /// <summary>
        /// Gets the <see cref="AcquisitionType"/> (<see cref="AcquisitionType.Generic"/>, <see cref="AcquisitionType.FiniteInput"/>, <see cref="AcquisitionType.FiniteOutput"/>, etc) supported by all components using this template.
        /// </summary>
        public abstract AcquisitionType AcquisitionType { get; }

        /// <summary>
        /// Gets the <see cref="MeasurementType"/> (<see cref="MeasurementType.Analog"/>, <see cref="MeasurementType.Counter"/>, <see cref="MeasurementType.Digital"/>, etc) supported by all components using this template.
        /// </summary>
        public MeasurementType MeasurementType
        {
            get { return _measurementType; }
        }

        /// <summary>
        /// Gets the type of the data handled by components using this template, or <see langword="null"/> for generic templates.
        /// </summary>
        public abstract Type DataType { get; }

        /// <summary>
        /// Creates a <see cref="IDesignerWizard"/> at design-time for the component whose underlying type is specified by the <paramref name="context"/> parameter.
        /// </summary>
        /// <param name="context">Supplies context information including the type of component to use as well as other data specific to the current designer environment.</param>
        /// <returns>Returns a wizard for the <see cref="DaqComponent"/>.</returns>
        public IDesignerWizard CreateDesignerWizard(IDesignerWizardContext context)
        {
            // The null initial value is never returned: the one case assigns a wizard and the
            // default case throws.
            IDesignerWizard wizard = null;
            // context and context.Host are dereferenced here before any null check, so both must
            // be non-null when this method is called.
            switch (context.Host.DesignerType)
            {
                // Windows Forms is the only designer type handled; it delegates to the leaf's
                // override, which decides the wizard class.
                case DesignerType.WindowsForms:
                    wizard = CreateWindowsFormsDesignerWizard(context);
                    break;
                default:
                    // ExceptionBuilder returns the exception object that is thrown here, so any
                    // designer type other than Windows Forms leaves this method by exception.
                    throw ExceptionBuilder.UnsupportedDesignerType();
            }
            return wizard;
        }

        /// <summary>
        /// Creates a <see cref="IDesignerWizard"/> at design-time for the component whose underlying type is specified by the <paramref name="context"/> parameter.
        /// </summary>
        /// <param name="context">Supplies context information including the type of component to use as well as other data specific to the current designer environment.</param>
        /// <returns>Returns a wizard for the <see cref="DaqComponent"/>.</returns>
        /// <remarks>All derived classes should override this method so that the appropriate type of <see cref="DaqComponent"/> can be created when using this wizard.</remarks>
        protected abstract IDesignerWizard CreateWindowsFormsDesignerWizard(IDesignerWizardContext context);

        /// <summary>
        /// Gets the MXB file named by the <see cref="TemplateDataAttribute"/> of <paramref name="componentType"/>, or an empty string if there is none.
        /// </summary>
        /// <param name="componentType">Supplies the type of the <see cref="DaqComponent"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="componentType"/> is <see langword="null"/>.</exception>
        public string GetMxbFile(Type componentType)
        {
            // Checked before the attribute lookup. The method reads no state of the template
            // instance, so its result depends only on componentType.
            ParameterCheck.ValidateNotNull(componentType, "componentType");
            // Fallback when the type has no TemplateDataAttribute: such a component class yields
            // an empty string here, whereas FromComponentType throws for the same type.
            string mxbFile = string.Empty;
            var templateData = DesignUtility.GetAttribute<TemplateDataAttribute>(componentType);
            if (templateData != null)
            {
                mxbFile = templateData.MxbFile;
            }
            return mxbFile;
        }

        /// <summary>
        /// Finds the <see cref="DaqComponentTemplate"/> defined as an attribute in <paramref name="componentType"/>.
        /// </summary>
        /// <param name="componentType">Supplies the <see cref="DaqComponent"/> that has a <see cref="TemplateDataAttribute"/> specifying its <see cref="DaqComponentTemplate"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="componentType"/> is <see langword="null"/>.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="componentType"/> does not contain a valid <see cref="DaqComponentTemplate"/> attribute.</exception>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This method has been simplified in all it can be. Shortening this method any further would add unnecessary complexity.")]
        public static DaqComponentTemplate FromComponentType(Type componentType)
        {
            ParameterCheck.ValidateNotNull(componentType, "componentType");
            // Same attribute read as GetMxbFile, but here a missing attribute is treated as an
            // error instead of yielding a default.
            var templateData = DesignUtility.GetAttribute<TemplateDataAttribute>(componentType);
            if (templateData == null)
            {
                throw ExceptionBuilder.FailedToRetriveDaqComponentTemplateInfo();
            }
            else
            {
                // The attribute's TemplateId is resolved through the inherited Parse against this
                // base type. The as cast turns a result that is null or of another type into null,
                // which the next check handles.
                var template = Parse(typeof(DaqComponentTemplate), templateData.TemplateId, true) as DaqComponentTemplate;
                if (template == null)
                {
                    // Both failure cases build the same exception, so a missing attribute and an
                    // identifier that does not resolve to a template look alike to the caller.
                    throw ExceptionBuilder.FailedToRetriveDaqComponentTemplateInfo();
                }
                else
                {
                    return template;
                }
            }
        }

        /// <summary>
        /// Finds the <see cref="DaqComponentTemplate"/> defined as an attribute in <paramref name="component"/>.
        /// </summary>
        /// <param name="component">Supplies the <see cref="DaqComponent"/> that has a <see cref="TemplateDataAttribute"/> specifying its <see cref="DaqComponentTemplate"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="component"/> is <see langword="null"/>.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="component"/> does not contain a valid <see cref="DaqComponentTemplate"/> attribute.</exception>
        public static DaqComponentTemplate FromComponent(DaqComponent component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            // Uses the runtime type of the instance, not its declared type, so a component held as
            // a DaqComponent reference is looked up by its concrete class's attribute.
            return FromComponentType(component.GetType());
        }

        #region TemplateDataAttributes

        /// <summary>
        /// Each template is one shared instance, created during static initialization of this class
        /// in declaration order. The leaf classes are private, so outside code can reach templates
        /// only through these fields.
        /// </summary>
        public static readonly DaqComponentTemplate Read1DBool = new Read1DBoolTemplate();

        public static readonly DaqComponentTemplate ReadDblArray = new ReadDblArrayTemplate();

        public static readonly DaqComponentTemplate ReadDblArrayCtr = new ReadDblArrayCtrTemplate();

        public static readonly DaqComponentTemplate ReadDbl2DArrayCtr = new ReadDbl2DArrayCtrTemplate();

        public static readonly DaqComponentTemplate ReadDblCtr = new ReadDblCtrTemplate();

        public static readonly DaqComponentTemplate ReadDig1DU32 = new ReadDig1DU32Template();

        public static readonly DaqComponentTemplate ReadDigWfm = new ReadDigWfmTemplate();

        public static readonly DaqComponentTemplate ReadU322DArray = new ReadU322DArrayTemplate();

        public static readonly DaqComponentTemplate ReadWfm = new ReadWfmTemplate();

        /// <summary>
        /// Generic instances start here: for StartLoopStop, StartWaitStop and their LogOnly
        /// variants, DataType is null and AcquisitionType is Generic.
        /// </summary>
        public static readonly DaqComponentTemplate StartLoopStop = new StartLoopStopTemplate();

        public static readonly DaqComponentTemplate StartLoopStopLogOnlyAI = new StartLoopStopLogOnlyAITemplate();

        public static readonly DaqComponentTemplate StartLoopStopLogOnlyDI = new StartLoopStopLogOnlyDITemplate();

        public static readonly DaqComponentTemplate StartLoopStopLogOnlyCI = new StartLoopStopLogOnlyCITemplate();

        /// <summary>
        /// Continuous-input instances: each reports ContinuousInput and a DataType taken from its
        /// leaf's generic argument.
        /// </summary>
        public static readonly DaqComponentTemplate StartReadDblArrayCtrLoopStop = new StartReadDblArrayCtrLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadDbl2DArrayCtrLoopStop = new StartReadDbl2DArrayCtrLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadDblArrayWaitLoopStop = new StartReadDblArrayWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadDblArrayCtrWaitLoopStop = new StartReadDblArrayCtrWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadDblCtrLoopStop = new StartReadDblCtrLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadDigWfmLoopStop = new StartReadDigWfmLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadDigWfmWaitLoopStop = new StartReadDigWfmWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadU32ArrayLoopStop = new StartReadU32ArrayLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadU322DArrayLoopStop = new StartReadU322DArrayLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadU32ArrayWaitLoopStop = new StartReadU32ArrayWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadU32LoopStop = new StartReadU32LoopStopTemplate();

        public static readonly DaqComponentTemplate StartReadWfmLoopStop = new StartReadWfmLoopStopTemplate();

        public static readonly DaqComponentTemplate StartWaitStop = new StartWaitStopTemplate();

        public static readonly DaqComponentTemplate StartWaitStopLogOnlyAI = new StartWaitStopLogOnlyAITemplate();

        public static readonly DaqComponentTemplate StartWaitStopLogOnlyCI = new StartWaitStopLogOnlyCITemplate();

        public static readonly DaqComponentTemplate StartWaitStopLogOnlyDI = new StartWaitStopLogOnlyDITemplate();

        /// <summary>
        /// Output instances follow. AcquisitionType is ContinuousOutput or FiniteOutput, according
        /// to the layer each leaf class derives from.
        /// </summary>
        public static readonly DaqComponentTemplate StartWriteBoolArrayWaitLoopStop = new StartWriteBoolArrayWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartWriteU32ArrayWaitLoopStop = new StartWriteU32ArrayWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartWriteDblArrayWaitLoopStop = new StartWriteDblArrayWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate StartWriteDblCounterTimeWaitLoopStop = new StartWriteDblCounterTimeWaitLoopStopTemplate();

        public static readonly DaqComponentTemplate Write1DBool = new Write1DBoolTemplate();

        public static readonly DaqComponentTemplate WriteClstrArrayCounterTimeStartLoopStop = new WriteClstrArrayCounterTimeStartLoopStopTemplate();

        public static readonly DaqComponentTemplate WriteClstrArrayCounterTimeStartWaitStop = new WriteClstrArrayCounterTimeStartWaitStopTemplate();

        public static readonly DaqComponentTemplate WriteDblArray = new WriteDblArrayTemplate();

        public static readonly DaqComponentTemplate WriteDig1DU32 = new WriteDig1DU32Template();

        public static readonly DaqComponentTemplate WriteDigWfmStartLoopStop = new WriteDigWfmStartLoopStopTemplate();

        public static readonly DaqComponentTemplate WriteDigWfmStartWaitStop = new WriteDigWfmStartWaitStopTemplate();

        public static readonly DaqComponentTemplate WriteWfmStartLoopStop = new WriteWfmStartLoopStopTemplate();

        /// <summary>
        /// Last instance. A new template needs both a private leaf class with its identifier and a
        /// public field here, because the leaf class cannot be constructed from outside.
        /// </summary>
        public static readonly DaqComponentTemplate WriteWfmStartWaitStop = new WriteWfmStartWaitStopTemplate();

        #endregion
    }
}

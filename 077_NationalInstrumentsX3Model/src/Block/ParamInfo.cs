/*
 * Holds one block parameter and turns the raw strings from its definition into typed values. The
 * constructor parses visibility, input length, the file name flag, data type, direction and
 * configuration type. It throws ArgumentException for a port given a data type, an unknown
 * direction or an unknown configuration type. SanityCheck then enforces the rules linking type,
 * direction and default value unless the mode may override them. CloneForMode copies a parameter,
 * applies mode overrides through the same helpers and always runs the full check, returning null
 * on failure.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.X3.Model.Block;

namespace NationalInstruments.X3.Model.Block
{
    public class ParamInfo
    {
        public ParamInfo(string name, string displayName, string linkOverride, string description, string visibility, string identificationPath, string configurationPath, string valueDisplayPath, string dataType, string defaultValue, string minValue, string maxValue, string direction, string configurationType, string maxInputLength, string specialTerminalIsBrickFileName, IEnumerable<X3TerminalCompilerDirective> compilerDirectives, Dictionary<string, string> attributes, bool modeCanSpecifyProperties, bool sanityCheckParameter)
        {
            Name = name;
            DisplayName = displayName;
            LinkOverride = linkOverride;
            Description = description;

            IdentificationPath = identificationPath;
            ValueDisplayPath = valueDisplayPath;
            ConfigurationPath = configurationPath;
            // CompilerDirectives must be set before Visibility and ApplyDataType, because IsPort
            // reads them to tell a port from a plain terminal.
            CompilerDirectives = compilerDirectives;
            ModeCanSpecifyProperties = modeCanSpecifyProperties;
            MaxValue = maxValue;
            MinValue = minValue;

            // When the string is null or not an enum name, Visibility falls back to Special for
            // ports and Visible otherwise. Enum.TryParse also accepts numeric strings.
            ParamVisibilityType parsedVisibility;
            //parse
            if (Enum.TryParse(visibility, out parsedVisibility))
            {
                Visibility = parsedVisibility;
            }
            else if (IsPort)
            {
                Visibility = ParamVisibilityType.Special;
            }
            else
            {
                Visibility = ParamVisibilityType.Visible;
            }

            int parsedMaxInputLength;
            if (int.TryParse(maxInputLength, out parsedMaxInputLength))
            {
                MaxInputLength = parsedMaxInputLength;
            }
            else
            {
                // -1 marks a length that was missing or not an integer.
                MaxInputLength = -1;
            }

            bool parsedSpecialTerminalIsBrickFileName;
            if (bool.TryParse(specialTerminalIsBrickFileName, out parsedSpecialTerminalIsBrickFileName))
            {
                SpecialTerminalIsBrickFileName = parsedSpecialTerminalIsBrickFileName;
            }
            else
            {
                SpecialTerminalIsBrickFileName = false;
            }

            // Throws for a port given a data type even when sanityCheckParameter is false, as do
            // the direction and configuration type parsing below.
            ApplyDataType(dataType);
            DefaultValue = defaultValue;

            Attributes = attributes;

            ApplyDirection(direction);

            // A null configuration type leaves the enum's default value; a non-null one must
            // parse.
            if (configurationType != null)
            {
                TerminalConfigurationType parsedConfigurationType;
                if (Enum.TryParse(configurationType, out parsedConfigurationType))
                {
                    ConfigurationType = parsedConfigurationType;
                }
                else
                {
                    throw new ArgumentException("configuration type is not a valid enum value");
                }
            }

            if (sanityCheckParameter)
            {
                SanityCheck();
            }
        }

        /// <summary>
        /// A null direction keeps the current Direction, which is the enum default in the
        /// constructor and the source's value in a clone. SourceModelDirection is always recomputed
        /// from it, and anything but Input or Output maps to Unknown.
        /// </summary>
        private void ApplyDirection(string direction)
        {
            if (direction != null)
            {
                Direction = ParseDirection(direction);
            }
            switch (Direction)
            {
                case TerminalDirection.Input:
                    SourceModelDirection = NationalInstruments.SourceModel.Modeling.Direction.Input;
                    break;
                case TerminalDirection.Output:
                    SourceModelDirection = NationalInstruments.SourceModel.Modeling.Direction.Output;
                    break;
                default:
                    SourceModelDirection = NationalInstruments.SourceModel.Modeling.Direction.Unknown;
                    break;
            }
        }

        /// <summary>
        /// Ports are forced to "Single"; for other parameters the string is stored as given,
        /// possibly null. ParsedDataType takes whatever TryParseDataType outputs, and SanityCheck
        /// treats null as an unrecognized type.
        /// </summary>
        private void ApplyDataType(string dataType)
        {
            if (IsPort)
            {
                if (dataType != null)
                {
                    throw new ArgumentException("DataType attribute should not be specified for a port - Single is implied");
                }
                DataType = "Single";
            }
            else
            {
                DataType = dataType;
            }
            IDataType parsedDataType = null;
            BlockCollectionParserCore.TryParseDataType(DataType, out parsedDataType);
            ParsedDataType = parsedDataType;
        }

        TerminalDirection ParseDirection(string direction)
        {
            TerminalDirection parsedDirection;
            if (Enum.TryParse(direction, out parsedDirection))
            {
                return parsedDirection;
            }
            else
            {
                throw new ArgumentException("direction is not a valid enum value");
            }
        }

        /// <summary>
        /// Runs the same checks but turns ArgumentException into false; other exceptions still
        /// propagate.
        /// </summary>
        public bool TrySanityCheck()
        {
            try
            {
                SanityCheck();
                return true;
            }
            catch(ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Skips every check when ModeCanSpecifyProperties is set. Otherwise the type must parse,
        /// and an input needs both a default and a data type. A port input must be Single; other
        /// inputs need a default that X3Serialization can parse for that type. An output must have
        /// no default, and any other direction fails.
        /// </summary>
        void SanityCheck()
        {
            if(!ModeCanSpecifyProperties)
            {
                if (ParsedDataType == null)
                {
                    throw new ArgumentException("Unrecognized dataType " + DataType);
                }

                if (Direction == TerminalDirection.Input)
                {
                    if (DefaultValue == null || DataType == null)
                    {
                        throw new ArgumentException("null default value or DataType on input terminal");
                    }
                    if (IsPort)
                    {
                        if (!ParsedDataType.Equals(BuiltinDataType.FromType(typeof(float))))
                        {
                            throw new ArgumentException("Port parameters must always be Single type.");
                        }
                    }
                    else
                    {
                        object defaultValueObject;
                        if (!X3Serialization.TryParse(DefaultValue, ParsedDataType, out defaultValueObject))
                        {
                            throw new ArgumentException("Can't parse default value on input terminal");
                        }
                    }
                }
                else if (Direction == TerminalDirection.Output)
                {
                    if (DefaultValue != null)
                    {
                        throw new ArgumentException("non-null default value on output terminal??");
                    }
                }
                else
                {
                    throw new ArgumentException("UnknownDirection?");
                }
            }
        }

        public PortType PortType 
        {
            get
            {
                // Recomputed from the directives on each read, so replacing CompilerDirectives
                // changes PortType and IsPort.
                return BlockCollectionModel.GetPortTypeFromDirectives(CompilerDirectives);
            }
        }

        public bool IsPort
        {
            get
            {
                return PortType != PortType.None;
            }
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so Attributes and the directive sequence are
        /// shared with the source unless replaced here. ModeCanSpecifyProperties is cleared so the
        /// final SanityCheck applies all rules.
        /// </summary>
        public ParamInfo CloneForMode(string defaultValue, string dataType, string compilerDirectives, string direction, string identification, string configuration)
        {
            try
            {
                var clone = (ParamInfo)this.MemberwiseClone();
                clone.ModeCanSpecifyProperties = false;
                if (defaultValue != null)
                {
                    clone.DefaultValue = defaultValue;
                }
                if (dataType != null)
                {
                    // This runs before the directive override, so IsPort inside ApplyDataType
                    // still reads the source's directives.
                    clone.ApplyDataType(dataType);
                }
                if (compilerDirectives != null)
                {
                    clone.CompilerDirectives = BlockCollectionParserCore.ParseCompilerDirectives(compilerDirectives);
                }
                if (direction != null)
                {
                    clone.ApplyDirection(direction);
                }
                if (identification != null)
                {
                    clone.IdentificationPath = identification;
                }
                if (configuration != null)
                {
                    clone.ConfigurationPath = configuration;
                }
                clone.SanityCheck();
                return clone;
            }
            catch (ArgumentException)
            {
                // Any ArgumentException from an override or from the check is reported through
                // X3Log.DebugLog.Assert and turned into null, so callers must handle a null clone.
                NationalInstruments.X3.Shared.X3Log.DebugLog.Assert(false, " Failure cloning Parameter");
                return null;
            }
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string LinkOverride { get; set; }
        public string Description { get; set; }
        public ParamVisibilityType Visibility { get; set; }
        public string ConfigurationPath { get; set; }
        public string IdentificationPath { get; set; }
        public string ValueDisplayPath { get; set; }

        public string DataType { get; set; }
        public IDataType ParsedDataType { get; set; }
        public string DefaultValue { get; set; }
        public TerminalDirection Direction { get; set; }
        public Direction SourceModelDirection { get; set; }
        public TerminalConfigurationType ConfigurationType { get; set; }
        public IEnumerable<X3TerminalCompilerDirective> CompilerDirectives { get; set; }

        public Dictionary<string, string> Attributes { get; set; }

        public bool ModeCanSpecifyProperties { get; set; }

        public int MaxInputLength { get; set; } // Used for text control ports.

        public bool SpecialTerminalIsBrickFileName { get; set; }

        /// <summary>
        /// Kept as raw strings; nothing here parses or range-checks them.
        /// </summary>
        public string MinValue { get; set; }
        public string MaxValue { get; set; }

    }
}

using HtmlAgilityPack;
using NationalInstruments.Common;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Linking;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using RelativeLocation = NationalInstruments.SourceModel.RelativeLocation;
using NationalInstruments.PanelCommon.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Helpers for manipulating literal constants
    /// </summary>
    public static class LiteralHelpers
   {
        #region Constants

        /// <summary>
        /// Well-known facades for constants
        /// </summary>
        public static readonly string EmptyStringConstantName = "Empty String Constant";
        /// <summary>The name of the CR constant</summary>
        public static readonly string CarriageReturnConstantName = "Carriage Return Constant";
        /// <summary>The name of the linefeed constant</summary>
        public static readonly string LinefeedConstantName = "Line Feed Constant";
        /// <summary>The name of the end of line constant</summary>
        public static readonly string EndOfLineConstantName = "End of Line Constant";
        /// <summary>The name of the Tab constant</summary>
        public static readonly string TabConstantName = "Tab Constant";
        /// <summary>The name of the space constant</summary>
        public static readonly string SpaceConstantName = "Space Constant";

        /// <summary>
        /// Resource lookup name prefix for constants
        /// </summary>
        public const string ConstantResourceLookup = "Constant-";

        /// <summary>
        /// The docked constant facade.
        /// </summary>
        public const string DockedConstantFacade = "DockedConstantFacade";

        /// <summary>
        /// Constant name for carriage return data.
        /// </summary>
        public const string CarriageReturnConstantData = "\r";

        /// <summary>
        /// Constant name for linefeed data.
        /// </summary>
        public const string LinefeedConstantData = "\n";

        /// <summary>
        /// Constant name for line data.
        /// </summary>
        public const string EndOfLineConstantData = "\r\n";

        /// <summary>
        /// Constant name for tab data.
        /// </summary>
        public const string TabConstantData = "\t";

        /// <summary>
        /// Constant name for space data
        /// </summary>
        public const string SpaceConstantData = " ";

        /// <summary>
        /// The machine epsilon constant value in double precision.
        /// </summary>
        public const double MachineEpsilonConstantData = 2.220446049250313E-16;

        /// <summary>
        /// The machine epsilon constant value in single precision.
        /// </summary>
        public const float MachineEpsilonSingleConstantData = 1.19209290E-7f;

        /// <summary>
        /// The molar gas constant.
        /// </summary>
        public const double MolarGasConstantData = 8.314472;

        /// <summary>
        /// The elementary charge constant.
        /// </summary>
        public const double ElementaryChargeConstantData = 1.602176565e-19;

        /// <summary>
        /// Avogadro's constant.
        /// </summary>
        public const double AvogadroConstantData = 6.0221415e23;

        /// <summary>
        /// The Rydberg constant.
        /// </summary>
        public const double RydbergConstantData = 10973731.568527;

        /// <summary>
        /// The Gravitational constant.
        /// </summary>
        public const double GravitationalConstantData = 6.6742e-11;
        /// <summary>
        /// The Planck constant.
        /// </summary>
        public const double PlanckConstantData = 6.62606957E-34;

        /// <summary>
        /// The speed of light constant.
        /// </summary>
        public const double SpeedOfLightConstantData = 299792458;

        /// <summary>
        /// The default height of docked constant.
        /// </summary>
        internal const float DockedConstantDefaultHeight = 9f;

        /// <summary>
        /// The default width of docked constant.
        /// </summary>
        internal const float DockedConstantDefaultWidth = 12f;
        #endregion

        #region Public

        /// <summary>
        /// Creates a constant asynchronously from a WireableTerminal using its current value.
        /// </summary>
        /// <param name="sourceTerminal">The WireableTerminal to use as a source for the constant.</param>
        /// <param name="extraData">extra data you can pass to any ICreateLiteral objects being queried
        /// for their CreateLiteral MergeScript.</param>
        /// <returns></returns>
        public static Task<MergeScriptBuildResult> CreateConstantFromTerminalAsync(WireableTerminal sourceTerminal, object extraData)
        {
            return CreateConstantFromTerminalAsync(sourceTerminal, GetCurrentValue(sourceTerminal), extraData);
        }

        /// <summary>
        /// Creates a constant asynchronously from a WireableTerminal using its current value.
        /// </summary>
        /// <param name="sourceTerminal">The WireableTerminal to use as a source for the constant.</param>
        /// <returns></returns>
        public static Task<MergeScriptBuildResult> CreateConstantFromTerminalAsync(WireableTerminal sourceTerminal)
        {
            return CreateConstantFromTerminalAsync(sourceTerminal, GetCurrentValue(sourceTerminal), null);
        }

        /// <summary>
        /// Creates a constant asynchronously from a WireableTerminal using the value you pass in.
        /// </summary>
        /// <param name="sourceTerminal">The WireableTerminal to use as a source for the constant.</param>
        /// <param name="value">The desired initial value for the constant.</param>
        /// <param name="extraData">extra data you can pass to any ICreateLiteral objects being queried
        /// for their CreateLiteral MergeScript.</param> 
        /// <returns>The result of creating the constant, including messages and the literal reference if successful.</returns>
        public static async Task<MergeScriptBuildResult> CreateConstantFromTerminalAsync(WireableTerminal sourceTerminal, object value, object extraData)
        {
            // An ICreateLiteral service on the terminal or its connectable is tried first;
            // LiteralBuilder is the fallback, and only when the terminal has a host.
            var result = await CreateConstantFromTerminalUsingICreateLiteralAsync(sourceTerminal, value);
            // When neither the service applies nor a host exists, the caller receives null instead
            // of a failed result.
            if (result == null && sourceTerminal.Host != null)
            {
                result = await CreateConstantUsingLiteralBuilderAsync(sourceTerminal, value, extraData);
            }
            return result;
        }

        /// <summary>
        /// Creates a constant asynchronously from a WireableTerminal, using its type and the value you pass in, but do not apply the fixed constant facade.
        /// </summary><remarks>Equivalent to CreateConstantFromTerminal(sourceTerminal, value, extraData, true, true)</remarks>
        /// <param name="sourceTerminal">The WireableTerminal to use as a source for the constant.</param>
        /// <param name="value">The desired initial value for the constant.</param>
        /// <param name="extraData">extra data you can pass to any ICreateLiteral objects being queried
        /// for their CreateLiteral MergeScript.</param> 
        /// <param name="withPlainValue">Whether or not to create a plain value instead of a fixed constant facade.</param>
        /// <param name="useCreateLiteral">This is a temporary/internal parameter to decide whether or not to use ICreateLiteral.</param>
        /// <returns>The result of creating the constant, including messages and the literal reference if successful.</returns>
        [Obsolete("If passing true for useCreateLiteral, just remove the 2 bool parameters. If passing false for useCreateLiteral, remove the 2 bool parameters and call CreateConstantFromTerminalWithoutICreateLiteralAsync. (3/23/2020)")]
        public static Task<MergeScriptBuildResult> CreateConstantFromTerminalAsync(WireableTerminal sourceTerminal, object value, object extraData, bool withPlainValue, bool useCreateLiteral)
        {
            if (useCreateLiteral)
            {
                return CreateConstantFromTerminalAsync(sourceTerminal, value, extraData);
            }
            else
            {
                return CreateConstantFromTerminalWithoutICreateLiteralAsync(sourceTerminal, value, extraData);
            }
        }

        /// <summary>
        /// Creates a constant, using its type and the value you pass in
        /// This does not use the ICreateLiteral service on the node
        /// </summary>
        /// <param name="sourceTerminal">The WireableTerminal to use as a source for the constant.</param>
        /// <param name="value">The desired initial value for the constant.</param>
        /// <param name="extraData">extra data you can pass to any ICreateLiteral objects being queried
        /// for their CreateLiteral MergeScript.</param> 
        /// <returns>The result of creating the constant, including messages and the literal reference if successful.</returns>
        public static async Task<MergeScriptBuildResult> CreateConstantFromTerminalWithoutICreateLiteralAsync(WireableTerminal sourceTerminal, object value, object extraData)
        {
            return await CreateConstantUsingLiteralBuilderAsync(sourceTerminal, value, extraData);
        }

        /// <summary>
        /// Creates a constant using the ICreateLiteral service on sourceTerminal or its parent, if it exists.
        /// </summary>
        /// <param name="sourceTerminal">The source terminal for the constant.</param>
        /// <param name="value">The desired constant data.</param>
        /// <returns>An awaitable Task that evaluates to null if ICreateLiteral does not exist.</returns>
        private static Task<MergeScriptBuildResult> CreateConstantFromTerminalUsingICreateLiteralAsync(WireableTerminal sourceTerminal, object value)
        {
            var builder = QueryICreateLiteral(sourceTerminal);
            if (builder != null)
            {
                // We get an ICreateLiteral service to create the merge script
                var context = new CreateLiteralContext(value);
                // The service gets only the value and the terminal; scope, type and owner are left
                // for the service to work out from the terminal.
                context.SetService(sourceTerminal); // We always pass in the Terminal
                return builder.CreateLiteralAsync(context);
            }

            return Task.FromResult((MergeScriptBuildResult)null);
        }

        /// <summary>
        /// Query the ICreateLiteral service on sourceTerminal or its parent, if it exists.
        /// </summary>
        /// <param name="sourceTerminal">The source terminal for the constant.</param>
        /// <returns></returns>
        private static ICreateLiteral QueryICreateLiteral(WireableTerminal sourceTerminal)
        {
            using (sourceTerminal.AcquireModelReadLock())
            {
                // The connectable's service takes precedence over one implemented by the terminal
                // itself.
                return (sourceTerminal.Connectable as ICreateLiteral) ??  // First check if the Terminal's connectable has the service 
                (sourceTerminal as ICreateLiteral); // next, check if the terminal itself has the service
            }
        }

        /// <summary>
        /// Creates the merge script for creating a constant with same type and value as specified sourceTerminal. This 
        /// merge script does not include the ICreateLiteral service.
        /// </summary>
        /// <remarks> Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016) </remarks>
        private static Task<MergeScriptBuildResult> CreateConstantUsingLiteralBuilderAsync(WireableTerminal sourceTerminal, object value, object extraData)
        {
            LiteralBuilder literalBuilder;
            CreateLiteralContext context;
            // Every terminal property is read under the model read lock, and the build is started
            // after the lock is released so it is not held across the asynchronous work.
            using (sourceTerminal.AcquireModelReadLock())
            {
                literalBuilder = LiteralBuilder.GetLiteralBuilder(sourceTerminal.Host);

                context = new CreateLiteralContext(sourceTerminal.ParentScope, sourceTerminal.DataType, value);
                context.SetService(sourceTerminal.Owner);
                context.SetService(sourceTerminal);
                // When no extra data is given, the terminal's owner is passed in its place, so
                // extra data is never null unless the owner is.
                context.AddExtraData(extraData ?? sourceTerminal.Owner); // The owner of the terminal is always passed into the link service for extra data
            }
            return literalBuilder.CreateLiteralAsync(context);
        }

        /// <summary>
        /// Given an ILiteralModel determines if it is the direct child array of a cluster
        /// </summary>
        /// <param name="literal">The Literal being checked</param>
        /// <returns>True if the literal is a constant in a cluster</returns>
        public static bool IsConstantInCluster(ILiteralModel literal)
        {
            // Only the direct owner is checked; a null literal throws here.
            if (literal.Owner is ClusterLiteral)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a non-parented constant with the same value and data type as the specified terminal. The terminal is not required to be parented.
        /// </summary>
        /// <remarks> Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016) </remarks>
        /// <param name="sourceTerminal">The terminal to create the constant for</param>
        /// <param name="value">The constant value</param>
        /// <param name="extraData">extra data you can pass to any ICreateLiteral objects being queried
        /// for their CreateLiteral MergeScript.</param> 
        /// <param name="withPlainValue"> If true, a literal with a plain value will be created. otherwise, a literal with a fixed constant facade will be created.</param>
        /// <returns>The literal that was created.</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateNonParentedConstantFromTerminal(WireableTerminal sourceTerminal, object value, object extraData, bool withPlainValue)
        {
            // Documentation of this behavior is captured here since LiteralLuilder and ILiteralDescriptor have
            // duplicated the core of this logic. This one handles datatypes where ILiteralDescriptor may not.
            sourceTerminal.VerifyArgumentIsNotNull("sourceTerminal");
            sourceTerminal.Host.VerifyValueIsNotNull("Host");

            // Get the Literal Builder.
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(sourceTerminal.Host);

            // Create the context.
            CreateLiteralContext context = new CreateLiteralContext(sourceTerminal.DataType, value);
            // With a plain value the builder does not apply the fixed facade, so the value is then
            // assigned directly to the literal.
            context.ApplyFixedConstantFacade = !withPlainValue;
            context.SetService(sourceTerminal.Owner);
            context.AddExtraData(extraData);

            // Create the constant.
            Literal literal = literalBuilder.CreateLiteral(context);

            // Set the value on the constant.
            if (literal != null && withPlainValue)
            {
                literal.Value = value;
            }

            return literal;
        }

        /// <summary>
        /// Returns a MergeScript which contains a literal constant that represents the terminal data. 
        /// </summary>
        public static async Task<MergeScriptBuildResult> GetLiteralMergeScriptFromTerminalAsync(WireableTerminal sourceTerminal, object value)
        {
            //Query current terminal for literal service
            ICreateLiteral builder = (sourceTerminal.Connectable as ICreateLiteral) ??  // First check if the Terminal's connectable has the service 
                                     (sourceTerminal as ICreateLiteral); // next, check if the terminal itself has the service

            if (builder != null)
            {
                var context = new CreateLiteralContext(value);
                context.SetService(sourceTerminal); // We always pass in the Terminal if we found a service
                return await builder.CreateLiteralAsync(context);
            }
            return null;
        }

        /// <summary>
        /// Create a label on the constant from the data type
        /// </summary>
        /// <param name="literal">The constant</param>
        /// <param name="sourceTerminal">The source terminal for what the label should be</param>
        public static void CreateLabelFromTerminal(Literal literal, WireableTerminal sourceTerminal)
        {
            CreateLabelFromText(literal, sourceTerminal.Documentation.Name, LabelPosition.TopLeft);
        }

        /// <summary>
        /// Create a label on the constant from the data type
        /// </summary>
        /// <param name="literal">The constant</param>
        /// <param name="sourceTerminal">The source terminal for what the label should be</param>
        /// <param name="labelPosition">The position of the label on the constant.</param>
        public static void CreateLabelFromTerminal(this Literal literal, WireableTerminal sourceTerminal, LabelPosition labelPosition)
        {
            var labelText = ResourceBasedDocumentation.GetInstanceOrTypeNameForTerminal(sourceTerminal);
            CreateLabelFromText(literal, labelText, labelPosition);
        }

        /// <summary>
        /// Create a label on the constant from text
        /// </summary>
        /// <param name="literal">The constant</param>
        /// <param name="labelText">The source label for the constant</param>
        /// <param name="labelPosition">The position of the label on the constant.</param>
        public static void CreateLabelFromText(Literal literal, string labelText, LabelPosition labelPosition)
        {
            // Handle Create a label logic
            if (literal != null && literal.Rooted && literal.Label == null && !string.IsNullOrEmpty(labelText))
            {
                literal.CreateLabel().Text = labelText;
                literal.SetLabelVisible(false);
                literal.SetLabelPosition(labelPosition);
            }
        }

        #region Numeric Constant Helpers

        /// <summary>
        /// Given the data type of the constant's terminal and the control for the terminal, sets the formatter and format
        /// string of the literal to what they should be.
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="literal"></param>
        /// <param name="numericControl"> The terminal's numeric control. Can be null</param>
        /// <param name="numericLiteral"></param>
        internal static void SetUpNumericLiteralFormatter(ValriTor dataType, Literal literal, INumericModel numericControl, INumericModel numericLiteral)
        {
            if (numericLiteral != null)
            {
                // A terminal control gives its whole display format to the literal; without one
                // the literal is reset to base 10, no unit, and a default formatter.
                if (numericControl != null)
                {
                    numericLiteral.Radix = numericControl.Radix;
                    numericLiteral.RadixVisibility = numericControl.RadixVisibility;
                    numericLiteral.UnitAnnotation = numericControl.UnitAnnotation;
                    numericLiteral.ValueFormatter = numericControl.ValueFormatter;
                }
                else
                {
                    // Default behavior
                    numericLiteral.Radix = RadixBase.Decimal;                    
                    numericLiteral.UnitAnnotation = string.Empty;

                    // The type is checked on the literal, but the fixed-point format string is
                    // built from the dataType argument, so the two types are expected to agree.
                    if (literal.DataType.IsAnyComplexFixedPoint() || literal.DataType.IsAnyFixedPoint())
                    {
                        string s = LVFixedPointFormatter.GetFixedPointFormatString(dataType, ValueFormatterConverter.DefaultLVFormatterSuffix, null);
                        numericLiteral.SetNumericValueFormatter(s);
                    }
                    else
                    {
                        numericLiteral.SetNumericValueFormatter(NumericValueFormatterModel.DefaultNumericValueFormatterModel);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Create a constant of a specific type.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="builtInLiteral">Which problematic constant to create</param>
        /// <returns>the literal created</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, BuiltInLiteral builtInLiteral)
        {
            if (target == null)
            {
                return null;
            }
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);
            var context = new CreateLiteralContext(builtInLiteral);
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Create a constant of a specific type.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="builtInLiteral">Which problematic constant to create</param>
        /// <param name="type">The data type of the constant. This will control terminal radix and formatting if applicable</param>
        /// <returns>The literal that was created</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, BuiltInLiteral builtInLiteral, ValriTor type)
        {
            if (target == null)
            {
                return null;
            }
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);
            var context = new CreateLiteralContext(builtInLiteral, type);
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Create a constant of a specific type.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="builtInLiteral">Which problematic constant to create</param>
        /// <param name="value">The initial value of the constant</param>
        /// <returns>The literal that was created</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, BuiltInLiteral builtInLiteral, object value)
        {
            if (target == null)
            {
                return null;
            }
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);
            var context = new CreateLiteralContext(builtInLiteral, value);
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Create a constant of a specific type.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="builtInLiteral">Which problematic constant to create</param>
        /// <param name="type">The data type of the constant. This will control terminal radix and formatting if applicable</param>
        /// <param name="value">The initial value of the constant</param>
        /// <returns>The literal that was created</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, BuiltInLiteral builtInLiteral, ValriTor type, object value)
        {
            if (target == null)
            {
                return null;
            }
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);
            var context = new CreateLiteralContext(builtInLiteral, type, value);
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Adds a constant with a problematic value set. The default ValriTor is used.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="literalConstantType">Which problematic constant to create</param>
        /// <returns>The added literal</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, LiteralConstantType literalConstantType)
        {
            if (target == null)
            {
                return null;
            }
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);
            var context = new CreateLiteralContext(literalConstantType);
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Adds a constant with a specific value. The Default ValriTor is inferred from the passed in value.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="value">The initial value of the constant</param>
        /// <returns>The literal that was created</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, object value)
        {
            // The type is inferred from the runtime value, so a null value has no type and gives
            // null.
            if (value == null || target == null)
            {
                return null;
            }
            ValriTor dataType = value.GetValriTor();
            return CreateConstant(target, dataType, value);
        }

        /// <summary>
        /// Adds a constant with a specific value and a specific ValriTor. A fixed constant facade will be used
        /// if one exists for this constant.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="dataType">the ValriTor for the constant</param>
        /// <param name="value">The initial value of the constant</param>
        /// <returns>The literal that was created</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstant(Element target, ValriTor dataType, object value)
        {
            // An unset type gives null instead of building a literal of unknown type.
            if (dataType.IsUnset() || target == null)
            {
                return null;
            }
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);
            var context = new CreateLiteralContext(dataType, value);
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Helper used to create a known constant (Empty String, Carriage Return, Line Feed, Tab),
        /// with a custom value and new data type.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="builtInLiteral">Which problematic constant to create</param>
        /// <param name="value">The data associated with the constant</param>
        /// <returns>The literal that was created. Null if there is an error</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstantKnownType(Element target, BuiltInLiteral builtInLiteral, object value)
        {
            // Unlike the plain CreateConstant overloads, known-type constants also require the
            // target to be rooted.
            if (value == null || target == null || !target.Rooted)
            {
                return null;
            }

            ValriTor dataType = value.GetValriTor();

            return CreateConstantKnownType(target, builtInLiteral, dataType, value);
        }

        /// <summary>
        /// Helper used to create a known constant (Empty String, Carriage Return, Line Feed, Tab),
        /// with a custom value and new data type.
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="target">The element that will be the owner of the constant</param>
        /// <param name="builtInLiteral">Which problematic constant to create</param>
        /// <param name="dataType">The data type of the value</param>
        /// <param name="value">The data associated with the constant</param>
        /// <returns>The literal that was created. Null if there is an error</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateConstantKnownType(Element target, BuiltInLiteral builtInLiteral, ValriTor dataType, object value)
        {
            if (dataType.IsUnset() || target == null || !target.Rooted)
            {
                return null;
            }

            // Get the Literal Builder.
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(target.Host);

            // Create the context.
            CreateLiteralContext context = new CreateLiteralContext(builtInLiteral, dataType, value);

            // Create the constant.
            return literalBuilder.CreateLiteralMergeScript(context).MergeInto<Literal>(target);
        }

        /// <summary>
        /// Used to create a non-parented constant using data type. 
        /// </summary>
        /// <remarks> 
        /// Intended to Obsolete. Use <see cref="LiteralBuilder.CreateLiteralAsync(ICreateLiteralContext)"/> instead for testing. (8/12/2016)
        /// Use LiteralBuilder.CreateLiteralMergeScript if you need the literal to have its owner - which can delay the attachment of the owner
        /// so be careful. (2/15/2017)
        /// </remarks>
        /// <param name="host">The composition host for the new constant</param>
        /// <param name="dataType">The desired data type of the new constant</param>
        /// <param name="value">The value to which to initialize the constant to</param>
        /// <returns>A non-parented literal constant of the given type</returns>
        [Obsolete("Use LiteralBuilder.CreateLiteralAsync or test helper (8/12/2016)")]
        public static Literal CreateNonParentedConstantFromType(ICompositionHost host, ValriTor dataType, object value)
        {
            // Throws ArgumentException before anything is built when the value's shape contradicts
            // the type.
            EnsureTypesEqual(dataType, value);

            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(host);

            CreateLiteralContext context = new CreateLiteralContext(dataType, value);

            return literalBuilder.CreateLiteral(context);
        }

        #region Private Implementation

        /// <summary>
        /// Gets the initial value for a constant with the given type
        /// </summary>
        /// <param name="terminal">The terminal to grab the value for</param>
        private static object GetCurrentValue(WireableTerminal terminal)
        {
            using (terminal.AcquireModelReadLock())
            {
                return terminal.CurrentValue;
            }
        }

        /// <summary>
        /// Ensures that there is no illegal mismatch between the ValriTor and the value
        /// </summary>
        /// <param name="dataType">ValriTor to check. This can be a type like I32, cluster of clusters, array of clusters, 
        /// or cluster containing arrays</param>
        /// <param name="value">DataValue that we are storing in the constant. This is filled in to the corresponding internal
        /// terminal's default value</param>
        private static void EnsureTypesEqual(ValriTor dataType, object value)
        {
            if (dataType.IsCluster())
            {
                ICluster cluster = value as ICluster;
                if (cluster == null)
                {
                    throw new ArgumentException("Data is not a cluster, but the type specified is");
                }

                // Fields are matched by position, so a cluster with fewer names than the type has
                // fields throws an index error rather than an ArgumentException.
                int counter = 0;
                foreach (ValriTor type in dataType.GetFields())
                {
                    if (type.GetName() != cluster.Names[counter])
                    {
                        throw new ArgumentException("Cluster element names must match the provided type");
                    }

                    EnsureTypesEqual(type.GetDataType(), cluster[counter]);

                    counter++;
                }
            }
            else if (dataType.IsArray())
            {
                //We do not visit the actual data type inside this function because we would have to
                // traverse the whole array. We just look at the non-empty ones to see if there's a 1 to
                // 1 match with their data type.
                IList list = value as IList;
                // A null value passes for an array type; only a non-null value that is not a list
                // is rejected.
                if (value != null && list == null)
                {
                    throw new ArgumentException("Data is not an array, but the type specified is");
                }

                if (list != null)
                {
                    Type dataElementType = ListHelper.GetElementType(list);
                    // Only arrays of clusters are checked further; arrays of other element types
                    // are accepted without inspection.
                    if (dataElementType == typeof(ICluster) ||
                        dataElementType.GetInterface("ICluster") != null)
                    {
                        //Get the element and test that too if the list is not empty
                        if (ListHelper.GetLength(list) == 0)
                        {
                            return;
                        }

                        IEnumerator enumerator = list.GetEnumerator();
                        enumerator.MoveNext();

                        object element = enumerator.Current;

                        EnsureTypesEqual(dataType.GetElementType(), element);
                    }
                }
            }
        }

        /// <summary>
        /// Asks whether we can create a constant for the given terminal data type
        /// </summary>
        /// <param name="sourceTerminal">The terminal to grab the value for</param>
        public static bool CanCreateConstantFromTerminal(WireableTerminal sourceTerminal)
        {
            // A void type, or one that contains void, can never become a constant, even when a
            // service exists.
            if (sourceTerminal == null || sourceTerminal.DataType.IsOrContainsVoid())
            {
                return false;
            }
            else if (sourceTerminal is ICreateLiteral ||
                sourceTerminal.Connectable is ICreateLiteral)
            {
                // If we have a service, then we can create a constant
                return true;
            }

            // If we have no service, then we test with a LiteralBuilder
            LiteralBuilder literalBuilder = LiteralBuilder.GetLiteralBuilder(sourceTerminal.Host);
            var context = new CreateLiteralContext(sourceTerminal.DataType);
            return literalBuilder.CanCreateLiteral(context);
        }

        /// <summary>
        /// Given an ILiteralModel determines if it is the (indirect) child array of an array
        /// </summary>
        /// <param name="literal">The Literal being checked</param>
        /// <returns>True if the literal is a constant in an array</returns>
        public static bool IsConstantInArray(this ILiteralModel literal)
        {
            // Only the direct owner is checked; an array further up the owner chain is not found.
            if (literal != null &&
                literal.Owner is IArrayModel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether a constant's facade is end of line
        /// </summary>
        /// <param name="literal">The <see cref="ILiteralModel"/> to check</param>
        /// <returns>True if the constant is an "End of Line" constant, false if not</returns>
        public static bool IsEndOfLineConstant(ILiteralModel literal)
        {
            // Any null along the chain compares unequal to the name, so a null literal gives
            // false.
            if (literal?.LiteralModel?.ModelFacade?.Facade == EndOfLineConstantName)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether a constant may be docked
        /// </summary>
        /// <param name="constantTerminal">The output terminal of the constant</param>
        /// <param name="nodeTerminal">The input terminal of the node</param>
        /// <param name="docked">Indicates whether the constant is docked</param>
        /// <returns>True if there is a valid connection between the constant and the node</returns>
        public static bool CanDockConstantToNode(this WireableTerminal constantTerminal, WireableTerminal nodeTerminal, bool docked)
        {
            if (constantTerminal == null || nodeTerminal == null)
            {
                return false;
            }

            // If errors exist on either connected wire, return false
            if ((constantTerminal.ConnectedWire?.GetMessages().Any(message => message.Severity == MessageSeverity.Error) ?? false) ||
                (nodeTerminal.ConnectedWire?.GetMessages().Any(message => message.Severity == MessageSeverity.Error) ?? false))
            {
                return false;
            }

            // Don't allow multiple connections on constant or node
            Wire wire = constantTerminal.ConnectedWire;
            if (wire == null)
            {
                return false;
            }
            var inputTerminals = wire.InputTerminals;
            var outputTerminals = wire.OutputTerminals;

            // A dockable constant must feed exactly one node input through one unbranched wire of
            // a copy-compatible type, and that wire must be the one the node terminal is on.
            if (inputTerminals.Count() > 1 || outputTerminals.Count() > 1 ||
                !nodeTerminal.TerminalHasNoBranchesAndIsWired() ||
                CompareDataTypes.CompareTypesForCopy(constantTerminal.DataType, nodeTerminal.DataType).IsError() ||
                wire != nodeTerminal.ConnectedWire)
            {
                return false;
            }

            // docking constants is only possible with compositional nodes attached to configured value literals.
            Wireable constant = constantTerminal.Owner as Wireable;
            // Only constants that provide configured values can be docked; any other owner makes
            // this return false.
            if (constant is IConfiguredValueProvider)
            {
                Wireable node = nodeTerminal.Owner as Wireable;
                if (node != null)
                {
                    // a constant that already has the docked facade cannot be docked when it is reported as undocked
                    if (!docked && constant.Facade == DockedConstantFacade)
                    {
                        return false;
                    }

                    // check on whether the node has the DisallowLiteralDockingAttribute, if it does, then we cannot dock the constant to it.
                    if (Attribute.GetCustomAttribute(node.GetType(), typeof(DisallowLiteralDockingAttribute)) != null)
                    {
                        return false;
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Docks a constant to a node inside a transaction.
        /// </summary>
        /// <param name="node">The node to which the constants should be docked.</param>
        public static void DockConstantsTransacted(Wireable node)
        {
            ITransactionManager manager = node?.TransactionManager;
            if (node == null || manager == null)
                return;

            // One user transaction covers every terminal, so all the constants docked on the node
            // are undone as a single step.
            using (var transaction = manager.BeginTransaction("Dock constants", TransactionPurpose.User))
            {
                AddDockConstantsTag(transaction);
                foreach (var terminal in GetWiredInputTerminals(node))
                {
                    Literal constant = GetConnectedConstant(terminal);
                    if (constant != null)
                    {
                        // Passing false for docked rejects constants that already show the docked
                        // facade.
                        if (CanDockConstantToNode(constant.OutputTerminal, terminal, false))
                        {
                            // No transaction is passed because the dock tag was already added to
                            // the enclosing transaction just above.
                            DockConstant(constant, null);
                        }
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Docks a constant to its node inside a transaction.
        /// </summary>
        /// <param name="constant">The constant to dock.</param>
        [Obsolete("Should be passing the constant as Literal, not Wireable (3/23/2020)")]
        public static void DockConstantTransacted(Wireable constant)
        {
            DockConstantTransacted((Literal)constant);
        }

        /// <summary>
        /// Docks a constant to its node inside a transaction.
        /// </summary>
        /// <param name="constant">The constant to dock.</param>
        public static void DockConstantTransacted(Literal constant)
        {
            if (constant != null)
            {
                var transactionManager = constant.TransactionManager;
                if (transactionManager != null)
                {
                    // BeginTransactionIfNecessary may return null when a transaction is already
                    // active; then the active composite transaction takes the dock tag and this
                    // call does not commit.
                    using (var transaction = transactionManager.BeginTransactionIfNecessary(
                        "Dock constant", TransactionPurpose.User))
                    {
                        DockConstant(constant, transactionManager.ActiveCompositeTransaction);
                        if (transaction != null)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Docks a constant to its node.
        /// </summary>
        /// <param name="constant">The constant to dock.</param>
        /// <param name="transaction">The transaction that will be associated with any events raised from changes on the constant.</param>
        internal static void DockConstant(Literal constant, ITransactionInfo transaction)
        {
            if (transaction != null)
            {
                AddDockConstantsTag(transaction);
            }

            // Docking only happens when the constant's wire leads to a node input that has no
            // branches; otherwise the constant is left unchanged.
            WireableTerminal terminal = constant.OutputTerminal.GetNodeInputTerminal();
            if (terminal != null && terminal.TerminalHasNoBranchesAndIsWired())
            {
                DockedConstantBehavior constantbehavior = DockedConstantBehavior.Create(ElementCreateInfo.ForNew);
                constant.AttachService(constantbehavior);
                // The undocked size is saved before the size is forced to 12 by 9 so that
                // UndockConstant can restore it.
                constantbehavior.UndockedSize = new SMSize(constant.Bounds.Width, constant.Bounds.Height);
                // Label visibility and position are saved into the behavior before the label is
                // hidden, so UndockConstant can restore them.
                if (constant.Label != null)
                {
                    // Docked constants may not have a visible label.
                    constantbehavior.LabelVisible = constant.Label.Visible;
                    constant.Label.Visible = false;
                    constantbehavior.LabelPosition = constant.GetLabelPosition();
                }
                
                // Size is set before SetDockedBounds because the placement arithmetic uses the
                // constant's width and height.
                constant.Width = DockedConstantDefaultWidth;
                constant.Height = DockedConstantDefaultHeight;
                SetDockedBounds(constant, terminal);
                var wire = terminal.ConnectedWire;
                if (wire != null)
                {
                    // Dangling segments are removed before the wire is hidden, because a hidden
                    // wire would keep them out of sight without removing them.
                    wire.RemoveDanglingSegments();
                    wire.Visible = false;
                }
            }
        }
        
        /// <summary>
        /// Sets bounds of docked constants
        /// </summary>
        /// <param name="constant">The constant to changed the bounds of</param>
        /// <param name="terminal">Node terminal that the constant is docked to</param>
        internal static void SetDockedBounds(this IViewElement constant, WireableTerminal terminal)
        {
            float constantOffset;
            float locationOffset;
            // Each case puts the constant half its height away from the terminal hotspot and
            // rounds that offset to a whole unit. For example, with a top hotspot at (40, 20) and
            // a 12 by 9 constant, Y = round(20 - 4.5) = 16 and X = 40 - 12 = 28. A side not listed
            // here leaves the bounds unchanged.
            switch (terminal.Side)
            {
                case TerminalSide.Top:
                    locationOffset = terminal.HotspotDiagramPoint.Point.Y - (constant.Bounds.Height / 2f);
                    locationOffset = ((float)Math.Round(locationOffset));
                    constant.Bounds = new SMRect(terminal.HotspotDiagramPoint.Point.X - constant.Width, locationOffset, constant.Width, constant.Height);
                    break;
                case TerminalSide.Right:
                    // Height is used on a horizontal axis here because a constant on a side
                    // terminal is drawn rotated by 90 degrees.
                    locationOffset = terminal.HotspotDiagramPoint.Point.X + (constant.Bounds.Height / 2f); // TerminalPath is rotated or we rotate the constant 90 degree in side constant.
                    locationOffset = ((float)Math.Round(locationOffset));
                    constant.Bounds = new SMRect(locationOffset, terminal.HotspotDiagramPoint.Point.Y - constant.Width, constant.Width, constant.Height);
                    break;
                case TerminalSide.Left:
                    constantOffset = terminal.HotspotDiagramPoint.Point.Y + constant.Width;
                    // As on the right side, the rotated constant is offset by half its height
                    // along X.
                    locationOffset = terminal.HotspotDiagramPoint.Point.X - (constant.Bounds.Height / 2f); // TerminalPath is rotated or we rotate the constant 90 degree in side constant.
                    locationOffset = ((float)Math.Round(locationOffset));
                    constant.Bounds = new SMRect(locationOffset, constantOffset, constant.Width, constant.Height);
                    break;
                case TerminalSide.Bottom:
                    locationOffset = terminal.HotspotDiagramPoint.Point.X + constant.Width;
                    // On the bottom side the half-height offset goes downward from the hotspot,
                    // and X is shifted right by the full width.
                    constantOffset = terminal.HotspotDiagramPoint.Point.Y + (constant.Bounds.Height / 2f);
                    constantOffset = ((float)Math.Round(constantOffset));
                    constant.Bounds = new SMRect(locationOffset, constantOffset, constant.Width, constant.Height);
                    break;
            }
        }

        /// <summary>
        /// Undocks constants to a node inside a transaction.
        /// </summary>
        /// <param name="node">The node to undock.</param>
        /// <param name="terminals">The terminals that should undock its constants.</param>
        public static void UndockConstantsTransacted(Wireable node, IEnumerable<WireableTerminal> terminals)
        {
            var manager = node?.TransactionManager;
            if (node == null || manager == null)
                return;

            // Wires are collected across every terminal first and cleaned afterwards, so clean-up
            // sees all constants already undocked and their wires made visible again.
            List<Wire> wires = new List<Wire>();
            // The outer user transaction makes undocking and wire clean-up a single undo step; the
            // two inner implementation transactions keep undocking finished before any wire is
            // cleaned.
            using (var batchTransaction = manager.BeginTransaction("Undock constant and clean up wire", TransactionPurpose.User))
            {
                AddDockConstantsTag(batchTransaction);

                using (var transaction = manager.BeginTransaction("Undock Constant",
                    TransactionPurpose.Implementation))
                {
                    foreach (var terminal in terminals)
                    {
                        Literal constant = GetConnectedDockedConstant(terminal);
                        if (constant != null)
                        {
                            wires.AddRange(UndockConstant(constant, null));
                        }
                    }
                    transaction.Commit();
                }

                // Clean-up runs in its own transaction after the undock transaction has committed,
                // so it works on the restored bounds and visible wires.
                using (var transaction3 = manager.BeginTransaction("Clean up wires", TransactionPurpose.Implementation))
                {
                    foreach (var wire in wires)
                    {
                        wire.GetWiringBehavior().CleanUpWire(wire);
                    }
                    transaction3.Commit();
                }
                batchTransaction.Commit();
            }
        }

        /// <summary>
        /// Undocks a constants to its node inside a transaction.
        /// </summary>
        /// <param name="constant">The constant to undock.</param>
        [Obsolete("Should be passing the constant as Literal, not Wireable (3/23/2020)")]
        public static void UndockConstantTransacted(this Wireable constant)
        {
            UndockConstantTransacted((Literal)constant);
        }

        /// <summary>
        /// Undocks a constants to its node inside a transaction.
        /// </summary>
        /// <param name="constant">The constant to undock.</param>
        public static void UndockConstantTransacted(Literal constant)
        {
            // This dereferences constant before the null-conditional check on the next statement,
            // so a null constant throws here rather than returning quietly.
            if(!constant.IsDocked)
                return;
            
            var manager = constant?.TransactionManager;
            if (manager == null)
                return;

            // Only opens its own batch when the manager requires one; otherwise the work joins the
            // active composite transaction, and wire clean-up is deferred through a tag instead of
            // run here.
            using (var batchTransaction = manager.ShouldBeginTransaction() == BeginTransactionState.TransactionRequired ? manager.BeginTransaction(
                "Undock constant and clean up wire", TransactionPurpose.User) : null)
            {
                List<Wire> wires = new List<Wire>();

                if (batchTransaction != null)
                {
                    using (var transaction = manager.BeginTransaction("Undock constant",
                        TransactionPurpose.Implementation))
                    {
                        wires.AddRange(UndockConstant(constant, batchTransaction));
                        transaction.Commit();
                    }

                    using (var transaction = manager.BeginTransaction("Clean up wire",
                        TransactionPurpose.Implementation))
                    {
                        // We know there is only one wire because a docked constant can only have one connection.
                        var wire = wires.First();
                        wire.GetWiringBehavior().CleanUpWire(wire);
                        transaction.Commit();
                    }
                    batchTransaction.Commit();
                }
                else
                {
                    // We're not starting a transaction, and let the parent transaction commit
                    // So we could get caught with overlapping wires that should have been merged.

                    wires.AddRange(UndockConstant(constant, manager.ActiveCompositeTransaction));

                    // Without a batch of its own the wires cannot be cleaned up now, so they are
                    // handed to the enclosing transaction in a ForceCleanUpWiresTag to be cleaned
                    // when that transaction finishes.
                    ForceCleanUpWiresTag t = new ForceCleanUpWiresTag(wires);
                    manager.ActiveCompositeTransaction.AddTag(t);
                }
            }
        }

        /// <summary>
        /// Undocks a constant from its node.
        /// </summary>
        /// <param name="constant">The constant to undock.</param>
        /// <param name="transaction">The transaction that will be associated with any events raised from changes on the constant.</param>
        internal static IEnumerable<Wire> UndockConstant(Literal constant, ITransactionInfo transaction)
        {
            if (transaction != null)
            {
                AddDockConstantsTag(transaction);
            }

            List<Wire> wires = new List<Wire>();

            NodeTerminal nodeOutputTerminal = constant.OutputTerminal;
            WireableTerminal terminal = nodeOutputTerminal.GetNodeInputTerminal();

            // The docked behavior holds the pre-dock size and label state; when it is missing,
            // size and label are left as they are.
            DockedConstantBehavior constantBehavior = constant.QueryService<DockedConstantBehavior>().FirstOrDefault();
             
            if (constantBehavior != null)
            {
                // restore undocked size
                constant.Bounds = new SMRect(constant.Bounds.X, constant.Bounds.Y, constantBehavior.UndockedSize.Width, constantBehavior.UndockedSize.Height);
            }
            
            // Removing the behavior is what makes the constant undocked; the Facade property
            // change is enlisted so the transaction records the change in how the constant is
            // presented.
            constant.SetService<DockedConstantBehavior>(null);
            constant.TransactionRecruiter.EnlistPropertyChanged(constant, "Facade");
            
            if (constantBehavior != null && constant.Label != null)
            {
                constant.SetLabelVisible(constantBehavior.LabelVisible);
                constant.SetLabelPosition(constantBehavior.LabelPosition);
            }
            
            // The undocked constant is always placed to the right of its target, either aligned on
            // its wire or in open space.
            RelativeLocation relativeLocation = RelativeLocation.Right;
            
            // With no node input terminal the constant has nothing to align to, so it is moved
            // into open space on its diagram, keeping its current size.
            if (terminal != null)
            {
                var wire = terminal.ConnectedWire;
                if (wire != null)
                {
                    // Bringing back Wire visibility for undocked constant    
                    wire.Visible = true;
                    DiagramHelpers.WireBetweenAndAlign(constant.OwningDiagram, terminal, nodeOutputTerminal, relativeLocation);
                    wires.Add(wire);
                }
            }
            else if (constant.OwningDiagram != null)
            {
                constant.Bounds = new SMRect(DiagramHelpers.FindOpenSpace(constant.OwningDiagram, constant, relativeLocation), constant.GetSize());
            }
            // Holds at most one wire: the one reconnected to the node input, or none when the
            // constant is unwired.
            return wires;
        }

        internal static WireableTerminal GetNodeInputTerminal(this WireableTerminal constantOutputTerminal)
        {
            var wire = constantOutputTerminal.ConnectedWire;
            if (wire != null)
            {
                // Takes the first wire end that is not the constant's own terminal; with several
                // other ends the choice depends on WireTerminals order, which is why docking
                // demands an unbranched wire.
                WireTerminal terminal = wire.WireTerminals.FirstOrDefault(t => t.ConnectedTerminal != constantOutputTerminal);
                if (terminal != null)
                    return terminal.ConnectedWireableTerminal;
            }
            return null;
        }

        internal static IEnumerable<WireableTerminal> GetWiredInputTerminals(Wireable node)
        {
            // Only connected inputs are returned; the docking code still checks each one for a
            // constant and a single connection.
            return node.InputTerminals.OfType<WireableTerminal>().Where(t => t.Connected);
        }

        internal static Literal GetConnectedDockedConstant(this WireableTerminal nodeInputTerminal)
        {
            // Throws on a null terminal; a terminal with no wire gives null through the wire
            // overload.
            return GetConnectedDockedConstant(nodeInputTerminal.ConnectedWire);
        }

        internal static Literal GetConnectedDockedConstant(this Wire wire)
        {
            Literal constant = GetConnectedConstant(wire);
            // A missing constant and an undocked constant both give null.
            if (!constant?.IsDocked ?? true)
            {
                return null;
            }
            return constant;
        }

        internal static Literal GetConnectedConstant(WireableTerminal terminal)
        {
            return GetConnectedConstant(terminal.ConnectedWire);
        }

        internal static Literal GetConnectedConstant(Wire wire)
        {
            if (wire == null)
                return null;

            // Returns the first Literal on the wire, even when more than one is connected.
            return wire.ConnectedWireables.OfType<Literal>().FirstOrDefault();
        }

        private static void AddDockConstantsTag(ITransactionInfo transaction)
        {
            if (transaction != null)
            {
                // The tag name marks the transaction as a dock or undock operation, for
                // DockedConstantBatchRule to act on.
                transaction.AddTag(new BasicTag(DockedConstantBatchRule.DockedConstantsOperationTagName));
            }
        }
        #endregion
        #endregion
    }
}

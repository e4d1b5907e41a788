using System;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    /// <summary>
    /// Represents the base class for designer wizards that display data on controls.
    /// </summary>
    /// <typeparam name="TControlDataType">The type of data displayed on the control.</typeparam>
    internal abstract class DataDisplayWizard<TControlDataType> : WindowsFormsDesignerWizard
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataDisplayWizard&lt;TControlDataType&gt;"/> class.
        /// </summary>
        protected DataDisplayWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        /// <summary>
        /// Gets the type of data displayed by the control.
        /// </summary>
        public Type DisplayControlDataType
        {
            get 
            {
                return typeof(TControlDataType);
            }
        }

        /// <summary>
        /// Gets the required designer dependency for this designer wizard.
        /// </summary>
        public sealed override DesignerWizardDependency UpdateDependency
        {
            get
            {
                return DesignerWizardDependency.FrameworkAndMeasurementStudio;
            }
        }

        /// <summary>
        /// Configures and creates the container panel for this designer wizards controls.
        /// </summary>
        /// <param name="context">The current context.</param>
        /// <returns>The control representing a container panel.</returns>
        protected Control CreateContainerPanel(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            Control panel = CreatePanel(context);
            ConfigurePanel(panel);

            return panel;
        }

        /// <summary>
        /// Configures the container panel for this designer wizards controls.
        /// </summary>
        /// <param name="panel">The panel to configure.</param>
        protected abstract void ConfigurePanel(Control panel);

        #region Data Display - Virtual

        /// <summary>
        /// Writes the statements that send data to the display control.
        /// </summary>
        /// <param name="writer">The code writer.</param>
        /// <param name="dataVariableName">The name of the data variable.</param>
        protected virtual void WriteDataDisplayStatements(CodeWriter writer, string dataVariableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(dataVariableName, "dataVariableName");

            string variableToUse = dataVariableName;
            // A conversion variable is generated only when the component's data type cannot be
            // assigned to the display control's type; otherwise the acquired data is passed
            // straight through.
            if (DisplayControlDataType.IsAssignableFrom(ComponentDataType) == false)
            {
                writer.WriteVariableDeclarationWithConversion(DisplayControlDataType, "controlData", dataVariableName);
                variableToUse = "controlData";
            }

            // The display member is either a method that receives the data or a property that is
            // set to it; any other value throws while the code is being generated.
            switch (DataDisplayMemberType)
            {
                case DataDisplayMemberType.Method:
                    writer.WriteInstanceMethodCall(DataDisplayTarget, DataDisplayMember, variableToUse);
                    break;

                case DataDisplayMemberType.Property:
                    writer.WritePropertySetWithVariable(DataDisplayTarget, DataDisplayMember, variableToUse);
                    break;

                default:
                    throw ExceptionBuilder.UnaccountedDataDisplayMemberType();
            }
        }

        /// <summary>
        /// Creates the control for displaying the data returned by the component.
        /// </summary>
        /// <returns>The control for displaying data.</returns>
        protected abstract Control CreateDisplayControl(DesignerWizardUpdateContext context);
        #endregion

        #region Data Display - Abstract

        /// <summary>
        /// Gets the name of the data display target.
        /// </summary>
        protected abstract string DataDisplayTarget { get; }

        /// <summary>
        /// Gets whether DataDisplayMember is called as a method or assigned as a property.
        /// </summary>
        protected abstract DataDisplayMemberType DataDisplayMemberType { get; }

        /// <summary>
        /// Gets the name of the property or method to assign acquired data to.
        /// </summary>
        protected abstract string DataDisplayMember { get; }
        #endregion
    }
}

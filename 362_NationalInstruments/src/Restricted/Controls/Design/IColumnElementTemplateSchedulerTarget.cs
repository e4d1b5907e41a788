using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Target of a scheduler that regenerates the data template of a column element.
    /// </summary>
    internal interface IColumnElementTemplateSchedulerTarget
    {
        /// <summary>
        /// Gets the model notification manager.
        /// </summary>
        IModelNotificationManager NotificationManager { get; }

        /// <summary>
        /// Gets the associated ITransactionManager
        /// </summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>
        /// Regenerates the data template of the column element.
        /// </summary>
        void RegenerateDataTemplate();

        /// <summary>
        /// Gets the column element model.
        /// </summary>
        Element ColumnElementModel { get; }

        /// <summary>
        /// Gets the model that owns the column element.
        /// </summary>
        Element Model { get; }

        /// <summary>
        /// Gets the name of the value property of the column element.
        /// </summary>
        string ColumnElementValuePropertyName { get; }

        /// <summary>
        /// Gets the edit control view-model.
        /// </summary>
        DesignerEditControlViewModel EditControl { get; }
    }
}

using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A view model whose element data template is regenerated when its array element's model changes
    /// (see <see cref="ArrayElementTemplateScheduler"/>).
    /// </summary>
    internal interface IElementTemplateSchedulerTarget
    {
        /// <summary>Gets the notification manager that reports the model's changes.</summary>
        IModelNotificationManager NotificationManager { get; }

        /// <summary>Gets the transaction manager of the model.</summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>Regenerates the element data template.</summary>
        void RegenerateDataTemplate();

        /// <summary>Gets the model of the array's element, or null.</summary>
        Element ArrayElementModel { get; }

        /// <summary>Gets the label of the array's element, or null.</summary>
        object ArrayElementLabelModel { get; }

        /// <summary>Gets the name of the element's value property: its changes leave the template as it is.</summary>
        string ArrayElementValuePropertyName { get; }

        /// <summary>Gets the array's model.</summary>
        Element Model { get; }
    }
}

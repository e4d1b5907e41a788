// Stand-in for the data-logging program's core: the bases that files of 371's model and view-model cycle derive
// from or implement, written from their overriders and callers. Those files are still left out (the cycle waits on the
// model knot, see 371's README row), so this file is left out of the build with them (Lumberjack.Core.csproj) and joins
// when its first caller builds.
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.Commands
{
    /// <summary>
    /// The choice that the selected outputs of type <typeparamref name="T"/> take their values from a setpoint.
    /// </summary>
    public abstract class SetSetpointControlledOutputCommandBase<T> : Controls.PropertySymbolCommandWithErrors
        where T : ProcessingElementManagerFramework.ConsumerSubsystemChannel
    {
        protected SetSetpointControlledOutputCommandBase(string uniqueId)
            : base(ProcessingElementManagerFramework.ConsumerSubsystemChannel.IsSetpointControlledSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = uniqueId;
        }
    }

    /// <summary>
    /// The choice that the selected outputs of type <typeparamref name="T"/> take their values from a mapped producer: the
    /// setpoint choice's opposite, on the same property.
    /// </summary>
    public abstract class SetMappedOutputCommandBase<T> : Controls.PropertySymbolCommandWithErrors
        where T : ProcessingElementManagerFramework.ConsumerSubsystemChannel
    {
        protected SetMappedOutputCommandBase(string uniqueId)
            : base(ProcessingElementManagerFramework.ConsumerSubsystemChannel.IsSetpointControlledSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = uniqueId;
            Converter = new NotConverter();
        }

        private sealed class NotConverter : System.Windows.Data.IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(bool)value;

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(bool)value;
        }
    }

    /// <summary>
    /// Shows which producer the selected outputs of type <typeparamref name="T"/> are mapped to (their mapping alias).
    /// </summary>
    public abstract class SetMappedSourceDocumentationCommandBase<T> : Controls.PropertySymbolCommandWithErrors
        where T : ProcessingElementManagerFramework.ConsumerSubsystemChannel
    {
        protected SetMappedSourceDocumentationCommandBase(string uniqueId)
            : base(ProcessingElementManagerFramework.ConsumerSubsystemChannel.MappingAliasSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = uniqueId;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A processing element's view model that gives the errors of its groups (rows of the I/O table that hold channels).
    /// </summary>
    public interface IGroupErrorInformation
    {
        /// <summary>Raised when the errors of a group may have changed.</summary>
        event EventHandler GroupMessagesUpdated;

        IList<IMessage> GetErrorsForGroup(NationalInstruments.Controls.Tables.Model.GroupPathData groupPath);
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// A view model that adds its own commands to the channel specification document's tool bar.
    /// </summary>
    public interface IProvideChannelSpecificationCommandContent
    {
        void CreateCommandContentForChannelSpecification(ICommandPresentationContext context);
    }
}

/*
 * Wraps one conversion message as a table row by copying its fields into a dictionary keyed by
 * column when the row is built. Reads come from that dictionary. A write is accepted only for a
 * column that is present and not read-only. Status and Notes edits are also written back to the
 * message; other accepted edits change only the dictionary.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
   /// <summary>
   /// Provides Conversion User Message for the rows in the table and handles the enable-disable.
   /// </summary>
   internal class MessageRow : RowContent
   {
      private readonly Dictionary<IDataColumn, object> _values;

      /// <summary>
      /// Initializes a new instance of the <see cref="MessageRow"/> class.
      /// </summary>
      /// <param name="message">Conversion User Message for each row.</param>
      public MessageRow(ConversionUserMessage message)
      {
         Message = message;
         // The file column shows the NextGen file name, or the source file name when that is null
         // or empty; for example, an empty NextGen name with source "a.vi" shows "a.vi".
         _values = new Dictionary<IDataColumn, object>()
         {
            {ConversionMessagesColumnManager.StatusColumn, Message.Resolved},
            {ConversionMessagesColumnManager.SeverityColumn, Message.Severity},
            {ConversionMessagesColumnManager.MessageIdColumn, Message.MessageId},
            {ConversionMessagesColumnManager.MessageColumn, Message.Description},
            {
               ConversionMessagesColumnManager.NextGenFileColumn, string.IsNullOrEmpty(Message.NextGenFileName) ? Message.SourceFileName : Message.NextGenFileName
            },
            {ConversionMessagesColumnManager.CategoryColumn, Message.Category},
            {ConversionMessagesColumnManager.NotesColumn, Message.Notes}
         };
      }

      /// <summary>
      /// Message in each row.
      /// </summary>
      public ConversionUserMessage Message { get; private set; }

      /// <inheritdoc />
      public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

      /// <inheritdoc />
      public override bool IsEditable(IDataColumn column)
      {
         return !column.IsReadOnly && IsSet(column);
      }

      /// <summary>
      /// Casts the stored status value, so it expects a bool there, which the constructor copies
      /// from Message.Resolved.
      /// </summary>
      internal bool IsRowDisabled => (bool)GetValue(ConversionMessagesColumnManager.StatusColumn);

      /// <inheritdoc />
      public override bool IsSet(IDataColumn column)
      {
         return Values.ContainsKey(column);
      }

      /// <inheritdoc />
      public override object GetValue(IDataColumn column)
      {
         // Columns that were not filled in the constructor read as null instead of throwing.
         return Values.ContainsKey(column) ? Values[column] : null;
      }

      /// <inheritdoc />
      public override bool SetValue(IDataColumn column, object newValue)
      {
         if (!column.IsReadOnly && IsSet(column))
         {
            // The cached value is updated first, so later reads see the new value even for columns
            // that are not written back to Message.
            _values[column] = newValue;

            if (column == ConversionMessagesColumnManager.StatusColumn)
            {
               // The status value must be a bool, or this cast throws after the cache has already
               // been changed.
               Message.Resolved = (bool)newValue;
            }
            else if (column == ConversionMessagesColumnManager.NotesColumn)
            {
               // Notes takes any non-null value and stores its string form on the message.
               Message.Notes = newValue.ToString();
            }

            return true;
         }

         // Read-only or unknown columns are rejected without changing anything.
         return false;
      }
   }
}

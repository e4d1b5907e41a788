/*
 * Publishes, through a MEF export as ILvConversion, a fixed table that pairs each SMTP message
 * name with a MessageConversion. Each MessageConversion is built from that message class's static
 * ToLv and FromLv methods. The table is a static readonly list created once, and every instance of
 * this class hands out that same list. Each key is written as a literal string that matches the
 * Name constant of the message class, for example SmtpDeleteAddressGroupRequest or
 * SmtpPublishedEmailBroadcast.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary;
using NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages;
namespace NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages.LvConversion 
{
	/// <summary>
	/// Defines all the conversions contained within this message library.
	/// </summary>
	[Export(typeof (ILvConversion))]

	public class SkylineMessageLibraryLvConversion : ILvConversion
	{
		/// <summary>
		/// Holds seventeen entries, and each method group becomes a delegate for the
		/// MessageConversion constructor. The keys are not derived from the classes' Name
		/// constants, so renaming a message means editing its key here too. Because this is a List
		/// of pairs rather than a dictionary, nothing rejects a duplicate key.
		/// SmtpDeleteAddressGroupResponse has no body and no ToLv or FromLv, so it has no entry and
		/// needs none.
		/// </summary>
		private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList =
			new List<KeyValuePair<string, MessageConversion>>()
			{
				new KeyValuePair <string, MessageConversion>( "SmtpSendTemplatedEmailToAddressGroupsRoutedMessage",
				 new MessageConversion( 
				 SmtpSendTemplatedEmailToAddressGroupsRoutedMessage.ToLv, 
				 SmtpSendTemplatedEmailToAddressGroupsRoutedMessage.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpSendEmailToAddressGroupRoutedMessage",
				 new MessageConversion( 
				 SmtpSendEmailToAddressGroupRoutedMessage.ToLv, 
				 SmtpSendEmailToAddressGroupRoutedMessage.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpSendTestEmailRequest",
				 new MessageConversion( 
				 SmtpSendTestEmailRequest.ToLv, 
				 SmtpSendTestEmailRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpSendTestEmailResponse",
				 new MessageConversion( 
				 SmtpSendTestEmailResponse.ToLv, 
				 SmtpSendTestEmailResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpGetTemplateListItemsResponse",
				 new MessageConversion( 
				 SmtpGetTemplateListItemsResponse.ToLv, 
				 SmtpGetTemplateListItemsResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpGetTemplateRequest",
				 new MessageConversion( 
				 SmtpGetTemplateRequest.ToLv, 
				 SmtpGetTemplateRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpGetTemplateResponse",
				 new MessageConversion( 
				 SmtpGetTemplateResponse.ToLv, 
				 SmtpGetTemplateResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpUpdateOrCreateTemplateRequest",
				 new MessageConversion( 
				 SmtpUpdateOrCreateTemplateRequest.ToLv, 
				 SmtpUpdateOrCreateTemplateRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpUpdateOrCreateTemplateResponse",
				 new MessageConversion( 
				 SmtpUpdateOrCreateTemplateResponse.ToLv, 
				 SmtpUpdateOrCreateTemplateResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpDeleteTemplateRequest",
				 new MessageConversion( 
				 SmtpDeleteTemplateRequest.ToLv, 
				 SmtpDeleteTemplateRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpGetAddressGroupsResponse",
				 new MessageConversion( 
				 SmtpGetAddressGroupsResponse.ToLv, 
				 SmtpGetAddressGroupsResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpGetAddressGroupRequest",
				 new MessageConversion( 
				 SmtpGetAddressGroupRequest.ToLv, 
				 SmtpGetAddressGroupRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpGetAddressGroupResponse",
				 new MessageConversion( 
				 SmtpGetAddressGroupResponse.ToLv, 
				 SmtpGetAddressGroupResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpUpdateOrCreateAddressGroupRequest",
				 new MessageConversion( 
				 SmtpUpdateOrCreateAddressGroupRequest.ToLv, 
				 SmtpUpdateOrCreateAddressGroupRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpUpdateOrCreateAddressGroupResponse",
				 new MessageConversion( 
				 SmtpUpdateOrCreateAddressGroupResponse.ToLv, 
				 SmtpUpdateOrCreateAddressGroupResponse.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpDeleteAddressGroupRequest",
				 new MessageConversion( 
				 SmtpDeleteAddressGroupRequest.ToLv, 
				 SmtpDeleteAddressGroupRequest.FromLv) 
				),
				new KeyValuePair <string, MessageConversion>( "SmtpPublishedEmailBroadcast",
				 new MessageConversion( 
				 SmtpPublishedEmailBroadcast.ToLv, 
				 SmtpPublishedEmailBroadcast.FromLv) 
				),
			};

		/// <summary>
		/// Returns the message conversion.
		/// </summary>
		public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions
		{
			// Returns the shared static list itself rather than a copy, typed only as an
			// enumerable of name and conversion pairs.
			get
			{
				return ConversionList;
			}
		}
	
	}
}

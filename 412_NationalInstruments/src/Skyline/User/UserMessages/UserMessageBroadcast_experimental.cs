/*
 * Carries raw bytes as a broadcast with the octet-stream content type. The Body property reads and
 * writes the base BodyBytes directly, with no JSON step.
 */
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.User.UserMessages;
using System;

namespace NationalInstruments.Skyline.User.UserMessages
{
	public class UserMessageBroadcastBody
	{

	}

	[Message(Name = Name)]
	public class UserMessageBroadcast : BroadcastMessage
	{
		public const string Name = "UserMessageBroadcast";
		private const string RoutingParam = "";

		// Constructors
		public UserMessageBroadcast(GenericMessage message) : base(message)
		{

		}

		public UserMessageBroadcast(Byte[] body) : base(Name, "application/octet-stream", RoutingParam)
		{ 
			// A null argument becomes an empty array, so this constructor never stores null.
			this.Body = body ?? new byte[0];
		}

		// Members
		[JsonIgnore]
		public Byte[] Body
		{
			get{ return this.BodyBytes; }
			set{ this.BodyBytes = value; }
		}

		protected override byte[] GetMessageBodyAsBytes()
		{
			return new byte[0];
		}
	}
}

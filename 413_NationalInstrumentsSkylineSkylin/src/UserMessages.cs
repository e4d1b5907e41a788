/*
 * Publishes, subscribes and unsubscribes user messages on named topics over the message bus. Text
 * overloads encode and decode as UTF-8 and forward to the byte-array overloads, and MessageService
 * overloads forward to its Publisher or Subscriber. Publishing sends a UserMessageBroadcast whose
 * MessageName is the topic, and subscribing registers a binding plus a callback keyed by that same
 * topic name. Unsubscribing removes both the binding and the callback. IsValidTopic checks topic
 * length and allowed characters.
 */
namespace NationalInstruments.Skyline.SkylineUtilities
{
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.User.UserMessages;

    /// <summary>
    /// Provides utility methods for interacting with User Messages
    /// </summary>
    public static class UserMessages
    {
        public static void PublishToTopic(MessageService service, string topic, string message)
        {
            PublishToTopic(service.Publisher, topic, Encoding.UTF8.GetBytes(message));
        }

        public static void PublishToTopic(MessagePublisher publisher, string topic, string message)
        {
            PublishToTopic(publisher, topic, Encoding.UTF8.GetBytes(message));
        }

        public static void PublishToTopic(MessageService service, string topic, byte[] message)
        {
            PublishToTopic(service.Publisher, topic, message);
        }

        public static void PublishToTopic(MessagePublisher publisher, string topic, byte[] message)
        {
            // For the topic "Alerts" the routing key becomes "Skyline.User.Messages.Alerts" and
            // the message name stays "Alerts".
            var coreMessage = new UserMessageBroadcast(message)
            {
                RoutingKey = $"Skyline.User.Messages.{topic}",
                MessageName = topic
            };
            publisher.PublishMessage(coreMessage);
        }

        public static void SubscribeToTopic(MessageService service, string topic, Action<string> callback)
        {
            SubscribeToTopic(service.Subscriber, topic, (bytes) => callback.Invoke(Encoding.UTF8.GetString(bytes)));
        }

        public static void SubscribeToTopic(MessageSubscriber subscriber, string topic, Action<string> callback)
        {
            SubscribeToTopic(subscriber, topic, (bytes) => callback.Invoke(Encoding.UTF8.GetString(bytes)));
        }

        public static void SubscribeToTopic(MessageService service, string topic, Action<byte[]> callback)
        {
            SubscribeToTopic(service.Subscriber, topic, callback);
        }

        public static void SubscribeToTopic(MessageSubscriber subscriber, string topic, Action<byte[]> callback)
        {
            subscriber.RegisterBinding("User", "Messages", topic);
            // The callback is keyed by the topic as message name, matching the MessageName set
            // when publishing, and receives the raw body bytes.
            subscriber.RegisterMessageNameCallback(topic,
                (generic) => callback.Invoke(generic.BodyBytes));
        }

        public static void UnsubscribeFromTopic(MessageService service, string topic)
        {
            UnsubscribeFromTopic(service.Subscriber, topic);
        }

        public static void UnsubscribeFromTopic(MessageSubscriber subscriber, string topic)
        {
            // Removes both the binding and the name callback registered by SubscribeToTopic.
            subscriber.UnregisterBinding("User", "Messages", topic);
            subscriber.UnregisterMessageNameCallback(topic);
        }

        public static bool IsValidTopic(string topic)
        {
            // Accepts lengths 1 through 239 only; null and empty topics are rejected.
            if (topic == null || topic.Length <= 0 || topic.Length >= 240)
            {
                return false;
            }
            Regex regex = new Regex(@"^[ \n\t.0-9A-Za-z@%&*():;'"",.!? _ -]+$");
            return regex.IsMatch(topic);
        }
    }
}

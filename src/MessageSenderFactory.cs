/*
 * Maps the chosen MessageType to its IMessageSender; any value not listed falls back to the text
 * message sender, so callers always get a sender.
 */
namespace MarutiSandeshaVaahaka
{
    public class MessageSenderFactory
    {
        public IMessageSender GetMessageSender(MessageType type)
        {
            switch (type)
            {
                case MessageType.WhatsAppTextMsg:
                    return new WhatsappTextMessageSender();
                case MessageType.WhatsAppImageMsg:
                    return new WhatsappImageSender();
                case MessageType.SMS:
                    return new SMSSender();
                default:
                    return new WhatsappTextMessageSender();
            }
        }
    }

}

/*
 * Lists the kinds of message a sender can send, plus NONE.
 */
namespace MarutiSandeshaVaahaka
{
   public enum MessageType
    {
        NONE,
        WhatsAppTextMsg,
        WhatsAppImageMsg,
        SMS
    }
}

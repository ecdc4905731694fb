/*
 * Pairs a text message with a span of time; the constructor sets both fields together.
 */
namespace Saucers
{
    public struct DisplayMessage
    {
        public string Message;
        public System.TimeSpan DisplayTime;

        public DisplayMessage(string message, System.TimeSpan displayTime)
        {
            Message = message;
            DisplayTime = displayTime;
        }
    }
}

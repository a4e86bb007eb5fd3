/*
 * Holds a target number, a message type and payload bytes together, set through its constructor.
 */
namespace DustToolTest
{
    internal class QueueMessage
    {
        public int Target { get; set; }
        public int MessageType { get; set; }
        public byte[] Data { get; set; }

        public QueueMessage(int target, int type, byte[] data)
        {
            Target = target;
            MessageType = type;
            Data = data;
        }
    }
}

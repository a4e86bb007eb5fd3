using System;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace DustToolTest.Tests
{
    public class MessageTests
    {
        // The receiving side's check (Connection.ReadMessage): the CRC over the frame from the length
        // byte through the two CRC bytes is 0 exactly when the frame is intact.
        private static uint ReceiverCrc(byte[] frame)
        {
            var connection = FormatterServices.GetUninitializedObject(typeof(Connection));
            var crc = typeof(Connection).GetMethod("calculateCRC", BindingFlags.Instance | BindingFlags.NonPublic);
            int length = frame[2] + 1;
            byte[] buffer = new byte[256];
            Array.Copy(frame, 2, buffer, 0, length);
            return (uint)crc.Invoke(connection, new object[] { buffer, length });
        }

        [Fact]
        public void ReplyFrameCarriesTheCrcTheReceiverChecks()
        {
            byte[] poll = { 0xD3, 0x91, 12, 0x00, 0x00, 0x10, 0x10, 0x00, 0x00, 0x00, 0x07, 0x3D, 0x00, 0x00, 0x00 };
            var request = new Message(poll);
            byte[] frame = new Message(0x15, new byte[] { 0x03 }, request).MessageData;

            Assert.Equal(0x10, frame[3]);
            Assert.Equal(0x15, frame[11]);
            Assert.Equal(0u, ReceiverCrc(frame));

            frame[13] ^= 0x01;
            Assert.NotEqual(0u, ReceiverCrc(frame));
        }
    }
}

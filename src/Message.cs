/*
 * Reads and builds framed serial messages made of a two-byte sync word, a length byte, ten header
 * bytes, the payload and a two-byte CRC. One constructor splits a received byte array into fields
 * at fixed offsets. The other builds a reply by swapping the request's address pairs, then calls
 * ToByteArray, which writes the frame and fills CRC from calculateCRC. MessageData holds the raw
 * frame that was parsed or last built.
 */
namespace DustToolTest
{
    using System;

    internal class Message
    {
        /// <summary>
        /// Counts the bytes after the length byte, CRC included, so a whole frame is FrameLength +
        /// 3 bytes; a 5-byte payload gives 17 and a 20-byte frame.
        /// </summary>
        public int FrameLength { get; set; }        // 12 extra
        public int ReceiverAddress { get; set; }
        public int TargetAddress { get; set; }
        public int SenderAddress { get; set; }
        public int OriginAddress { get; set; }
        public int NetworkId { get; set; }
        public int FrameId { get; set; }
        public int Type { get; set; }
        public int Length { get; set; }
        public byte[] Data { get; set; }
        public byte[] CRC { get; set; }

        public byte[] MessageData { get; private set; }

        private byte[] SyncWord = new byte[2] { 0xd3, 0x91 };

        // extracts the message from a data stream
        public Message(byte[] data)
        {
            // A frame that is too short or badly formed is logged and the exception passed on, so
            // the caller never gets a partly filled Message.
            try
            {
                MessageData = data;

                FrameLength = data[2];
                ReceiverAddress = data[3];        // wifidust: 17 STATION  {0x11}
                TargetAddress = data[4];          // wifidust: 37 STATION  {0x25}
                SenderAddress = data[5];        //           209 Computer {0xd1}
                OriginAddress = data[6];        //           1 BEDUST     {0x01}
                NetworkId = data[7];        //           5            {0x05}
                // Three bytes, high byte first: 0x01 0x02 0x03 gives 0x010203 = 66051.
                FrameId = (data[8] << 16) + (data[9] << 8) + data[10];
                Type = data[11];        //           70           {0x46}
                Length = data[12];      //           88           {0x58}
                // The payload size comes from byte 12, not from the array length, and the payload
                // starts at offset 13; an array shorter than 13 + Length throws here.
                Data = new byte[Length];
                for (int i = 0; i < Length; i++)
                {
                    Data[i] = data[i + 13];
                }
                // The CRC is taken from the last two bytes of the array, whatever Length says.
                CRC = new byte[2];
                CRC[0] = data[data.Length - 2];
                CRC[1] = data[data.Length - 1];
            }
            catch (Exception e)
            {
                Console.WriteLine("Message Exception: " + e.Message);
                throw;
            }
        }

        // generates an answer to a message
        public Message(int messageType, byte[] data, Message oldMessage)
        {
            // A null payload gives Length 0 and FrameLength 12, the smallest value ToByteArray
            // accepts.
            FrameLength = (data == null ? 0 : data.Length) + 12;
            // Each address pair is swapped: the old sender becomes the receiver, the old origin
            // becomes the target, and the reverse; NetworkId and FrameId are echoed unchanged.
            ReceiverAddress = oldMessage.SenderAddress;
            TargetAddress = oldMessage.OriginAddress;
            SenderAddress = oldMessage.ReceiverAddress;
            OriginAddress = oldMessage.TargetAddress;
            NetworkId = oldMessage.NetworkId;
            FrameId = oldMessage.FrameId;
            Type = messageType;
            Length = (data == null ? 0 : data.Length);
            Data = data;
            // Must exist before ToByteArray, which writes the computed checksum into it.
            CRC = new byte[2];
            MessageData = ToByteArray();
        }

        // conversts a message into an array of byts (to send by serial port)
        public byte[] ToByteArray()
        {
            // Below 12 the header does not fit, so null is returned and MessageData is left as it
            // was.
            if (FrameLength < 12)
            {
                return null;    // min frame length is 12
            }
            int totalLen = FrameLength + 3;
            byte[] array = new byte[totalLen];

            array[0] = SyncWord[0];
            array[1] = SyncWord[1];
            array[2] = (byte)FrameLength;
            array[3] = (byte)ReceiverAddress;
            array[4] = (byte)TargetAddress;
            array[5] = (byte)SenderAddress;
            array[6] = (byte)OriginAddress;
            array[7] = (byte)NetworkId;
            // Only the low 24 bits of FrameId are written, high byte first, the inverse of the
            // parse above.
            array[8] = (byte)(FrameId >> 16);
            array[9] = (byte)(FrameId >> 8);
            array[10] = (byte)(FrameId & 0xFF);
            array[11] = (byte)Type;
            array[12] = (byte)Length;
            // Data must hold at least Length bytes; with Length 0 it is not read, so a null
            // payload works.
            for (int i = 0; i < Length; i++)
            {
                array[13 + i] = Data[i];
            }

            // The CRC covers the length byte, header and payload (index 2 up to FrameLength),
            // skipping the sync word; FrameLength 12 gives 11 bytes.
            byte[] crcData = new byte[256];
            int crcLength = FrameLength - 1;
            Array.Copy(array, 2, crcData, 0, crcLength);
            uint crc16 = calculateCRC(crcData, crcLength);

            // Stored low byte first in the frame's last two positions.
            CRC[0] = (byte)(crc16 & 0xFF);
            CRC[1] = (byte)(crc16 >> 8);
            array[totalLen - 2] = CRC[0];
            array[totalLen - 1] = CRC[1];

            MessageData = array;
            return array;
        }

        // internal modbus crc routing 
        private uint calculateCRC(byte[] crcData, int crcLength)
        {
            // Perform the algorithm on each byte in the array
            uint crc = System.UInt16.MaxValue;
            // Reflected CRC-16 with start value 0xFFFF and polynomial 0xA001 (the Modbus form):
            // each byte is XORed into the low bits, then eight right shifts each XOR the
            // polynomial when a 1 bit falls out.
            for (int i = 0; i < crcLength; i++)
            {
                crc = crc ^ crcData[i];

                for (int j = 0; j < 8; j++)
                {
                    uint b = crc & 1;
                    crc = crc >> 1;
                    if (b == 1)
                    {
                        crc = crc ^ 0xA001;
                    }
                }

            }
            return crc;
        }
    }
}

/*
 * Holds the settings of one communication channel: its type, its serial settings and eight flags
 * packed into one integer. Assigning ChannelBinaryValue unpacks bits 0 to 7 into the flag
 * properties, from Enabled at bit 0 to ProtocolRaw at bit 7. ToString joins all of these with
 * dashes.
 */
using System;


namespace DustToolTest
{
    public class ComChannel
    {
        private int binary;

        public int ChannelBinaryValue
        {
            get
            {
                return binary;
            }
            set
            {
                Console.WriteLine(Type.ToString() + ": " + value.ToString() + " " + binary.ToString());
                // Logging happens before this check, so every assignment is printed. An unchanged
                // value leaves the flags as they were, including the nulls left by the
                // constructor.
                if (value == binary)
                {
                    return;
                }

                binary = value;
                // Each flag becomes a boxed bool; for example 5 (binary 101) sets Enabled and
                // Modbus to true and the other six to false.
                Enabled = (value & 1) > 0;
                Text = (value & 2) > 0;
                Modbus = (value & 4) > 0;
                SNT = (value & 8) > 0;
                Master = (value & 16) > 0;
                Slave = (value & 32) > 0;
                PCConnected = (value & 64) > 0;
                ProtocolRaw = (value & 128) > 0;
                Console.WriteLine("Channel set up");
            }
        }

        public Channel Type { get; set; }

        public object Enabled { get; set; }

        public object Text { get; set; }

        public object Modbus { get; set; }

        public object SNT { get; set; }

        public object Master { get; set; }

        public object Slave { get; set; }

        public object PCConnected { get; set; }

        public object ProtocolRaw { get; set; }

        public Baud BaudRate { get; set; }

        public Parity Parity { get; set; }

        public StopBits StopBits { get; set; }

        public ComChannel(Channel channel)
        {
            // This 0 matches the field's initial value, so it unpacks nothing. Enabled is never
            // assigned, so all eight flags stay null until a nonzero value is assigned.
            ChannelBinaryValue = 0;
            Type = channel;
            Text = null;
            Modbus = null;
            SNT = null;
            Master = null;
            Slave = null;
            PCConnected = null;
            ProtocolRaw = null;
            BaudRate = Baud.b38400;
            Parity = Parity.none;
            StopBits = StopBits.one;
        }

        public override string ToString()
        {
            return Type.ToString() + "-" + Enabled?.ToString() + "-" + Text?.ToString() + "-" + Modbus?.ToString() + "-" + SNT?.ToString() + "-" + Master?.ToString() + "-" + Slave?.ToString() + "-" + PCConnected?.ToString() + "-" + ProtocolRaw?.ToString() + "-" + BaudRate.ToString() + "-" + Parity.ToString() + "-" + StopBits.ToString() + "-" + ChannelBinaryValue.ToString();
        }
    }
}

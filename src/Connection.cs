/*
 * Runs one serial port that speaks a framed, CRC-checked request and reply protocol with a network
 * of devices, and the devices pace the exchange by sending polls. Received bytes are buffered, cut
 * into frames at a two-byte sync word plus a length byte, checked, and dispatched by message type
 * to handlers that update Device objects in Network and raise events. Polls are answered in
 * HandleMessage61_Poll, which walks a state machine: read the first device's properties, read its
 * routing table, read each device's properties, then in Ready send queued messages. Commands wait
 * in commandList, CommandToQueue expands them into outboundMessageList, and one message leaves per
 * poll; _lastMessageSent links each request to its reply and drives resends.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Timers;
using System.Linq;
using DustToolTest.Properties;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;
using System.Media;
using System.Numerics;

namespace DustToolTest
{
    /// <summary>
    /// Holds the serial port, the Network model and both outbound queues for one port. Message
    /// handlers run on the serial port's receive thread and the watchdog on a timer thread; the
    /// only locks taken are on the receive buffer and on a device's measurement table.
    /// </summary>
    class Connection
    {
        //Tilstandsmaskine
        //                                   <---->
        //  Søg Network -|----------> RouteSøgning
        //                    Alt Gjort |
        //                              v
        //                          DeviceSearch
        //                            Færdig
        //                              |
        //                              v
        //  Lyt efter modtagne pakker  <----------|------|
        //                                               |
        //  Vær klar til at sende pakker  <----->        |
        //                                       Alt gjort
        //                                               |
        //  Forkert pakke modtaget  <-----> ---------|---|
        //


        #region Event handling and callback variables

        public delegate void OnStateChanged(string port, State oldState, State newState);
        /// <summary>
        /// Callback signatures for the events below. The string ids they carry are device IDs as
        /// decimal BigInteger text, the same strings used as keys in Network.DeviceDictionary and
        /// produced by dev.ID.ToString().
        /// </summary>
        public delegate void OnMessageToConsole(string port, string message);
        public delegate void OnNoDataReceived(string port);
        public delegate void OnDataReceived(string port, string data);
        /// <summary>
        /// Raised when a device's property search ends. The parent argument is "root" for the first
        /// device, or for a lone device, and the device's ParentDevice id for devices found in the
        /// routing table.
        /// </summary>
        public delegate void OnZenvetroDeviceRecognized(string port, Channel channel, string parent, string id, string name, string serial, Device dev);
        public delegate void OnZenvetroDeviceNameUpdate(string port, string id, string name);
        public delegate void OnRouteUpdated(string id, string parentId);
        public delegate void OnDeviceUpdated(string id, string parameter);
        /// <summary>
        /// tc is the raw measuring value; calib is the calibrated value already divided by 100, or
        /// NaN when the device sent a negative calibrated value (see
        /// HandleMessage62_MeasuringData).
        /// </summary>
        public delegate void OnMeasurement(string id, DateTime time, int tc, double calib);
        public delegate void OnDeviceStateUpdate(string id);
        /// <summary>
        /// connected is true when an intact frame arrives from a device marked disconnected. It is
        /// false after more than 15 s of silence noticed on a platform telegram, or after a failed
        /// general response for that device.
        /// </summary>
        public delegate void OnDeviceConnectionChanged(string id, bool connected);
        public delegate void OnMessageFromDevice(string port, string device, string message);
        public delegate void OnComChannelUpdate(string port, string id, Channel channel);

        /// <summary>
        /// Events are raised on the thread that runs the handler: the serial port's receive thread
        /// for message handlers, and a timer thread for NoDataReceived. Subscribers that touch UI
        /// controls have to marshal to the UI thread themselves.
        /// </summary>
        public event OnStateChanged StateChanged;
        public event OnMessageToConsole MessageToConsole;
        public event OnNoDataReceived NoDataReceived;
        public event OnDataReceived DataReceived;
        public event OnZenvetroDeviceRecognized ZenvetroDeviceRecognized;
        public event OnZenvetroDeviceNameUpdate ZenvetroDeviceNameUpdate;
        public event OnRouteUpdated RouteUpdated;
        public event OnDeviceUpdated DeviceUpdated;
        public event OnMeasurement Measurement;
        public event OnDeviceStateUpdate DeviceStateUpdate;
        public event OnDeviceConnectionChanged DeviceConnectionChanged;
        public event OnMessageFromDevice MessageFromDevice;
        public event OnComChannelUpdate ComChannelUpdate;

        #endregion

        /// <summary>
        /// NewNetwork swaps in a whole new Network object. A reference taken before a message is
        /// handled can therefore point at the discarded model afterwards, so code should read this
        /// property again instead of keeping the old object.
        /// </summary>
        public Network Network { get; private set; }
        private System.IO.Ports.Parity _parity = System.IO.Ports.Parity.None;
        /// <summary>
        /// Bytes read from the port but not yet cut into frames. HandleData locks it, drops
        /// unsynced bytes from the front and removes each complete frame before dispatching it.
        /// </summary>
        private List<byte> _dataBuffer;
        /// <summary>
        /// Set to true once a device completes the accept-new-device exchange (message 03); nothing
        /// in this class sets it back.
        /// </summary>
        private bool _zenvetroDevice;
        /// <summary>
        /// Receive watchdog. It runs 15 s after construction, and after every DataReceived it is
        /// replaced by a 2 s timer; when it elapses the port is closed and NoDataReceived is
        /// raised.
        /// </summary>
        private Timer _dataTimer;
        /// <summary>
        /// Value every frame starts with, compared big-endian: the first byte on the wire must be
        /// 0xD3 and the second 0x91.
        /// </summary>
        public ushort _frameSync = 0xD391;
        SerialPort port;

        /// <summary>
        /// Messages waiting for a Ready poll. HandleQueue builds and removes only the head, so one
        /// queued message goes out per poll.
        /// </summary>
        private List<QueueMessage> outboundMessageList;
        /// <summary>
        /// Commands from SendCommand. The Ready poll expands the head into outboundMessageList only
        /// when that list is empty, so all messages of one command leave before the next command is
        /// expanded.
        /// </summary>
        private List<Command> commandList;
        /// <summary>
        /// While this is non-null, the poll handler resends it instead of starting a new request,
        /// until RetryCount is used up.
        /// </summary>
        private Message _lastMessageSent;  // Set by SendMessage... set to null by other messages
        /// <summary>
        /// In Ready, a general response (type 0xFF) is charged to this device, and
        /// HandleMessage62_MeasuringData queues auto setup time reads only for it.
        /// </summary>
        private Device _selectedDevice;  // Set by SelectDevice()
        /// <summary>
        /// Checked first on every Ready poll: while set, the poll sends command 0x0B (this flag) or
        /// 0x15 (the next one) to the first device, the same two codes SaveToFlash queues.
        /// </summary>
        private bool _SaveDevParamToFlashRequired;
        private bool _SaveMeasParamToFlashRequired;
        /// <summary>
        /// Counts resends of _lastMessageSent. It goes back to 0 when a poll finds no request
        /// pending, or when resending is given up after Settings.Default.RetryCount tries.
        /// </summary>
        private int _parameterRetryCounter = 0;
        /// <summary>
        /// When true, the next poll is answered with the plain 0xFF reply and the flag is cleared.
        /// This gives the device one poll cycle before a resend or before the next queued message.
        /// </summary>
        private bool _waitOnePoll = false;

        /// <summary>
        /// Opens the port right away, so construction throws if the port does not exist or is in
        /// use. State moves from Null to None here, but no handler can be attached yet, so that
        /// StateChanged call reaches no one.
        /// </summary>
        public Connection(string portName)
        {

            this.State = State.None;

            this.Network = new Network(portName);
            this.outboundMessageList = new List<QueueMessage>();
            this.commandList = new List<Command>();
            // The 15 s here only covers the wait for the first bytes; Port_DataReceived later
            // replaces this timer with a 2 s one.
            this._dataTimer = new Timer();
            this._dataTimer.Interval = 15000;
            this._dataTimer.Elapsed += _dataTimer_Elapsed;
            this._dataBuffer = new List<byte>();

            this.PortName = portName;
            // 38400 baud, 8 data bits, no parity and one stop bit, with DTR and RTS both raised.
            this.port = new SerialPort(portName, _baudRate, _parity, _dataBits, _stopBits);
            this.port.DtrEnable = _dtrEnabled;
            this.port.RtsEnable = true;
            // SerialPort raises DataReceived on a thread-pool thread, so framing and every message
            // handler below run off the UI thread.
            this.port.DataReceived += Port_DataReceived;
            // The watchdog starts before the port opens: the first DataReceived replaces it.
            this._dataTimer.Start();
            this.port.Open();
        }

        /// <summary>
        /// Returns whatever NetworkDeviceList builds from the current Network object, which
        /// NewNetwork may have replaced since the last call.
        /// </summary>
        public List<Device> GetDeviceList()
        {
            return this.Network.NetworkDeviceList();
        }

        /// <summary>
        /// Maps the ID through DeviceDictionary to an address, then through DeviceArray to the
        /// device. An unknown ID falls back to FirstDevice instead of returning null. The result is
        /// also the device that Ready-state general responses and auto setup polling refer to.
        /// </summary>
        public Device SelectDevice(string id)
        {
            if (Network.DeviceDictionary.ContainsKey(id))
            {
                _selectedDevice = Network.DeviceArray[Network.DeviceDictionary[id]];
            }
            else
            {
                _selectedDevice = Network.FirstDevice;
            }
            return _selectedDevice;
        }

        /// <summary>
        /// Runs on a timer thread when no bytes arrived within the interval. It unhooks and
        /// disposes this timer, closes and disposes the port through Disconnect, and reports the
        /// port name. The port object is not recreated anywhere, so a new Connection is needed to
        /// talk to the port again.
        /// </summary>
        private void _dataTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _dataTimer.Stop();
            _dataTimer.Elapsed -= _dataTimer_Elapsed;
            _dataTimer.Dispose();
            Disconnect();
            NoDataReceived?.Invoke(_portName);
        }

        #region serial port callbacks

        /// <summary>
        /// Each burst of bytes replaces the watchdog: the old timer is unhooked and disposed before
        /// reading, and a fresh 2 s timer starts after parsing. The port is therefore dropped only
        /// after 2 s with no data at all. Read errors are swallowed, and the watchdog still
        /// restarts.
        /// </summary>
        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            _dataTimer.Elapsed -= _dataTimer_Elapsed;
            _dataTimer.Stop();
            _dataTimer.Dispose();
            try
            {
                // Reads only what is buffered at this moment. A frame split across two bursts is
                // finished on a later call, because HandleData keeps incomplete frames in the
                // buffer.
                int count = this.port.BytesToRead;
                if (count > 0)
                {
                    byte[] data = new byte[count];
                    this.port.Read(data, 0, count);
                    this._dataBuffer.AddRange(data);
                    this.HandleData();
                }
            }
            catch (Exception ex)
            {
                ; //eat exceptions from serial port...
            }
            this._dataTimer = new Timer();
            this._dataTimer.Elapsed += _dataTimer_Elapsed;
            this._dataTimer.Interval = 2000;
            this._dataTimer.Start();
        }


        #endregion serial port callbacks

        /// <summary>
        /// The receive handler is unhooked first, so no parse starts on a closing port. The port is
        /// disposed, and the Connection cannot be reopened afterwards.
        /// </summary>
        public void Disconnect()
        {
            this.port.DataReceived -= Port_DataReceived;
            this._dataTimer.Stop();
            this.port.Close();
            this.port.Dispose();            
        }

        private string _portName = "";  // e.g. COM3
        public string PortName
        {
            get => _portName;
            set
            {
                if (value != _portName)
                {
                    _portName = value;
                }
            }
        }

        /// <summary>
        /// Serial settings read once by the constructor; changing these fields later does not
        /// affect the port that is already open.
        /// </summary>
        private int _baudRate = 38400;

        private int _dataBits = 8;

        private System.IO.Ports.StopBits _stopBits = System.IO.Ports.StopBits.One;

        private bool _dtrEnabled = true;

        private State _state = State.Null;
        /// <summary>
        /// The setter raises StateChanged only when the value actually changes, so the repeated
        /// State assignments in the poll handler stay silent. Some handlers read _state directly;
        /// reading never raises the event.
        /// </summary>
        public State State
        {
            get => _state;
            set
            {
                if (value != _state)
                {
                    State oldState = _state;
                    _state = value;
                    this.StateChanged?.Invoke(_portName, oldState, this._state);
                }
            }
        }

        #region Read data from serial port and call message handlers

        /// <summary>
        /// Cuts the receive buffer into frames. A frame is the two sync bytes, a length byte n,
        /// then n more bytes, 3 + n in all. Example: D3 91 05 followed by five bytes gives an
        /// 8-byte frame. Bytes in front of a sync are dropped one at a time, and a frame whose tail
        /// has not arrived ends the loop until more data comes.
        /// </summary>
        public void HandleData()
        {
            try
            {
                lock (_dataBuffer)
                {
                    // At least four bytes are needed before a frame is tried: two sync bytes, the
                    // length byte and one byte of content.
                    while (_dataBuffer.Count > 3)
                    {
                        // Try to sync
                        if (((_dataBuffer[0] << 8) + _dataBuffer[1]) != _frameSync)
                        {
                            // Drop one byte and test again, so noise in front of a frame costs one
                            // loop pass per byte.
                            _dataBuffer.RemoveAt(0);
                        }
                        else
                        {
                            int msgLen = _dataBuffer[2];
                            // The frame is incomplete. Its bytes stay in the buffer and the loop
                            // ends; the next DataReceived appends the rest and calls this method
                            // again.
                            if (_dataBuffer.Count < msgLen + 3)
                            {
                                break;
                            }

                            byte[] data = new byte[msgLen + 3];
                            _dataBuffer.CopyTo(0, data, 0, msgLen + 3);

                            // The frame is removed before it is dispatched, so it is never parsed
                            // twice, whatever the handler does.
                            _dataBuffer.RemoveRange(0, msgLen + 3);

                            // Handlers run on the receive thread while the buffer lock is held, so
                            // a slow handler also delays framing of the bytes that follow.
                            ReadMessage(data);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A framing error is swallowed; whatever is left in the buffer is tried again on
                // the next DataReceived.
                ;
            }
        }

        /// <summary>
        /// Turns a frame into a Message, checks its CRC, refreshes the sender's connection state
        /// and dispatches by type. Reply types are the request type plus one: ParamRead 0x15 is
        /// answered by 0x16, PropRead 0x18 by 0x19, InfoStatisticsRequest 0x1A by 0x1B, Tracer 0x5E
        /// by 0x5F, and an echo 0x5C by 0x5D. A frame that fails the CRC is dropped without any
        /// notice.
        /// </summary>
        public void ReadMessage(byte[] data)
        {
            try
            {
                Message msg = new Message(data);
                // Calculate the CRC
                byte[] crc = new byte[256];
                // The check covers FrameLength + 1 bytes taken from offset 2, that is, everything
                // after the two sync bytes, copied into a 256-byte scratch array.
                int length = msg.FrameLength + 1;
                Array.Copy(data, 2, crc, 0, length);
                // Running this CRC over data that ends with its own CRC (low byte first) leaves
                // the register at zero, so a zero result means the frame arrived intact.
                if (this.calculateCRC(crc, length) == 0)
                {
                    // Any intact frame from an address that has a device counts as a sign of life:
                    // a device marked disconnected is reconnected and reported before the type
                    // handler runs.
                    Device dev = Network.DeviceArray[msg.OriginAddress];
                    if (dev != null)
                    {
                        if (dev.Connected == false)
                        {
                            dev.Connected = true;
                            DeviceConnectionChanged?.Invoke(dev.ID.ToString(), true);
                        }
                        // LastMessage feeds the 15 s silence check in
                        // HandleMessage31_PlatformStatus; general response code 3 sets it back to
                        // DateTime.MinValue.
                        dev.LastMessage = DateTime.Now;
                    }

                    switch (msg.Type)
                    {
                        case 0x01:  // Response to Poll Initial
                            HandleMessage01_DeviceSearch(msg);
                            break;
                        case 0x03:  // Response to AcceptNewDevice
                            HandleMessage03_AcceptNewDevice(msg);
                            break;
                        case 0x04:  // Network connection established message
                            HandleMessage04_SearchComplete(msg);
                            break;
                        case 0x06:  // Response to Request RoutingTableRow
                            HandleMessage06_RoutingTableRow(msg);
                            break;
                        case 0x16:  // Response to ParamRead
                            HandleMessage22_ParamValue(msg);
                            break;
                        case 0x19:  // Response to PropRead
                            HandleMessage25_PropertiesValue(msg);
                            break;
                        case 0x1B:  // Response to Request I\O Status
                            HandleMessage27_InfoResponse(msg);
                            break;
                        case 0x1F:  // TB_PLATFORM telegram
                            HandleMessage31_PlatformStatus(msg);
                            break;
                        case 0x21:
                            HandleMessage33_Statistics2(msg);
                            break;
                        case 0x23:  // DeviceStatus telegram. Broadcasted to get device status
                            HandleMessage35_DeviceStatus(msg);
                            break;
                        case 0x3D:  // Poll request with header + extended header + CRC + Poll
                            HandleMessage61_Poll(msg);
                            break;
                        case 0x3E:  // TB_LASER Telegram 62
                            HandleMessage62_MeasuringData(msg);
                            break;
                        case 0x5D:  // EchoReply msg 93
                            HandleMessage93_EchoReply(msg);
                            break;
                        case 0x5F:  // TracerReply msg95
                            HandleMessage95_TracerReply(msg);
                            break;
                        case 0xFF:  // Response to all messages
                            HandleMessage255_GeneralResponse(msg);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by a handler ends processing of this frame only; HandleData
                // goes on with the next frame in the buffer.
                ;
            }
        }

        /// <summary>
        /// Reads four big-endian 32-bit traffic counters: USART0, USART1, USART2 and USB. A first
        /// reply, answering head property "Statistics2a", stores them. A second one
        /// ("Statistics2b") compares how far each counter grew since then. USB is chosen when its
        /// growth is larger than the three USART growths added together, otherwise USART1. Example:
        /// stored USB 100 and USARTs 0, then USB 160 and the USARTs 10 in total gives 60 &gt; 10,
        /// so USB.
        /// </summary>
        private void HandleMessage33_Statistics2(Message msg)
        {
            Device dev = Network.DeviceArray[msg.OriginAddress];
            // Big-endian assembly: the bytes 00 00 01 F4 give 500, and each counter takes four
            // bytes in turn from Data[0], Data[4], Data[8] and Data[12].
            int Usart0Counter = (msg.Data[0] << 24) + (msg.Data[1] << 16) + (msg.Data[2] << 8) + msg.Data[3];
            int Usart1Counter = (msg.Data[4] << 24) + (msg.Data[5] << 16) + (msg.Data[6] << 8) + msg.Data[7];
            int Usart2Counter = (msg.Data[8] << 24) + (msg.Data[9] << 16) + (msg.Data[10] << 8) + msg.Data[11];
            int USBCounter = (msg.Data[12] << 24) + (msg.Data[13] << 16) + (msg.Data[14] << 8) + msg.Data[15];

            // Usart0Counter,Usart1Counter,Usart2Counter,USBCounter
            if (dev.PropertiesToSearch.Count > 0)
            {
                // Only acts when this property heads the list, so a statistics reply that arrives
                // at another time changes nothing in the search.
                if (dev.PropertiesToSearch[0] == "Statistics2a")
                {
                    dev.PropertiesToSearch.Remove("Statistics2a");
                    dev.Usart0Counter = Usart0Counter;
                    dev.Usart1Counter = Usart1Counter;
                    dev.Usart2Counter = Usart2Counter;
                    dev.USBCounter = USBCounter;
                }
            }

            // Statistics2_2: Determine what channel the device is using
            if (dev.PropertiesToSearch.Count > 0)
            {
                if (dev.PropertiesToSearch[0] == "Statistics2b")
                {
                    dev.PropertiesToSearch.Remove("Statistics2b");

                    // Check counter offset vs last time saved to determine what channel dev uses
                    if ((USBCounter - dev.USBCounter) > ((Usart0Counter - dev.Usart0Counter) + (Usart1Counter - dev.Usart1Counter) + (Usart2Counter - dev.Usart2Counter)))
                    {
                        dev.ComChannel = Channel.USB;
                    }
                    else
                    {
                        dev.ComChannel = Channel.USART1;
                    }
                    // Raised only after the second reading, once the channel has been decided from
                    // the counter difference.
                    ComChannelUpdate?.Invoke(this.PortName, dev.ID.ToString(), dev.ComChannel);
                }
            }
        }

        /// <summary>
        /// Handles the device search message. The sender becomes the provisional FirstDevice with
        /// ID -1; its real ID comes later from the "AtmelSN" read. It is answered with message
        /// 0x02. A sender address other than 1 marks the network as SingleDevice, which gives
        /// measurement-device defaults; otherwise the device gets router defaults.
        /// </summary>
        private void HandleMessage01_DeviceSearch(Message msg)
        {
            Console.WriteLine("Received message 1 from " + msg.OriginAddress.ToString() + "\n" + BitConverter.ToString(msg.MessageData));
            // SendMessage records the 0x02 reply, so polls resend it until message 03 clears
            // _lastMessageSent. After that, Initializing has no case in the poll handler, and
            // polls get the plain 0xFF reply.
            this.State = State.Initializing;
            int isMaster = msg.Data[0];
            int dHops = msg.Data[1];
            int dNodes = msg.Data[2];
            int linkQ = msg.Data[3];
            // Byte 4 is the device's RF transmit power setting, stored on the new device.
            RFPowerControlValue dRFPower = (RFPowerControlValue)msg.Data[4];

            Device dev = new Device();
            dev.Root = this._portName;
            dev.Address = msg.OriginAddress;
            dev.RFTXPower = dRFPower;
            dev.Route = dev.Address.ToString();
            dev.ID = -1;
            // Only a sender address of exactly 1 leaves SingleDevice false; any other value sets
            // it.
            Network.SingleDevice = msg.SenderAddress == 1? false : true;
            Network.FirstDevice = dev;

            if (Network.SingleDevice)
                dev.MeasurementDevice();
            else
                dev.Router();

            // Create 29byte reply
            byte[] data = new byte[29];
            // Reply layout: bytes 0 to 12 are zero (the loop plus the three explicit writes),
            // bytes 13 to 27 are the first 15 bytes of a new GUID, and byte 28 is 3. A new byte
            // array already holds zeros, so the explicit writes only spell the layout out.
            for (int i = 0; i < 10; i++)
                data[i] = 0x00;

            // PC address
            data[10] = 0x00; data[11] = 0x00; data[12] = 0x00;

            // Create guid (PC stuff)
            Guid g = Guid.NewGuid();
            // A new GUID is made for every search reply, so each reply carries different bytes;
            // only 15 of the GUID's 16 bytes are sent.
            byte[] guid = g.ToByteArray();

            for (int i = 0; i < 15; i++)
                data[13 + i] = guid[i];
            data[28] = 0x03;

            // The incoming message is passed to the constructor, as every reply in this class
            // does. SendMessage then records this reply as the pending request.
            Message replyMsg = new Message(0x02, data, msg);
            this.SendMessage(replyMsg);
        }

        /// <summary>
        /// Store serial number and id of new found device. Read into message array.
        /// </summary>
        private void HandleMessage03_AcceptNewDevice(Message msg)
        {
            // Layout: byte 0 is the device type, bytes 1-2 a big-endian application id, bytes 3-17
            // a 15-byte serial, byte 18 a PC address and byte 19 the channel.
            int dType = msg.Data[0];
            int dAppId = (msg.Data[1] << 8) + msg.Data[2];
            // The name is the DevType enum name without its first three characters, followed by
            // the app id. Example: TB_MONITOR with app id 12 gives "MONITOR (12)". A type value
            // with no enum name prints as its digits, and Substring(3) throws when that text is
            // shorter than four characters.
            string dName = ((DevType)dType).ToString().Substring(3) + " (" + dAppId.ToString() + ")";
            byte[] dAtmelSerialNumber = new byte[15];

            Array.Copy(msg.Data, 3, dAtmelSerialNumber, 0, 15);
            int dPCaddress = msg.Data[18];
            Channel devChannel = (Channel)msg.Data[19];

            // Removing "Route" means no Tracer request is sent for a lone device.
            if (Network.SingleDevice)
                Network.FirstDevice.PropertiesToSearch.Remove("Route");

            // "AtmelSN" is put first so the real ID replaces the placeholder -1 before any other
            // property is read and before the device is reported.
            Network.FirstDevice.PropertiesToSearch.Insert(0, "AtmelSN");

            Network.FirstDevice.Name = dName;

            this.Network.AddDevice(Network.FirstDevice);

            Console.WriteLine(this.PortName + ": New device\n\tDevType: " + dType.ToString() + "\n\tAppId: " + dAppId.ToString() + "\n\tPCAddress: " + dPCaddress.ToString() + "\n\tdevChannel: " + devChannel.ToString());

            if (_zenvetroDevice == false)
            {
                _zenvetroDevice = true;
            }

            // Any pending request and any queued messages are dropped, so the next poll starts the
            // property search instead of resending old traffic.
            _lastMessageSent = null;
            outboundMessageList.Clear();

            Network.DeviceToSearch = Network.FirstDevice;

            // A lone device has its property list read directly in DeviceSearch. A network goes
            // through Search, which reads the first device's list and then the routing table.
            if (this.Network.SingleDevice)
                this.State = State.DeviceSearch;
            else
            {
                this.State = State.Search;
            }
        }
        /// <summary>
        /// Search complete event handler.
        /// </summary>
        private void HandleMessage04_SearchComplete(Message msg)
        {
            Console.WriteLine("Message 4 received");
            NewNetwork();
        }

        /// <summary>
        /// Starts a new Network that keeps only the first device, adds a request for the count of
        /// rows in use to that device's property list, and returns to Search so the poll handler
        /// reads the routing table again. Runs on message 04 and when HandleQueue sends a queued
        /// 0x09 message (from ClearRoutingTable). Devices held by the old Network are left out of
        /// the new model.
        /// </summary>
        private void NewNetwork()
        {
            Device oldFirst = Network.FirstDevice;
            Network = new Network(_portName);
            Network.AddDevice(oldFirst);
            Network.FirstDevice = oldFirst;
            Network.FirstDevice.PropertiesToSearch.Add("ConnectedDeviceCount");
            Network.DeviceToSearch = oldFirst;
            State = State.Search;
        }

        /// <summary>
        /// Handle reply with information about devices in the device's routing table
        /// </summary>
        private void HandleMessage06_RoutingTableRow(Message msg)
        {
            // Answer to RoutingTableRowRead, so the pending request is cleared and the next poll
            // can ask for another row.
            _lastMessageSent = null;
            Console.WriteLine(_portName + ": Message " + msg.Type + " received+\n" + BitConverter.ToString(msg.Data));
            // Data[0] is the row's device number, which becomes the new device's address. Data[1]
            // equal to zero means an empty row: no device is added, but the row counter still
            // advances.
            int dDevNum = msg.Data[0];
            if (msg.Data[1] > 0)
            {
                Channel devChannel = (Channel)msg.Data[2];
                int dPcAddress = msg.Data[3];

                byte[] dAtmelSerialNumber = new byte[15];
                Array.Copy(msg.Data, 4, dAtmelSerialNumber, 0, 15);

                // The 15 serial bytes are read as a little-endian two's-complement BigInteger, the
                // same conversion the "AtmelSN" info read uses, so both paths produce the same ID
                // for one device.
                BigInteger dId = new BigInteger(dAtmelSerialNumber);
                DevType dType = (DevType)msg.Data[19];
                int dAppId = (msg.Data[20] << 8) + msg.Data[21];

                Device newDev = new Device();
                newDev.MeasurementDevice();
                newDev.Address = dDevNum;
                newDev.ID = dId;
                newDev.Type = dType;
                newDev.Root = this.PortName;
                newDev.AppId = dAppId;
                newDev.ComChannel = devChannel;
                newDev.SetFamily();
                // Every device found in the routing table is filed under the first device as its
                // parent.
                newDev.ParentDevice = Network.FirstDevice.ID.ToString();

                // Target board and app id already come with this row, so their reads are taken off
                // the new device's list.
                newDev.PropertiesToSearch.Remove("TargetBoard");
                newDev.PropertiesToSearch.Remove("AppId");
                newDev.Name = newDev.FamilyName + " (" + dAppId.ToString() + ")";

                newDev.Connected = false;

                // Same switch that HandleMessage27_InfoResponse makes when a target board read
                // reports TB_MONITOR.
                if(dType == DevType.TB_MONITOR)
                {
                    newDev.MonitorParameters();
                }

                this.Network.AddDevice(newDev);
            }

            // The row counter advances even for an empty row; RoutingTableSearch asks for this row
            // number on the next idle poll.
            this.Network.RoutingTableRow++;
        }
        #region MessageParameterHandling

        /// <summary>
        /// Handle particular parameter
        /// </summary>
        private void HandleMessage22_ParamValue(Message msg)
        {
            // Answer to ParamRead (0x15). Data[1] echoes the parameter id, the value starts at
            // Data[2], and multi-byte integers are big-endian. Each case removes its entry from
            // PropertiesToSearch so the search moves on, stores the value, and names it in par for
            // DeviceUpdated.
            _lastMessageSent = null;
            Device updateDev = Network.DeviceArray[msg.OriginAddress];
            string par = "";
            // A reply from an address with no device is ignored, but the pending request has
            // already been cleared.
            if (updateDev == null)
                return;
            switch (msg.Data[1])
            {
                case 0x01: //Averaging time
                    par = "Averaging Time";
                    if (updateDev.PropertiesToSearch.Contains("AveragingTime")) updateDev.PropertiesToSearch.Remove("AveragingTime");
                    // Tenths: the bytes 01 2C give 300, stored as 30.0.
                    updateDev.AveragingTime = ((msg.Data[2] << 8) + msg.Data[3]) / 10.0;
                    break;
                case 0x03: //Relay status (Signal control source)
                    par = "Signal Control Source";
                    if (updateDev.PropertiesToSearch.Contains("RelayStatus")) updateDev.PropertiesToSearch.Remove("RelayStatus");

                    // Save the source configuration, so it can be updated if it has to be changed
                    byte[] sigConf = new byte[msg.Data.Length - 2];
                    Array.Copy(msg.Data, 2, sigConf, 0, sigConf.Length);
                    updateDev.SignalControlSource = sigConf;


                    // Bit 3 of the first source byte set means manual control: Relay1Auto becomes
                    // false and the status -1 until a live relay read (info 0x12) sets 0 or 1. Bit
                    // 3 clear means automatic, marked with status 2.
                    if ((msg.Data[2] & 0b00001000) > 0)
                    {
                        updateDev.Relay1Auto = false;
                        updateDev.Relay1Status = -1;
                    }
                    else
                    {
                        updateDev.Relay1Auto = true;
                        updateDev.Relay1Status = 2;
                    }


                    // Same rule for relay 2, taken from the second source byte.
                    if ((msg.Data[3] & 0b00001000) > 0)
                    {
                        updateDev.Relay2Auto = false;
                        updateDev.Relay2Status = -1;
                    }
                    else
                    {
                        updateDev.Relay2Auto = true;
                        updateDev.Relay2Status = 2;
                    }
                    break;
                case 0x07: //Calibration enabled
                    par = "Calibration Enabled";
                    if (updateDev.PropertiesToSearch.Contains("Calibration")) updateDev.PropertiesToSearch.Remove("Calibration");
                    updateDev.MultiCalibration = msg.Data[2]>0 ? true : false;
                    break;
                case 0x08: //Multipoint count
                    par = "Multipoint Count";
                    if (updateDev.PropertiesToSearch.Contains("Multipoint_Count")) updateDev.PropertiesToSearch.Remove("Multipoint_Count");
                    updateDev.MultipointCount = msg.Data[2];
                    break;
                case 0x09: //Multipoint X-values
                    par = "Multipoint X-Values";
                    if (updateDev.PropertiesToSearch.Contains("Multipoint_X")) updateDev.PropertiesToSearch.Remove("Multipoint_X");
                    // Ten big-endian 4-byte values starting at Data[2], so the reply must carry 42
                    // data bytes; all ten are read whatever MultipointCount says.
                    for (int i = 0; i < 10; i++)
                    {
                        int mpx = (msg.Data[2 + (i * 4)] << 24) + (msg.Data[2 + (i * 4) + 1] << 16) + (msg.Data[2 + (i * 4) + 2] << 8) + msg.Data[2 + (i * 4) + 3];
                        updateDev.MultipointXValues[i] = mpx;
                    }
                    break;
                case 0x0A: //Multipoint Y-values
                    par = "Multipoint Y-Values";
                    if (updateDev.PropertiesToSearch.Contains("Multipoint_Y")) updateDev.PropertiesToSearch.Remove("Multipoint_Y");
                    for (int i = 0; i < 10; i++)
                    {
                        int mpy = (msg.Data[2 + (i * 4)] << 24) + (msg.Data[2 + (i * 4) + 1] << 16) + (msg.Data[2 + (i * 4) + 2] << 8) + msg.Data[2 + (i * 4) + 3];
                        // Y values arrive in hundredths: 1234 becomes 12.34. CalculateSlope runs
                        // right after, using whatever X values are stored on the device at that
                        // moment.
                        updateDev.MultipointYValues[i] = mpy / 100f;
                    }
                    updateDev.CalculateSlope();
                    break;
                case 0x0B: //Alarms
                    par = "Alarms";
                    if (updateDev.PropertiesToSearch.Contains("AlarmLevels")) updateDev.PropertiesToSearch.Remove("AlarmLevels");
                    int alarmA = (msg.Data[2] << 24) + (msg.Data[3] << 16) + (msg.Data[4] << 8) + msg.Data[5];
                    int alarmB = (msg.Data[6] << 24) + (msg.Data[7] << 16) + (msg.Data[8] << 8) + msg.Data[9];
                    // With multipoint calibration on, the levels are in hundredths (2500 becomes
                    // 25.0); with it off, they are taken as raw values. The flag used is whatever
                    // MultiCalibration holds when this reply arrives.
                    updateDev.AlarmALevel = updateDev.MultiCalibration ? alarmA / 100.0 : alarmA;
                    updateDev.AlarmBLevel = updateDev.MultiCalibration ? alarmB / 100.0 : alarmB;
                    updateDev.CalculateAlarms();
                    break;
                case 0x0C: //mA count
                    par = "mA Count";
                    if (updateDev.PropertiesToSearch.Contains("mA_Count")) updateDev.PropertiesToSearch.Remove("mA_Count");
                    updateDev.mACount = msg.Data[2];
                    break;
                case 0x0D: //mA X-values
                    par = "mA X-Values";
                    if (updateDev.PropertiesToSearch.Contains("mA_X")) updateDev.PropertiesToSearch.Remove("mA_X");
                    for (int i = 0; i < 10; i++)
                    {
                        int mpx = (msg.Data[2 + (i * 4)] << 24) + (msg.Data[2 + (i * 4) + 1] << 16) + (msg.Data[2 + (i * 4) + 2] << 8) + msg.Data[2 + (i * 4) + 3];
                        // X values are divided by 100 only under multipoint calibration, like the
                        // alarm levels; the Y values in the next case are always hundredths.
                        updateDev.mAXValues[i] = mpx / (updateDev.MultiCalibration ? 100f : 1f);
                    }
                    break;
                case 0x0E: //mA Y-values
                    par = "mA Y-Values";
                    if (updateDev.PropertiesToSearch.Contains("mA_Y")) updateDev.PropertiesToSearch.Remove("mA_Y");
                    for (int i = 0; i < 10; i++)
                    {
                        int mpy = (msg.Data[2 + (i * 4)] << 24) + (msg.Data[2 + (i * 4) + 1] << 16) + (msg.Data[2 + (i * 4) + 2] << 8) + msg.Data[2 + (i * 4) + 3];
                        updateDev.mAYValues[i] = (float)mpy / 100;
                    }
                    break;
                case 0x14: //Alarm delay
                    par = "Alarm Delay";
                    if (updateDev.PropertiesToSearch.Contains("AlarmDelay")) updateDev.PropertiesToSearch.Remove("AlarmDelay");
                    // Big-endian 16-bit value: 00 1E gives 30.
                    updateDev.AlarmDelay = (msg.Data[2] << 8) + msg.Data[3];
                    break;
                case 0x16:
                    par = "Signal Control Source for TB_CURVE & TB_MONITOR";
                    updateDev.PropertiesToSearch.Remove("RelayStatus");

                    // Everything after the parameter id is kept, so relay changes can later
                    // rewrite only the manual bits and send the rest back unchanged.
                    byte[] sigConfCurve = new byte[msg.Data.Length - 2];
                    Array.Copy(msg.Data, 2, sigConfCurve, 0, sigConfCurve.Length);
                    updateDev.SignalControlSource = sigConfCurve;
                    // Curve and monitor boards keep each relay source as a 16-bit word, and the
                    // manual flag is bit 3 of its low byte (Data[3] and Data[5]). On the save
                    // side, the parameter id sits at byte 0 and the stored source is copied from
                    // byte 1, so buffer bytes 2 and 4 are these same two bytes.
                    int sig1 = (msg.Data[2] << 8) + msg.Data[3];
                    int sig2 = (msg.Data[4] << 8) + msg.Data[5];

                    if ((sig1 & 0b00001000) > 0)
                    {
                        updateDev.Relay1Auto = false;
                        updateDev.Relay1Status = -1;
                    }
                    else
                    {
                        updateDev.Relay1Auto = true;
                        updateDev.Relay1Status = 2;
                    }


                    if ((sig2 & 0b00001000) > 0)
                    {
                        updateDev.Relay2Auto = false;
                        updateDev.Relay2Status = -1;
                    }
                    else
                    {
                        updateDev.Relay2Auto = true;
                        updateDev.Relay2Status = 2;
                    }
                    break;
                case 0x77: //PollPeriod
                    par = "Poll Period";
                    if (updateDev.PropertiesToSearch.Contains("PollPeriod")) updateDev.PropertiesToSearch.Remove("PollPeriod");
                    // Big-endian 16-bit value: 00 3C gives 60.
                    updateDev.PollPeriod = (msg.Data[2] << 8) + msg.Data[3];
                    break;
                case 0x78: //PollCount
                    par = "Poll Count";
                    if (updateDev.PropertiesToSearch.Contains("PollCount")) updateDev.PropertiesToSearch.Remove("PollCount");
                    updateDev.PollNumber = (msg.Data[2] << 8) + msg.Data[3];
                    break;
                case 0x9C: // Modbus slave id
                    if (updateDev.PropertiesToSearch.Contains("ModbusSlaveId")) updateDev.PropertiesToSearch.Remove("ModbusSlaveId");
                    par = "Modbus Slave Id";
                    updateDev.ModbusSlaveID = msg.Data[2];
                    break;
                // USART options: three 8-byte groups at Data[2], Data[10] and Data[18], each a
                // 4-byte big-endian baud rate followed by data bits, parity, stop bits and a
                // reserved byte. SaveUsart1 and SaveUsart2 write the same layout.
                case 0xA2: // USART Telegram 162
                    if (updateDev.PropertiesToSearch.Contains("Channels")) updateDev.PropertiesToSearch.Remove("Channels");
                    par = "USART Options";
                    int usart0baud = (msg.Data[2] << 24) + (msg.Data[3] << 16) + (msg.Data[4] << 8) + msg.Data[5];
                    int usart0Databits = msg.Data[6];
                    int usart0Parity = msg.Data[7];
                    int usart0StopBits = msg.Data[8];
                    int reserved0 = msg.Data[9];

                    int usart1baud = (msg.Data[10] << 24) + (msg.Data[11] << 16) + (msg.Data[12] << 8) + msg.Data[13];
                    int usart1Databits = msg.Data[14];
                    int usart1Parity = msg.Data[15];
                    int usart1StopBits = msg.Data[16];
                    int reserved1 = msg.Data[17];

                    int usart2baud = (msg.Data[18] << 24) + (msg.Data[19] << 16) + (msg.Data[20] << 8) + msg.Data[21];
                    int usart2Databits = msg.Data[22];
                    int usart2Parity = msg.Data[23];
                    int usart2StopBits = msg.Data[24];
                    int reserved2 = msg.Data[25];

                    updateDev.Usart0.BaudRate = Helpers.IntToBaud(usart0baud);
                    // Raw parity values 0 (even) and 1 (odd) map straight onto the enum. Anything higher
                    // is none: the save paths send 4 for it.
                    updateDev.Usart0.Parity = usart0Parity > 1 ? Parity.none : (Parity)usart0Parity;
                    // Stop bits are cast straight onto the enum, so its numeric values have to
                    // match the device's raw codes.
                    updateDev.Usart0.StopBits = (StopBits)usart0StopBits;

                    Console.WriteLine("USART0 - Baud: " + usart0baud.ToString() + " Parity: " + usart0Parity.ToString() + " Stop: " + usart0StopBits.ToString());

                    updateDev.Usart1.BaudRate = Helpers.IntToBaud(usart1baud);
                    updateDev.Usart1.Parity = usart1Parity > 1 ? Parity.none : (Parity)usart1Parity;
                    updateDev.Usart1.StopBits = (StopBits)usart1StopBits;

                    Console.WriteLine("USART1 - Baud: " + usart1baud.ToString() + " Parity: " + usart1Parity.ToString() + " Stop: " + usart1StopBits.ToString());

                    updateDev.Usart2.BaudRate = Helpers.IntToBaud(usart2baud);
                    updateDev.Usart2.Parity = usart2Parity > 1 ? Parity.none : (Parity)usart2Parity;
                    updateDev.Usart2.StopBits = (StopBits)usart2StopBits;

                    Console.WriteLine("USART2 - Baud: " + usart2baud.ToString() + " Parity: " + usart2Parity.ToString() + " Stop: " + usart2StopBits.ToString());
                    break;
                case 0xA3: //ZeroReference
                    par = "ZeroSpan Time";
                    // The two big-endian bytes are reversed for BitConverter on a little-endian
                    // host: 02 58 gives 600.
                    byte[] span = new byte[2] { msg.Data[2], msg.Data[3] };
                    Array.Reverse(span);
                    updateDev.ZeroSpanTime = BitConverter.ToUInt16(span, 0);
                
                    break;
                case 0xA7:
                    par = "Regression A";
                    if (updateDev.PropertiesToSearch.Contains("RegressionA")) updateDev.PropertiesToSearch.Remove("RegressionA");
                    // Floats arrive big-endian; reversing the bytes puts them in the order
                    // BitConverter expects on a little-endian host.
                    byte[] dataRa = new byte[4];
                    Array.Copy(msg.Data, 2, dataRa, 0, 4);
                    Array.Reverse(dataRa);
                    updateDev.RegressionA = BitConverter.ToSingle(dataRa, 0);
                    break;
                case 0xA8:
                    par = "Regression B";
                    if (updateDev.PropertiesToSearch.Contains("RegressionB")) updateDev.PropertiesToSearch.Remove("RegressionB");
                    byte[] dataRb = new byte[4];
                    Array.Copy(msg.Data, 2, dataRb, 0, 4);
                    Array.Reverse(dataRb);
                    updateDev.RegressionB = BitConverter.ToSingle(dataRb, 0);
                    break;
                case 0xAE: //Flow speed at 4mA
                    par = "Flow At 4mA";
                    if (updateDev.PropertiesToSearch.Contains("FlowSpeedAt4mA")) updateDev.PropertiesToSearch.Remove("FlowSpeedAt4mA");
                    byte[] data4 = new byte[4];
                    Array.Copy(msg.Data, 2, data4, 0, 4);
                    Array.Reverse(data4);
                    // Rounded to two decimals with midpoints away from zero, so a float close to
                    // 3.14159 is stored as 3.14.
                    updateDev.FlowSpeedAt4mA = Math.Round(BitConverter.ToSingle(data4, 0), 2, MidpointRounding.AwayFromZero);
                    break;
                case 0xAF: //Flow speed at 20mA
                    par = "Flow At 20mA";
                    if (updateDev.PropertiesToSearch.Contains("FlowSpeedAt20mA")) updateDev.PropertiesToSearch.Remove("FlowSpeedAt20mA");
                    byte[] data20 = new byte[4];
                    Array.Copy(msg.Data, 2, data20, 0, 4);
                    Array.Reverse(data20);
                    updateDev.FlowSpeedAt20mA = Math.Round(BitConverter.ToSingle(data20, 0), 2, MidpointRounding.AwayFromZero);
                    break;
                case 0xCA: // AutoSetup AB Factor
                    par = "AutoSetup Factor AB";
                    if (updateDev.PropertiesToSearch.Contains("AutoSetupAB")) updateDev.PropertiesToSearch.Remove("AutoSetupAB");
                    byte[] dataA = new byte[4];
                    byte[] dataB = new byte[4];
                    // Two floats: factor A from Data[2..5] and factor B from Data[6..9]. The 0xCA
                    // writes in CommandToQueue use the same order.
                    Array.Copy(msg.Data, 2, dataA, 0, 4);
                    Array.Reverse(dataA);
                    Array.Copy(msg.Data, 6, dataB, 0, 4);
                    Array.Reverse(dataB);
                    float setupA = BitConverter.ToSingle(dataA, 0);
                    float setupB = BitConverter.ToSingle(dataB, 0);
                    updateDev.AutoSetupFactorA = setupA;
                    updateDev.AutoSetupFactorB = setupB;
                    break;
                case 0xCB: // AutoSetup mA Factor
                    par = "AutoSetup Factor mA";
                    if (updateDev.PropertiesToSearch.Contains("AutoSetupmA")) updateDev.PropertiesToSearch.Remove("AutoSetupmA");
                    byte[] datamAL = new byte[4];
                    byte[] datamAH = new byte[4];
                    // The first float is stored as the low mA factor and the second as the high
                    // one; SaveAutoSetup writes them in that order.
                    Array.Copy(msg.Data, 2, datamAL, 0, 4);
                    Array.Reverse(datamAL);
                    Array.Copy(msg.Data, 6, datamAH, 0, 4);
                    Array.Reverse(datamAH);
                    float setupmAL = BitConverter.ToSingle(datamAL, 0);
                    float setupmAH = BitConverter.ToSingle(datamAH, 0);
                    updateDev.AutoSetupFactor_mAL = setupmAL;
                    updateDev.AutoSetupFactor_mAH = setupmAH;
                    break;
                default:
                    break;
            }
            // Raised for every reply, including unknown parameter ids, which leave par empty.
            DeviceUpdated?.Invoke(updateDev.ID.ToString(), par);
        }

        /// <summary>
        /// Handle properties
        /// </summary>
        private void HandleMessage25_PropertiesValue(Message msg)
        {
            // Answer to PropRead (0x18). Bytes 0-4 are channel flag bytes for USART0, USART1,
            // USART2, USB and RF, and a bit means the same thing on each channel: bit 0 enabled, 1
            // text, 2 Modbus, 3 SNT, 4 master, 5 slave, 6 PC connected. Not every channel stores
            // every bit. Bytes 5 to 10 carry feature flags.
            _lastMessageSent = null;
            Device updateDev = Network.DeviceArray[msg.OriginAddress];
            if (updateDev != null)
            {
                if (updateDev.PropertiesToSearch.Contains("Properties")) updateDev.PropertiesToSearch.Remove("Properties");
                //Update channels
                int c0 = msg.Data[0];
                // The raw byte is stored next to the decoded flags.
                updateDev.Usart0.ChannelBinaryValue = c0;
                updateDev.Usart0.Enabled = ((c0 & 0b00000001) > 0);
                updateDev.Usart0.Master = ((c0 & 0b00010000) > 0);
                updateDev.Usart0.Slave = ((c0 & 0b00100000) > 0);
                updateDev.Usart0.PCConnected = ((c0 & 0b01000000) > 0);

                int c1 = msg.Data[1];
                updateDev.Usart1.ChannelBinaryValue = c1;
                updateDev.Usart1.Enabled = ((c1 & 0b00000001) > 0);
                updateDev.Usart1.Text = ((c1 & 0b00000010) > 0);
                updateDev.Usart1.Modbus = ((c1 & 0b00000100) > 0);
                updateDev.Usart1.SNT = ((c1 & 0b00001000) > 0);
                updateDev.Usart1.Master = ((c1 & 0b00010000) > 0);
                updateDev.Usart1.Slave = ((c1 & 0b00100000) > 0);
                updateDev.Usart1.PCConnected = ((c1 & 0b01000000) > 0);

                int c2 = msg.Data[2];
                updateDev.Usart2.ChannelBinaryValue = c2;
                updateDev.Usart2.Enabled = ((c2 & 0b00000001) > 0);
                updateDev.Usart2.Text = ((c2 & 0b00000010) > 0);
                updateDev.Usart2.Modbus = ((c2 & 0b00000100) > 0);
                updateDev.Usart2.SNT = ((c2 & 0b00001000) > 0);
                updateDev.Usart2.Master = ((c2 & 0b00010000) > 0);
                updateDev.Usart2.Slave = ((c2 & 0b00100000) > 0);
                updateDev.Usart2.PCConnected = ((c2 & 0b01000000) > 0);

                int usb = msg.Data[3];
                updateDev.USB.ChannelBinaryValue = usb;
                updateDev.USB.Enabled = ((usb & 0b00000001) > 0);
                updateDev.USB.Text = ((usb & 0b00000010) > 0);
                updateDev.USB.SNT = ((usb & 0b00001000) > 0);
                updateDev.USB.Master = ((usb & 0b00010000) > 0);
                updateDev.USB.Slave = ((usb & 0b00100000) > 0);

                int rf = msg.Data[4];
                updateDev.RF.ChannelBinaryValue = rf;
                updateDev.RF.Enabled = ((rf & 0b00000001) > 0);
                updateDev.RF.SNT = ((rf & 0b00001000) > 0);
                updateDev.RF.Master = ((rf & 0b00010000) > 0);
                updateDev.RF.Slave = ((rf & 0b00100000) > 0);

                int feature0 = msg.Data[5];
                // Feature byte 0 bit 6 is the mA output and feature byte 1 bit 5 flow; below,
                // feature byte 3 bit 0 is the Modbus slave interface and bit 5 auto setup.
                updateDev.mAEnabled = ((feature0 & 0b01000000) > 0);

                int feature1 = msg.Data[6];
                updateDev.FlowEnabled = ((feature1 & 0b00100000) > 0);

                int feature2 = msg.Data[7];

                int feature3 = msg.Data[8];
                bool slaveMod = ((feature3 & 0b00000001) > 0);
                bool aSetup = ((feature3 & 0b00100000) > 0);

                updateDev.ModbusInterfaceEnabled = slaveMod;
                updateDev.AutoSetupEnabled = aSetup;

                int feature4 = msg.Data[9];

                int whoType = msg.Data[10];
                DeviceUpdated?.Invoke(updateDev.ID.ToString(), "Properties");
            }
        }

        /// <summary>
        /// Handle I/O status
        /// </summary>
        private void HandleMessage27_InfoResponse(Message msg)
        {
            // Answer to InfoStatisticsRequest (0x1A). Data[0] echoes the requested item and its
            // value follows. A reply from an address with no device returns before the pending
            // request is cleared, so that request is still resent on later polls.
            Device updateDev = Network.DeviceArray[msg.OriginAddress];
            string par = "";
            if (updateDev == null)
                return;
            _lastMessageSent = null;

            switch (msg.Data[0])
            {
                case 0x00: // Firmware version
                    par = "Firmware";
                    updateDev.PropertiesToSearch.Remove("Firmware");
                    string fw = "";
                    // Reads up to 32 characters and stops at the first zero byte; each byte
                    // becomes one character.
                    for (int i = 1; i < 33; i++)
                    {
                        byte d = msg.Data[i];
                        if (d == 0) break;
                        fw = fw + Convert.ToChar(d);
                    }
                    updateDev.Firmware = fw;
                    break;
                case 0x02: // Target board (dev type)
                    par = "Target Board";
                    updateDev.PropertiesToSearch.Remove("TargetBoard");
                    updateDev.Type = (DevType)msg.Data[1];
                    
                    if(updateDev.Type == DevType.TB_MONITOR)
                    {
                        updateDev.MonitorParameters();
                    }
                    break;
                case 0x04: // Atmel serial number (DevId)
                    updateDev.PropertiesToSearch.Remove("AtmelSN");
                    // Drops the "-1" key that the provisional ID from HandleMessage01_DeviceSearch
                    // may hold, then files the device under its real ID at its address. An ID that
                    // is already present is not added a second time.
                    if (updateDev.ID == -1)
                    {
                        Network.DeviceDictionary.Remove(((long)-1).ToString());
                    }
                    byte[] b = new byte[15];
                    // Same 15-byte little-endian conversion as the routing-table path, so the
                    // dictionary keys agree.
                    Array.Copy(msg.Data, 1, b, 0, 15);
                    BigInteger id = new BigInteger(b);
                    updateDev.ID = id;
                    if (!this.Network.DeviceDictionary.ContainsKey(updateDev.ID.ToString()))
                    {
                        this.Network.DeviceDictionary.Add(updateDev.ID.ToString(), updateDev.Address);
                    }
                    Console.WriteLine("ID: " + BitConverter.ToString(b) + "\n" + id.ToString());
                    break;
                case 0x05: // Serial number
                    par = "Serial";
                    updateDev.PropertiesToSearch.Remove("Serial");
                    string serial = "";
                    // Reads until the end of the data or the first zero byte, whichever comes
                    // first.
                    for (int i = 1; i < msg.Data.Length; i++)
                    {
                        byte d = msg.Data[i];
                        if (d == 0) break;
                        serial = serial + Convert.ToChar(d);
                    }
                    updateDev.Serial = serial;
                    // Update gui info for device if ready
                    if(this._state == State.Ready)
                    {
                        ZenvetroDeviceNameUpdate?.Invoke(this._portName, updateDev.ID.ToString(), updateDev.Name + " (" + updateDev.Serial + ")");
                    }
                    break;
                case 0x06: // I/O status
                    par = "IO Status";
                    updateDev.PropertiesToSearch.Remove("I/O Status");

                    // Hundredths as a big-endian 16-bit value: 04 B0 is 1200, stored as 12.0.
                    int io1 = (msg.Data[1] << 8) + msg.Data[2];
                    updateDev.mAValue = (double)io1 / 100;
                    break;
                case 0x08: //Auto setup time
                    par = "Remaining Autosetup Time";
                    // Big-endian 16-bit count, refreshed by the reads that StartAutoSetup and
                    // HandleMessage62_MeasuringData queue.
                    updateDev.AutoSetupTimeRemaining = (msg.Data[1] << 8) + msg.Data[2];
                    break;
                case 0x0C: //Used rows in device's routing table
                    par = "Routing Table Rows In Use";
                    updateDev.PropertiesToSearch.Remove("ConnectedDeviceCount");
                    // Rows in use plus one. RoutingTableSearch keeps asking for rows until
                    // DeviceList holds this many devices; for example, 3 rows in use gives 4.
                    this.Network.DeviceCount = (msg.Data[1] + 1);
                    break;
                case 0x0F:
                    par = "Sensitivity";
                    updateDev.SensitivityFactor = msg.Data[1];
                    break;
                case 0x10: // Application id
                    par = "AppId";
                    updateDev.PropertiesToSearch.Remove("AppId");
                    updateDev.AppId = (msg.Data[1] << 8) + msg.Data[2];
                    break;
                case 0x12: // Relay status
                    par = "Relays";
                    updateDev.PropertiesToSearch.Remove("AlarmsStatus");

                    // Data[4] bit 0 is relay 1 and bit 1 relay 2. Only relays in manual mode take
                    // the live state (1 on, 0 off); automatic relays keep status 2.
                    bool rel1 = (msg.Data[4] & 0b00000001) > 0;
                    bool rel2 = (msg.Data[4] & 0b00000010) > 0;

                    if (updateDev.Relay1Auto == false)
                    {
                        updateDev.Relay1Status = rel1 ? 1 : 0;
                    }
                    if (updateDev.Relay2Auto == false)
                    {
                        updateDev.Relay2Status = rel2 ? 1 : 0;
                    }
                    break;
                case 0x13: // Device name
                    par = "Device Name";
                    updateDev.PropertiesToSearch.Remove("Name");

                    string name = "";
                    for (int i = 1; i < msg.Data.Length; i++)
                    {
                        byte d = msg.Data[i];
                        if (d == 0) break;
                        name = name + Convert.ToChar(d);
                    }
                    updateDev.Name = name;

                    // The serial is appended in brackets only when it is known, for example "Stack
                    // A (1234)". The update event fires only in Ready, so names read during the
                    // search reach subscribers through ZenvetroDeviceRecognized instead.
                    string compoundName = name + (String.IsNullOrEmpty(updateDev.Serial) ? "" : " (" + updateDev.Serial + ")");
                    //Update gui info for device if ready
                    if (this._state == State.Ready)
                    {
                        ZenvetroDeviceNameUpdate?.Invoke(this.PortName, updateDev.ID.ToString(), compoundName);
                    }
                    break;
                case 0x14: // Access level
                    par = "Access";
                    updateDev.PropertiesToSearch.Remove("Access");

                    // A zero byte maps to true and any other value to false, for each of the two
                    // access levels.
                    updateDev.AccessLevel1 = msg.Data[1] == 0 ? true : false;
                    updateDev.AccessLevel2 = msg.Data[2] == 0 ? true : false;

                    break;
                case 0x15: // Device address
                    par = "Address";
                    updateDev.Address = msg.Data[1];
                    break;
                case 0x16: // Modbus Slave Id
                    if (updateDev.PropertiesToSearch.Contains("ModbusSlaveId")) updateDev.PropertiesToSearch.Remove("ModbusSlaveId");
                    par = "Modbus Address";
                    updateDev.ModbusSlaveID = msg.Data[1];
                    break;
                case 0x1E: // ZeroSpan reference
                    par = "ZeroSpan Reference";
                    // Bytes 14-17 hold a big-endian 32-bit value. Building it as an int and
                    // reading those bytes back as uint keeps values above 2^31: FF FF FF FF gives
                    // 4294967295 rather than -1.
                    byte[] numberBytes = BitConverter.GetBytes((msg.Data[14] << 24) + (msg.Data[15] << 16) + (msg.Data[16] << 8) + msg.Data[17]);
                    uint reference = BitConverter.ToUInt32(numberBytes, 0);

                    // Data[1] equal to 0 selects the zero phase and anything else the span phase.
                    // ZeroSpanResults slots 0 and 2 hold the references, slots 1 and 3 the
                    // results.
                    switch (msg.Data[1])
                    {
                        case 0: // Zero
                            updateDev.PropertiesToSearch.Remove("ZeroReference");
                            updateDev.ZeroSpanResults[0] = reference;
                            break;
                        default: // Span
                            updateDev.PropertiesToSearch.Remove("SpanReference");
                            updateDev.ZeroSpanResults[2] = reference;
                            break;
                    }
                    break;
                case 0x1F: // ZeroSpan result
                    par = "ZeroSpan Result";
                    byte[] resBytes = BitConverter.GetBytes((msg.Data[14] << 24) + (msg.Data[15] << 16) + (msg.Data[16] << 8) + msg.Data[17]);
                    uint result = BitConverter.ToUInt32(resBytes, 0);

                    switch (msg.Data[1])
                    {
                        case 0: // Zero
                            updateDev.PropertiesToSearch.Remove("ZeroResult");
                            updateDev.ZeroSpanResults[1] = result;
                            break;
                        default: // Span
                            updateDev.PropertiesToSearch.Remove("SpanResult");
                            updateDev.ZeroSpanResults[3] = result;
                            // Calculate the zero deviation in percent of the full range
                            double range = 24000000.0;
                            // The deviation is the distance between reference and result as a
                            // percentage of 24 000 000, rounded to three decimals and stored in
                            // hundredths of a percent. Example: a difference of 240 000 is 1.000 %
                            // and stores 100. The larger operand is subtracted from because both
                            // are unsigned. Both deviations are computed when the span result
                            // arrives, so the other three values must be read first.
                            uint zeroDeviation = Convert.ToUInt32(Math.Round((updateDev.ZeroSpanResults[0] > updateDev.ZeroSpanResults[1] ? updateDev.ZeroSpanResults[0] - updateDev.ZeroSpanResults[1] : updateDev.ZeroSpanResults[1] - updateDev.ZeroSpanResults[0]) / range * 100, 3) * 100);
                            updateDev.ZeroSpanResults[4] = zeroDeviation;

                            // Calculate the span deviation in percent of the full range
                            uint spanDeviation = Convert.ToUInt32(Math.Round((updateDev.ZeroSpanResults[2] > updateDev.ZeroSpanResults[3] ? updateDev.ZeroSpanResults[2] - updateDev.ZeroSpanResults[3] : updateDev.ZeroSpanResults[3] - updateDev.ZeroSpanResults[2]) / range * 100, 3) * 100);
                            updateDev.ZeroSpanResults[5] = spanDeviation;

                            break;
                    }
                    break;
                default:
                    break;
            }

            DeviceUpdated?.Invoke(updateDev.ID.ToString(), par);
        }

        /// <summary>
        /// Uses each platform telegram as a clock tick: in Ready, any connected device silent for
        /// more than 15 s is marked disconnected and reported. The telegram's own data is not read.
        /// </summary>
        private void HandleMessage31_PlatformStatus(Message msg)
        {
            if (this._state == State.Ready)
            {
                // Flag devices as disconnected if no message has been received for more than 15 seconds
                for (int i = 0; i < this.Network.DeviceList.Count; i++)
                {
                    // DeviceList entries are indices into DeviceArray, the same numbers as the
                    // message origin addresses used elsewhere.
                    Device innerDev = Network.DeviceArray[this.Network.DeviceList[i]];                                      
                    if(innerDev.Connected)
                    {
                        if ((DateTime.Now - innerDev.LastMessage).TotalSeconds > 15)
                        {
                            innerDev.Connected = false;                            
                            DeviceConnectionChanged?.Invoke(innerDev.ID.ToString(), false);
                        }
                    }                    
                }
            }
        }

        private void HandleMessage35_DeviceStatus(Message msg)
        {
        }

        #endregion MessageParameterHandling

        #endregion Read data from serial port and call message handlers

        /// <summary>
        /// Called every time a poll request is received.
        /// 
        /// PCReady indicates that the desktop PC is ready to receive data.
        /// PCData indicates that the desktop PC has data available for the device.
        /// </summary>
        private void HandleMessage61_Poll(Message msg)
        {
            // Answers a poll with one message: a resend of the unanswered request, the next search
            // request for the current state, the next queued message in Ready, or the plain 0xFF
            // reply with data byte 2 that only ends the poll. Answers to requests come back as
            // separate messages and clear _lastMessageSent, and that is what lets a later poll
            // move on.
            try
            {
                Message returnMessage = null;
                // The device whose PropertiesToSearch list drives the Search and DeviceSearch
                // states.
                Device dev = this.Network.DeviceToSearch;

                // A request is still unanswered; SendMessage records every message it writes
                // except type 0xFF replies.
                if (_lastMessageSent != null)
                {
                    // This poll is skipped once: the flag is cleared and the plain 0xFF reply goes
                    // out.
                    if (_waitOnePoll == true)
                    {
                        _waitOnePoll = !_waitOnePoll;
                    }
                    // Check if message has to be reset
                    else if (_parameterRetryCounter < Settings.Default.RetryCount)
                    {
                        try
                        {
                            // The same message object is resent under the new poll's frame id
                            // before its bytes are built again. Example: with RetryCount 3, the
                            // next three polls resend and the fourth gives up.
                            _parameterRetryCounter++;
                            returnMessage = _lastMessageSent;
                            returnMessage.FrameId = msg.FrameId;
                            returnMessage.ToByteArray();
                        }
                        catch (Exception ex)
                        {
                            ;
                        }
                    }
                    // Skip parameter reading. Reset _lastMessageSent to null.
                    else
                    {
                        try
                        {
                            // Gives up: the request is dropped and the counter reset. In Search
                            // and DeviceSearch the property stays at the head of its list, so the
                            // next idle poll asks for it again with a fresh count.
                            this.MessageToConsole(this.PortName, "Device didn't respond in 10 tries. Skipping message request.");
                            _lastMessageSent = null;
                            _parameterRetryCounter = 0;
                        }
                        catch(Exception ex)
                        {
                            ;
                        }
                    }
                }
                else
                {
                    // Nothing is pending, so the resend count starts from zero for the next
                    // request.
                    _parameterRetryCounter = 0;
                    // No message been sent. Check if there are properties in queue to search or messages in queue to be sent.
                    // If there are, break the poll, and send new message. Else just break the poll.
                    switch (State)
                    {
                        // Search reads the first device's list in order. Each poll sends one
                        // request for the head entry, and the reply handler removes that entry
                        // when the answer arrives. Entries with no case here are dropped without a
                        // request, one per poll.
                        case State.Search:
                            try
                            {
                                // Check if there are old properties left in gateway
                                if (dev.PropertiesToSearch.Count > 0)
                                {
                                    switch (dev.PropertiesToSearch[0])
                                    {
                                        case "AtmelSN":
                                            {
                                                // Info item 0x04 returns the 15-byte serial that
                                                // HandleMessage27_InfoResponse turns into the device
                                                // ID.
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x04, 0x00, msg);
                                                break;
                                            }
                                        case "Statistics2a":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x0b, 0x00, msg);
                                                break;
                                            }
                                        case "Statistics2b":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x0b, 0x00, msg);
                                                break;
                                            }
                                        case "Access":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x14, 0x00, msg);
                                                break;
                                            }
                                        case "TargetBoard":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x02, 0x00, msg);
                                                break;
                                            }
                                        case "AppId":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x10, 0x00, msg);
                                                break;
                                            }
                                        case "Serial":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x05, 0x00, msg);
                                                break;
                                            }
                                        case "Name":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x13, 0x00, msg);
                                                break;
                                            }
                                        case "ConnectedDeviceCount":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x0c, 0x00, msg);
                                                break;
                                            }
                                        case "Firmware":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x00, 0x00, msg);
                                                break;
                                            }
                                        case "Properties":
                                            {
                                                // PropRead sends type 0x18 without data; the answer
                                                // is decoded in HandleMessage25_PropertiesValue.
                                                returnMessage = PropRead(dev.Address, msg);
                                                break;
                                            }
                                        case "Channels":
                                            {
                                                // Parameter 0xA2 returns the USART options that
                                                // HandleMessage22_ParamValue parses.
                                                returnMessage = ParamRead(dev.Address, 0xA2, msg);
                                                break;
                                            }
                                        case "ModbusSlaveId":
                                            {
                                                returnMessage = InfoStatisticsRequest(dev.Address, 0x16, 0x00, msg);
                                                break;
                                            }
                                        case "PollPeriod":
                                            {
                                                returnMessage = ParamRead(dev.Address, 0x77, msg);
                                                break;
                                            }
                                        case "PollCount":
                                            {
                                                returnMessage = ParamRead(dev.Address, 0x78, msg);
                                                break;
                                            }
                                        case "AutoSetupmA":
                                            {
                                                returnMessage = ParamRead(dev.Address, 0xCB, msg);
                                                break;
                                            }
                                        case "AutoSetupAB":
                                            {
                                                returnMessage = ParamRead(dev.Address, 0xCA, msg);
                                                break;
                                            }
                                        default:
                                            {
                                                // An unknown entry is removed here, so the next poll
                                                // moves on to the following one.
                                                dev.PropertiesToSearch.RemoveAt(0);
                                                break;
                                            }
                                    }
                                }
                                else // No old properties in gateway. Start new search
                                {
                                    // The list is empty, so the first device is fully read: it is
                                    // reported as root and the routing table search begins at row
                                    // 2.
                                    this.MessageToConsole(this.PortName, "Starting Routing table search");
                                    dev.SetFamily();
                                    this.ZenvetroDeviceRecognized?.Invoke(this.PortName, Channel.USB, "root", dev.ID.ToString(), dev.Name, dev.Serial, dev);
                                    State = State.RoutingTableSearch;
                                    Network.RoutingTableRow = 2;
                                    // The goto sends the first row request on this same poll
                                    // instead of waiting for the next one.
                                    goto case State.RoutingTableSearch;
                                }
                            }
                            catch (Exception ex)
                            {
                                ;
                            }
                            break;
                        case State.RoutingTableSearch:
                            try
                            {
                                // One row is asked for per poll until DeviceList reaches the count
                                // read with info 0x0C. The row number advances only on a row reply
                                // or on a "no entry" general response, so a row that gets no
                                // answer is asked for again.
                                if (Network.DeviceCount > Network.DeviceList.Count)
                                {
                                    returnMessage = RoutingTableRowRead(Network.RoutingTableRow, Network.FirstDevice.Address, msg);
                                }
                                else
                                {
                                    // All rows are read: the property search moves on to the first
                                    // address in DevicesToSearch.
                                    State = State.DeviceSearch;
                                    Network.DeviceToSearch = Network.DeviceArray[Network.DevicesToSearch[0]];
                                }
                            }
                            catch (Exception ex)
                            {
                                ;
                            }
                            break;
                        // Same head-of-list requests as Search, with more property kinds, but run
                        // for each device in DevicesToSearch in turn.
                        case State.DeviceSearch:
                            {
                                // Check if device is done being searched. Proceed to next device (root - depth)

                                if (dev.PropertiesToSearch.Count == 0)
                                {
                                    // The device has no properties left: it is marked ready and
                                    // its address removed from DevicesToSearch.
                                    dev.Ready = true;
                                    Network.DevicesToSearch.Remove(dev.Address);
                                    MessageToConsole(this.PortName, "Device " + dev.Name + " (" + dev.Serial + ") Ready.");

                                    // Update gui info for device
                                    if (this.Network.SingleDevice == true || Network.DevicesToSearch.Count == 0)
                                    { // No more devices to search or this is a single device network
                                        // This is the last device, or the only one: it is reported
                                        // and the state becomes Ready. The break below leaves
                                        // returnMessage null, so this poll gets the plain reply.
                                        if (this.Network.SingleDevice == true)
                                        {
                                            dev.SetFamily();
                                            this.ZenvetroDeviceRecognized?.Invoke(this.PortName, Channel.USB, "root", dev.ID.ToString(), dev.Name, dev.Serial, dev);
                                        }
                                        else // Multi-device network
                                        {
                                            if (Network.FirstDevice != null)
                                            {
                                                Console.WriteLine("First Device id: " + this.Network.FirstDevice.ID.ToString());
                                                Console.WriteLine("This  Device id: " + dev.ID.ToString());
                                            }
                                            // In a network, the first device is reported as root,
                                            // and any other device that finishes last is reported
                                            // under its parent and channel.
                                            if (this.Network.FirstDevice.ID == dev.ID) // This device is the first device. Root
                                            {
                                                dev.SetFamily();
                                                this.ZenvetroDeviceRecognized?.Invoke(this.PortName, Channel.USB, "root", dev.ID.ToString(), dev.Name, dev.Serial, dev);
                                            }
                                            else // This device is not the first device.
                                            {
                                                this.ZenvetroDeviceRecognized?.Invoke(this.PortName, dev.ComChannel, dev.ParentDevice, dev.ID.ToString(), dev.Name, dev.Serial, dev);
                                            }
                                        }
                                        this.State = State.Ready;
                                        break;
                                    }
                                    else
                                    {
                                        // Not the last device: this one is reported, and the
                                        // search switches to the next address. The switch below
                                        // then asks for that device's first property on this same
                                        // poll.
                                        this.ZenvetroDeviceRecognized?.Invoke(this.PortName, dev.ComChannel, dev.ParentDevice, dev.ID.ToString(), dev.Name, dev.Serial, dev);
                                        dev = Network.DeviceArray[Network.DevicesToSearch[0]];
                                        Network.DeviceToSearch = dev;
                                    }
                                }
                                Console.WriteLine("Device "+ dev.Address.ToString() +": " + dev.PropertiesToSearch[0]);
                                switch (dev.PropertiesToSearch[0])
                                {
                                    case "AtmelSN":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x04, 0x00, msg);
                                            break;
                                        }
                                    case "Statistics2a":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x0b, 0x00, msg);
                                            break;
                                        }
                                    case "Statistics2b":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x0b, 0x00, msg);
                                            break;
                                        }
                                    case "Access":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x14, 0x00, msg);
                                            break;
                                        }
                                    case "Properties":
                                        {
                                            returnMessage = PropRead(dev.Address, msg);
                                            break;
                                        }
                                    case "RegressionA":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xa7, msg);
                                            break;
                                        }
                                    case "RegressionB":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xa8, msg);
                                            break;
                                        }
                                    case "Calibration":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x07, msg);
                                            break;
                                        }
                                    case "Multipoint_Count":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x08, msg);
                                            break;
                                        }
                                    case "Multipoint_X":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x09, msg);
                                            break;
                                        }
                                    case "Multipoint_Y":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x0A, msg);
                                            break;
                                        }
                                    case "mA_Count":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x0C, msg);
                                            break;
                                        }
                                    case "mA_X":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x0D, msg);
                                            break;
                                        }
                                    case "mA_Y":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x0E, msg);
                                            break;
                                        }
                                    case "TargetBoard":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x02, 0x00, msg);
                                            break;
                                        }
                                    case "Serial":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x05, 0x00, msg);
                                            break;
                                        }
                                    case "AppId":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x10, 0x00, msg);
                                            break;
                                        }
                                    case "Name":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x13, 0x00, msg);
                                            break;
                                        }
                                    case "ConnectedDeviceCount":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x0c, 0x00, msg);
                                            break;
                                        }
                                    case "Route":
                                        {
                                            // The route is read with a tracer request;
                                            // HandleMessage95_TracerReply builds the route string
                                            // from the answer.
                                            returnMessage = Tracer(dev.Address, msg);
                                            break;
                                        }
                                    case "AveragingTime":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x01, msg);
                                            break;
                                        }
                                    case "RelayStatus":
                                        {
                                            // Curve and monitor boards keep relay sources in
                                            // parameter 0x16, other boards in 0x03;
                                            // HandleMessage22_ParamValue decodes each layout.
                                            returnMessage = ParamRead(dev.Address, (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR) ? 0x16 : 0x03, msg);
                                            break;
                                        }
                                    case "I/O Status":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x06, 0x00, msg);
                                            break;
                                        }
                                    case "Statistics2":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x0b, 0x00, msg);
                                            break;
                                        }
                                    case "Statistics2_2":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x0b, 0x00, msg);
                                            break;
                                        }
                                    case "AlarmsStatus":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x12, 0x00, msg);
                                            dev.ReadRelayStatus = 1;
                                            break;
                                        }
                                    case "AlarmDelay":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x14, msg);
                                            break;
                                        }
                                    case "AlarmLevels":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x0B, msg);
                                            break;
                                        }
                                    case "FlowSpeedAt4mA":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xAE, msg);
                                            break;
                                        }
                                    case "FlowSpeedAt20mA":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xAF, msg);
                                            break;
                                        }
                                    case "Firmware":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x00, 0x00, msg);
                                            break;
                                        }
                                    case "ZeroReference":
                                        {
                                            // Zero and span reads use the second data byte to
                                            // select the phase: 0 for zero and 1 for span, as in
                                            // the two cases below.
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x1e, 0x00, msg);
                                            break;
                                        }
                                    case "ZeroResult":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x1f, 0x00, msg);
                                            break;
                                        }
                                    case "SpanReference":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x1e, 0x01, msg);
                                            break;
                                        }
                                    case "SpanResult":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x1f, 0x01, msg);
                                            break;
                                        }
                                    case "Channels":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xA2, msg);
                                            break;
                                        }
                                    case "ModbusSlaveId":
                                        {
                                            returnMessage = InfoStatisticsRequest(dev.Address, 0x16, 0x00, msg);
                                            break;
                                        }
                                    case "PollPeriod":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x77, msg);
                                            break;
                                        }
                                    case "PollCount":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0x78, msg);
                                            break;
                                        }
                                    case "AutoSetupmA":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xCB, msg);
                                            break;
                                        }
                                    case "AutoSetupAB":
                                        {
                                            returnMessage = ParamRead(dev.Address, 0xCA, msg);
                                            break;
                                        }
                                    default:
                                        {
                                            break;
                                        }
                                }
                                break;
                            }
                        // Order per poll: the flash-save flags first, then a new command, but only
                        // when no queued messages remain, then the next queued message. A command
                        // expanded here sends its first message on this same poll.
                        case State.Ready:
                            try
                            {
                                // Set by HandleMessage62_MeasuringData after it queues an auto
                                // setup time read; this poll gets only the plain reply.
                                if(_waitOnePoll == true)
                                {
                                    _waitOnePoll = false;
                                    break;
                                }
                                if (this._SaveDevParamToFlashRequired)
                                {
                                    returnMessage = Command(this.Network.FirstDevice.Address, 0x0B, 0, 0, 0, msg);
                                    this._selectedDevice = this.Network.FirstDevice;
                                }
                                else if (this._SaveMeasParamToFlashRequired)
                                {
                                    returnMessage = Command(this.Network.FirstDevice.Address, 0x15, 0, 0, 0, msg);
                                    this._selectedDevice = this.Network.FirstDevice;
                                }
                                else if (outboundMessageList.Count == 0 && commandList.Count > 0)
                                {
                                    // CommandToQueue may put this command, or a follow-up, back at
                                    // index 1, and removing index 0 right after makes that entry
                                    // the new head. Example: with only this command in the list, a
                                    // requeue appends it, giving two entries, and RemoveAt(0)
                                    // leaves the requeued one.
                                    Command cmd = commandList[0];
                                    this.CommandToQueue(cmd);
                                    this.commandList.RemoveAt(0);
                                    // If the command queued nothing, HandleQueue's read of index 0
                                    // throws; the catch below then leaves returnMessage null, and
                                    // the poll gets the plain reply.
                                    returnMessage = HandleQueue(msg);                                    
                                }
                                else if (outboundMessageList.Count > 0)
                                {
                                    returnMessage = HandleQueue(msg);                                    
                                }
                            }
                            catch (Exception ex)
                            {
                                ;
                            }
                            break;
                        default:
                            break;
                    }
                }

                try // Just break poll
                {
                    if (returnMessage == null)
                    {
                        // Data byte 2 is the code that HandleMessage255_GeneralResponse treats as
                        // "done". SendMessage does not record type 0xFF messages, so this reply is
                        // never resent.
                        byte[] data = new byte[1];
                        data[0] = 2;
                        returnMessage = new Message(0xFF, data, msg);
                    }
                }
                catch (Exception ex)
                {
                    ;
                }
                // Break poll with reply message or message from queue
                try
                {
                    // All answers leave through SendMessage, which records each request for
                    // resending.
                    SendMessage(returnMessage);
                }
                catch (Exception ex)
                {
                    ;
                }
            }
            catch (Exception ex)
            {
                ;
            }
        }

        /// <summary>
        /// Prepares message from command queue
        /// </summary>
        private Message HandleQueue(Message inMsg)
        {
            // Turns the head QueueMessage into a Message addressed to its target and built from
            // the poll. The entry is removed only after its bytes have been built. Sending a 0x09
            // message also resets the model through NewNetwork, so the search starts again after
            // the routing table is cleared.
            QueueMessage msgFromQueue = outboundMessageList[0];
            Message returnMessage = new Message(msgFromQueue.MessageType, msgFromQueue.Data, inMsg);

            try
            {
                returnMessage.TargetAddress = msgFromQueue.Target;
                returnMessage.ToByteArray();
                outboundMessageList.RemoveAt(0);
                if (msgFromQueue.MessageType == 0x09) NewNetwork();
                return returnMessage;
            }
            catch (Exception ex) { ;}
            return returnMessage;
        }

        /// <summary>
        /// Create reply for routing row inforamtion
        /// </summary>
        private Message RoutingTableRowRead(int routingTableRow, int target, Message oldMsg)
        {
            // Type 0x05 with the row number as its only data byte; the byte cast wraps, so row 256
            // would go out as 0.
            byte[] data = new byte[1] { (byte)routingTableRow };
            Message returnMessage = new Message(0x05, data, oldMsg);
            returnMessage.TargetAddress = target;
            // Every request built by these helpers names the first device as the receiver and the
            // wanted device as the target.
            returnMessage.ReceiverAddress = Network.FirstDevice.Address;
            returnMessage.ToByteArray();
            return returnMessage;
        }

        /// <summary>
        /// Create reply to devicestatus request (DiagPoll) from amount of times the device has been polled
        /// </summary>
        private Message InfoStatisticsRequest(int target, int data0, int data1, Message oldMsg)
        {
            // Two data bytes: the info item and a sub-index, which zero/span reads use to select
            // the phase. The answer comes back as type 0x1B.
            byte[] data = new byte[2];
            data[0] = (byte)data0;
            data[1] = (byte)data1;
            Message msg = new Message(0x1A, data, oldMsg);
            msg.TargetAddress = target;
            msg.ReceiverAddress = Network.FirstDevice.Address;
            msg.ToByteArray();
            return msg;
        }

        /// <summary>
        /// Create reply message for Tracer (Message 94)
        /// </summary>
        private Message Tracer(int target, Message oldMsg)
        {
            // Eleven zero bytes as payload; the answer comes back as type 0x5F.
            byte[] data = new byte[11];
            Message msg = new Message(0x5E, data, oldMsg);
            msg.TargetAddress = target;
            msg.ReceiverAddress = Network.FirstDevice.Address;
            msg.ToByteArray();
            return msg;
        }

        private Message ParamRead(int target, int parameter, Message oldMsg)
        {
            // Byte 0 is 0 and byte 1 the parameter id. The answer echoes the id in Data[1], which
            // is how HandleMessage22_ParamValue picks its case.
            byte[] data = new byte[2] { 0x00, (byte)parameter };
            Message returnMessage = new Message(0x15, data, oldMsg);
            returnMessage.TargetAddress = target;
            returnMessage.ReceiverAddress = this.Network.FirstDevice.Address;
            returnMessage.ToByteArray();
            return returnMessage;
        }

        private Message PropRead(int target, Message oldMsg)
        {
            // No payload: the Message constructor is given null data.
            Message returnMessage = new Message(0x18, null, oldMsg);
            returnMessage.TargetAddress = target;
            returnMessage.ReceiverAddress = this.Network.FirstDevice.Address;
            returnMessage.ToByteArray();
            return returnMessage;
        }

        private Message Command(int target, int cmd, byte d1, byte d2, byte d3, Message oldMsg)
        {
            // Four bytes, the command code and three arguments, sent as type 0x3C with the first
            // device as both target and receiver.
            byte[] data = new byte[4] { (byte)cmd, d1, d2, d3 };
            Message returnMessage = new Message(0x3C, data, oldMsg);
            returnMessage.TargetAddress = this.Network.FirstDevice.Address;
            returnMessage.ReceiverAddress = this.Network.FirstDevice.Address;
            returnMessage.ToByteArray();
            return returnMessage;
        }
        #region handle Laser telegram

        private void HandleMessage62_MeasuringData(Message msg)
        {
            // Measuring telegram: a big-endian 32-bit raw value at Data[12], the calibrated value
            // at Data[16] in hundredths, alarm bits at Data[38], and two pairs of 16-bit state
            // words at Data[42] to Data[49]. The status words always go to HandleDeviceStatus,
            // which acts only in Ready; measurements are stored and raised only in Ready.
            Device dev = Network.DeviceArray[msg.OriginAddress];
            if (dev == null) return;

            int tcLSB = (msg.Data[12] << 24) + (msg.Data[13] << 16) + (msg.Data[14] << 8) + msg.Data[15];
            // A negative calibrated value is treated as missing and stored and reported as NaN;
            // otherwise the value is divided by 100, so 2550 becomes 25.5.
            int tcCalibLSB = (msg.Data[16] << 24) + (msg.Data[17] << 16) + (msg.Data[18] << 8) + msg.Data[19];

            int alarms = (msg.Data[38] << 24) + (msg.Data[39] << 16) + (msg.Data[40] << 8) + msg.Data[41];

            int state1Low = (msg.Data[42] << 8) + msg.Data[43];
            int state1High = (msg.Data[44] << 8) + msg.Data[45];

            int state2Low = (msg.Data[46] << 8) + msg.Data[47];
            int state2High = (msg.Data[48] << 8) + msg.Data[49];

            HandleDeviceStatus(dev, alarms, state1Low, state1High, state2Low, state2High);

            if (_state == State.Ready)
            {
                try
                {
                    DateTime time = DateTime.Now;
                    // The row is added under a lock on the table, so readers on other threads have
                    // to lock the same object to see a consistent table.
                    lock (dev.Measurement) // lock measurement-datatable
                    {
                        dev.Measurement.Rows.Add(DateTime.Now, tcLSB, tcCalibLSB >= 0 ? tcCalibLSB / 100f : double.NaN);
                    }
                    this.Measurement?.Invoke(dev.ID.ToString(), time, tcLSB, tcCalibLSB >= 0 ? tcCalibLSB / 100f : double.NaN);
                }
                catch(Exception ex)
                {
                    ;
                }
            }

            if (_selectedDevice != null)
            {
                // While the selected device runs auto setup, each telegram queues a remaining-time
                // read and sets _waitOnePoll, so the next Ready poll sends only the plain reply.
                // SendCommand refuses a read that is still waiting, so telegrams do not pile up
                // copies.
                if (_selectedDevice.ID.Equals(dev.ID) && dev.AutoSetupRunning)
                {
                    SendCommand(new Command(_selectedDevice.ID.ToString(), CommandType.ReadAutoSetupTime, null, false));
                    _waitOnePoll = true;
                }
            }
        }

        /// <summary>
        /// Decodes the status bits into the device's alarm dictionary and flags, then reacts to two
        /// transitions: auto setup going from running to stopped queues calibration, mA calibration
        /// and alarm level reads, and zero/span going from running to stopped queues a results
        /// read. Does nothing outside Ready.
        /// </summary>
        private void HandleDeviceStatus(Device dev, int alarms, int state1Low, int state1High, int state2Low, int state2High)
        {
            if (this._state != State.Ready)
                return;


            // state1Low bits: 4 auto setup running (read further down), 5 auto setup alarm, 10 mA
            // fixed, 12 mA measurement, 14 boot check.
            dev.AlarmDictionary["AutoSetup"] = (state1Low & 0b00000000000000000000000000100000) > 0;
            dev.AlarmDictionary["BootCheck"] = (state1Low & 0b00000000000000000100000000000000) > 0;
            dev.mAFixed = (state1Low & 0b00000000000000000000010000000000) > 0;
            dev.mAMeasurement = (state1Low & 0b00000000000000000001000000000000) > 0;
            // state1High bits used here: 1 RF link, 14 zero/span running, 15 zero/span failed.
            dev.ZeroSpanFailed = (state1High & 0b00000000000000001000000000000000) > 0;

            // Alarm bits 0 to 21 each set one dictionary entry; for example, 0x0A sets
            // Signal2Output (bit 1) and Relay1Output (bit 3) and clears the others.
            dev.AlarmDictionary["Signal1Output"] = (alarms & 0b00000001) > 0;
            dev.AlarmDictionary["Signal2Output"] = (alarms & 0b00000010) > 0;
            dev.AlarmDictionary["Signal3Output"] = (alarms & 0b00000100) > 0;
            dev.AlarmDictionary["Relay1Output"] = (alarms & 0b00001000) > 0;
            dev.AlarmDictionary["Relay2Output"] = (alarms & 0b00010000) > 0;
            dev.AlarmDictionary["relay3Output"] = (alarms & 0b00100000) > 0;
            dev.AlarmDictionary["mANamurLow"] = (alarms & 0b01000000) > 0;
            dev.AlarmDictionary["mANamurHigh"] = (alarms & 0b10000000) > 0;
            dev.AlarmDictionary["Input1NamurLow"] = (alarms & 0b100000000) > 0;
            dev.AlarmDictionary["Input1NamurHigh"] = (alarms & 0b1000000000) > 0;
            dev.AlarmDictionary["Input2NamurLow"] = (alarms & 0b10000000000) > 0;
            dev.AlarmDictionary["Input2NamurHigh"] = (alarms & 0b100000000000) > 0;
            dev.AlarmDictionary["Input3NamurLow"] = (alarms & 0b1000000000000) > 0;
            dev.AlarmDictionary["Input3_NamurHigh"] = (alarms & 0b10000000000000) > 0;
            dev.AlarmDictionary["PeltierTemp"] = (alarms & 0b100000000000000) > 0;
            dev.AlarmDictionary["BoardTemp"] = (alarms & 0b1000000000000000) > 0;
            dev.AlarmDictionary["Fan"] = (alarms & 0b10000000000000000) > 0;
            dev.AlarmDictionary["Humidity"] = (alarms & 0b100000000000000000) > 0;
            dev.AlarmDictionary["ADC"] = (alarms & 0b1000000000000000000) > 0;
            dev.AlarmDictionary["Zero"] = (alarms & 0b10000000000000000000) > 0;
            dev.AlarmDictionary["Span"] = (alarms & 0b100000000000000000000) > 0;
            dev.AlarmDictionary["GasFlow"] = (alarms & 0b1000000000000000000000) > 0;

            bool rfLink = (state1High & 0b10) != 0;

            // The channel is decided only once, while it is still Unknown: RF when state1High bit
            // 1 is set, otherwise USB.
            if (dev.ComChannel == Channel.Unknown)
            {
                dev.ComChannel = rfLink ? Channel.RF : Channel.USB;
                this.ComChannelUpdate?.Invoke(this._portName, dev.ID.ToString(), rfLink ? Channel.RF : Channel.USB);
                Console.WriteLine("Comchannelupdated");
            }

            bool autoSetupRunning = (state1Low & 0b00000000000000000000000000010000) > 0;
            // Reacts to the edge, not the level: the reads are queued once, on the telegram where
            // the running bit drops.
            if (dev.AutoSetupRunning == true && autoSetupRunning == false) // Finished AutoSetup
            {
                SendCommand(new Command(dev.ID.ToString(), CommandType.ReadCalibration, null, false));
                SendCommand(new Command(dev.ID.ToString(), CommandType.ReadmACalibration, null, false));
                SendCommand(new Command(dev.ID.ToString(), CommandType.ReadAlarmLevels, null, false));
            }
            dev.AutoSetupRunning = autoSetupRunning;

            bool zeroSpanRunning = (state1High & 0b00000000000000000100000000000000) > 0;

            // Same edge rule for zero/span: the four result reads are queued once, when the
            // running bit clears.
            if (dev.ZeroSpanRunning == true && zeroSpanRunning == false) //Finished ZeroSpan
            {
                SendCommand(new Command(dev.ID.ToString(), CommandType.ReadZeroSpanResults, null, false));
            }
            dev.ZeroSpanRunning = zeroSpanRunning;
            this.DeviceStateUpdate?.Invoke(dev.ID.ToString());
        }
        #endregion

        private void HandleMessage93_EchoReply(Message msg)
        {
            Device dev = Network.DeviceArray[msg.OriginAddress];
            // Counts echo replies against the counter that the Echo command resets, so after a
            // batch the count can be compared with the number of echoes sent.
            dev.EchoCounter++;
        }

        /// <summary>
        /// Handle TracerResult (Message 95)
        /// </summary>
        private void HandleMessage95_TracerReply(Message msg)
        {

            Console.WriteLine("Tracer reply received");
            // During the search the reply completes the "Route" property of the device being
            // searched; in Ready it only updates the route data.
            if (_state != State.Ready)
            {
                Network.DeviceToSearch.PropertiesToSearch.Remove("Route");
            }
            _lastMessageSent = null;
            // Data[0] is the number of addresses and Data[1..n] the addresses along the route,
            // ending with the traced device. Example: 3, 1, 4, 7 gives the route "1-4-7", parent 4
            // and own address 7, and DeviceParents[7] on the first device becomes "4^^^^7: name
            // (serial)". A route with a single address changes nothing.
            int numDevices = msg.Data[0];
            try
            {
                if (numDevices > 1)
                {
                    string routeStr = "";
                    for (int i = 0; i < numDevices; i++)
                    {
                        routeStr = routeStr + msg.Data[i + 1] + "-";
                    }
                    // Removes the trailing dash; the split that follows only serves to pick out
                    // the last two addresses.
                    routeStr = routeStr.Remove(routeStr.Length - 1);
                    string[] route = routeStr.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    int parentOrigin = Int32.Parse(route[route.Length - 2]);
                    int ownAddress = Int32.Parse(route.Last());
                    Device innerDev = this.Network.DeviceArray[ownAddress];
                    innerDev.Route = routeStr;
                    this.Network.FirstDevice.DeviceParents[ownAddress] = parentOrigin.ToString() + "^^^^" + ownAddress.ToString() + ": " + innerDev.Name + " (" + innerDev.Serial + ")";
                }
            }
            catch (Exception ex)
            {
                // Rethrown to ReadMessage, whose catch ends processing of this frame.
                throw;
            }
        }

        /// <summary>
        /// Handle General response (Message 255)
        /// </summary>
        private void HandleMessage255_GeneralResponse(Message msg)
        {

            // General response. In Search and DeviceSearch it concerns the device being searched,
            // in Ready _selectedDevice, and in other states no device. Data[0] is the result code.
            // Most codes clear _lastMessageSent so the next poll moves on; busy (6) keeps it, so
            // the resend path sends the request again.
            Device dev = null;
            if (this.State == State.DeviceSearch || this.State == State.Search)
            {
                dev = this.Network.DeviceToSearch;
            }
            else if (this.State == State.Ready)
            {
                dev = _selectedDevice;
            }
            string s = "";
            switch (msg.Data[0])
            {
                case 0x01: // Ok response
                    s = "ok";
                    _lastMessageSent = null;
                    break;
                case 0x02: // Setup/Update complete
                    s = "done";
                    _lastMessageSent = null;
                    break;
                case 0x03: // Type 3 failed
                    Console.WriteLine("Failed received");
                    s = "failed";
                    if (this.State == State.DeviceSearch || this.State == State.Search)
                    {
                        // A failed request during the search empties the device's property list,
                        // which ends that device's search without further requests.
                        dev.PropertiesToSearch.Clear();
                        dev.Connected = false;
                    }
                    if(dev != null)
                    {
                        if (dev.Connected == true)
                        {
                            dev.Connected = false;
                            dev.LastMessage = DateTime.MinValue;
                            this.DeviceConnectionChanged?.Invoke(dev.ID.ToString(), false);
                        }
                    }

                    _lastMessageSent = null;
                    break;
                case 0x04: // Illegal request
                    Console.WriteLine("Illegal request received");
                    s = "illegal request";
                    if (this.State == State.DeviceSearch || this.State == State.Search)
                    {
                        // Illegal request: only the property at the head is skipped, and the
                        // search continues with the next one.
                        dev.PropertiesToSearch.RemoveAt(0);
                    }
                    _lastMessageSent = null;
                    break;
                case 0x05: // All requests which are not handled
                    // A 0x3C command starting with 0xFD is what the Disconnect command queues;
                    // when the device answers it with "not supported", the device is marked with
                    // address 0xFF, as the Disconnect case itself does.
                    if (_lastMessageSent.Type == 0x3C && _lastMessageSent.Data[0] == 0xFD)
                    {
                        this.Network.DeviceArray[_lastMessageSent.TargetAddress].Address = 0xFF;
                        DeviceUpdated?.Invoke(this.Network.DeviceArray[_lastMessageSent.TargetAddress].ID.ToString(), "Address");
                    }
                    Console.WriteLine("Not supported received");
                    s = "not supported";
                    _lastMessageSent = null;
                    break;
                case 0x06: // All requests which are not specified when device is bust
                    Console.WriteLine("Busy received");
                    s = "busy";
                    break;
                case 0x07: // All routing table requests if no routing entry is found
                    s = "no entry in routing table";
                    // An empty routing row still moves the row counter on and ends the request, so the
                    // search does not ask for the same row again.
                    if (this.State == State.RoutingTableSearch)
                    {
                        this.Network.RoutingTableRow++;
                    }
                    _lastMessageSent = null;
                    break;
                case 0x08: // Access denied
                    s = "access denied";
                    this.MessageFromDevice?.Invoke(this._portName, dev.Name + " (" + dev.Serial + ")", "Access denied!");

                    _lastMessageSent = null;
                    // Keeps only queued messages of types 21, 24 and 26 (0x15, 0x18 and 0x1A, the
                    // types ParamRead, PropRead and InfoStatisticsRequest build) and 0x22 (built
                    // by the lock and password commands); every other queued message is dropped.
                    this.outboundMessageList.RemoveAll(p => p.MessageType != 21 && p.MessageType != 24 && p.MessageType != 26 && p.MessageType != 0x22);
                    break;
                default:
                    break;
            }

            // Codes 1 and 2 are routine answers and are not sent to the console event.
            if(msg.Data[0] > 2)
            {
                this.MessageToConsole.Invoke(this._portName, "Message 255: " + s);
            }
        }

        /// <summary>
        /// Send message to device.
        /// </summary>
        private void SendMessage(Message msg)
        {
            // The bytes are built before the write. If the write throws, the error is swallowed
            // and _lastMessageSent keeps its earlier value. Every message except type 0xFF becomes
            // the pending request, queued writes and commands included, so they are resent too
            // until a reply or general response clears it.
            msg.ToByteArray();
            try
            {
                this.port.Write(msg.MessageData, 0, msg.MessageData.Length);
                _lastMessageSent = msg.Type == 0xFF ? null : msg;

            }
            catch (Exception ex)
            {
                ;
            }
        }

        /// <summary>
        /// Check correctness of data received
        /// </summary>
        private uint calculateCRC(byte[] crcData, int crcLength)
        {
            // CRC-16 with the reflected polynomial 0xA001 and start value 0xFFFF (the
            // CRC-16/MODBUS form), worked bit by bit, low bit first. ReadMessage runs it over a
            // frame including its CRC bytes, where an intact frame gives 0.
            uint crcValue = 0xFFFF;

            for (int index = 0; index < crcLength; index++)
            {
                // Each byte is XORed into the low byte of the register, then eight shift steps
                // apply the polynomial whenever a 1 bit falls out at the bottom.
                crcValue ^= crcData[index];

                for (int bit = 0; bit < 8; bit++)
                {
                    uint carryFlag = crcValue & 1;
                    crcValue >>= 1;
                    if (carryFlag == 1)
                    {
                        crcValue ^= 0xA001;
                    }
                }
            }
            return crcValue;
        }

        public void SendCommand(Command cmd)
        {
            // Adds to commandList unless an equal Command is already waiting; what counts as equal
            // is defined by Command. Nothing is sent here: the Ready poll expands the command
            // later. HandleMessage62_MeasuringData and HandleDeviceStatus queue their follow-up
            // reads through this method too.
            Console.WriteLine("Commandlist length: " + commandList.Count.ToString());
            if (!commandList.Contains(cmd))
            {
                Console.WriteLine("Commandlist doesn't contain command");
                this.commandList.Add(cmd);
                MessageToConsole(_portName, "Added " + cmd.Type.ToString() + " to queue. Queue length (" + commandList.Count.ToString() + ").");
            }
            else
            {
                MessageToConsole(_portName, "Command already exists in queue. Please wait.");
            }
        }

        public void CommandToQueue(Command cmd)
        {
            // Turns one Command into device messages appended to outboundMessageList for its
            // target, which is looked up by ID in DeviceDictionary; an unknown target queues
            // nothing. Save commands queue their writes and, when asked, flash saves, then usually
            // jump with goto to the matching read, so the new values are read back. Some cases put
            // commands back into commandList, relying on the Ready poll to remove index 0
            // afterwards. Exceptions are rethrown to the poll handler.
            int step = 0;
            try
            {
                QueueMessage msg = null;

                Console.WriteLine("Check " + step++);
                Console.WriteLine("Contains: " + this.Network.DeviceDictionary.ContainsKey(cmd.Target).ToString());

                if (this.Network.DeviceDictionary.ContainsKey(cmd.Target))
                {
                    Console.WriteLine("Count: " + this.Network.DeviceDictionary.Count.ToString());


                    Console.WriteLine("Check " + step++);
                    // targetBoard is the device's address: the index into DeviceArray and the
                    // target of each QueueMessage below.
                    int targetBoard = this.Network.DeviceDictionary[cmd.Target];
                    Device dev = this.Network.DeviceArray[targetBoard];

                    Console.WriteLine("Check " + step++);
                    switch (cmd.Type)
                    {
                        // Applies a whole parameter set from object slots. A null slot skips its
                        // group or, inside a group, falls back to the device's current value.
                        // Slots: 0-1 regression, 2-5 multipoint flag, count, X and Y, 6-8 mA
                        // count, X and Y, 9 name, 10 averaging value, 14 and 17-19 relays and mA
                        // mode, 20 alarm delay, 22-23 and 25-26 alarm levels, 27-29 flow, 30-33
                        // auto setup factors.
                        case CommandType.FromFile:
                            {
                                if (cmd.Data[0] != null && cmd.Data[1] != null)
                                {
                                    // The slots hold boxed doubles, so they are unboxed as double
                                    // before being narrowed to float; a boxed float in these slots
                                    // would throw InvalidCastException.
                                    float min = (float)(double)cmd.Data[0];
                                    float max = (float)(double)cmd.Data[1];
                                    byte[] outData = new byte[5];
                                    // Parameters 0xA7 and 0xA8 are the ones
                                    // HandleMessage22_ParamValue reads back as RegressionA and
                                    // RegressionB, written here as big-endian floats after the id
                                    // byte.
                                    outData[0] = 0xA7;

                                    byte[] valueBytes = BitConverter.GetBytes(min);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    outData = new byte[5];
                                    outData[0] = 0xA8;
                                    valueBytes = BitConverter.GetBytes(max);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                    // Command 0x38 is queued only for a positive first value, just
                                    // as CalculateMultiPoints queues it only for a non-zero B.
                                    if(min > 0)
                                    {
                                        msg = new QueueMessage(targetBoard, 60, new byte[] { 0x38, 0, 0, 0 });
                                        this.outboundMessageList.Add(msg);
                                    }


                                    // This flash save follows the regression writes; when
                                    // SaveToFlash is set, a second one is queued at the end, after
                                    // all the other groups.
                                    if (cmd.SaveToFlash)
                                        this.SaveToFlash(targetBoard);
                                }

                                // Multi calibration
                                // multi X
                                // multi Y
                                if (cmd.Data[2] != null || cmd.Data[3] != null || cmd.Data[4] != null || cmd.Data[5] != null)
                                {
                                    // Calibration enabled
                                    byte[] outData = new byte[2] { 0x07, 0x00 };
                                    // Calibration is switched off (0x07 then 0) before the count
                                    // and the tables are written, and switched on again at the end
                                    // only when the flag says so.
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    // multipoint count
                                    outData = new byte[2] { 0x08, (byte)(int)(cmd.Data[3] ?? dev.MultipointCount) };
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    // multi x data
                                    outData = new byte[41];
                                    // One id byte plus ten 4-byte slots makes 41 bytes; only the
                                    // first count slots are filled and the rest stay zero.
                                    outData[0] = 0x09;
                                    int[] multiX = (int[])(cmd.Data[4] ?? dev.MultipointXValues);
                                    for (int i = 0; i < (int)(cmd.Data[3] ?? dev.MultipointCount); i++)
                                    {
                                        int datIndex = (1 + (4 * i));
                                        outData[datIndex] = (byte)(multiX[i] >> 24);
                                        outData[datIndex + 1] = (byte)(multiX[i] >> 16);
                                        outData[datIndex + 2] = (byte)(multiX[i] >> 8);
                                        outData[datIndex + 3] = (byte)(multiX[i] & 0xFF);
                                    }
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    // multi y data
                                    outData = new byte[41];
                                    outData[0] = 0x0A;
                                    // Device Y values are floats, so they are scaled back to
                                    // hundredths: 12.34 becomes 1234, the unit
                                    // HandleMessage22_ParamValue divides by.
                                    int[] multiY = (int[])(cmd.Data[5] ?? Array.ConvertAll(dev.MultipointYValues, v => (int)Math.Round(v * 100)));
                                    for (int i = 0; i < (int)(cmd.Data[3] ?? dev.MultipointCount); i++)
                                    {
                                        byte[] valueBytes = BitConverter.GetBytes(multiY[i]);
                                        Array.Reverse(valueBytes);
                                        int datIndex = (1 + (4 * i));
                                        Array.Copy(valueBytes, 0, outData, datIndex, 4);
                                    }
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    if((bool)(cmd.Data[2] ?? dev.MultiCalibration))
                                    {
                                        outData = new byte[2] { 0x07, 0x01 };
                                        msg = new QueueMessage(targetBoard, 0x14, outData);
                                        this.outboundMessageList.Add(msg);
                                    }
                                }

                                // mA calib
                                // mA X
                                // mA Y
                                if (cmd.Data[6] != null && cmd.Data[7] != null && cmd.Data[8] != null)
                                {
                                    // The mA group needs all three slots at once and has no
                                    // fallback to device values; X and Y are written as big-endian
                                    // ints.
                                    byte[] outData = new byte[2] { 0x0C, (byte)(int)cmd.Data[6] };
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    // x data
                                    outData = new byte[41];
                                    outData[0] = 0x0D;
                                    int[] x = (int[])cmd.Data[7];
                                    for (int i = 0; i < (int)cmd.Data[6]; i++)
                                    {
                                        byte[] b = BitConverter.GetBytes(x[i]);
                                        Array.Reverse(b);
                                        int datIndex = (1 + (4 * i));
                                        Array.Copy(b, 0, outData, datIndex, 4);
                                    }
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    // y data
                                    outData = new byte[41];
                                    outData[0] = 0x0E;
                                    int[] y = (int[])cmd.Data[8];
                                    for (int i = 0; i < (int)cmd.Data[6]; i++)
                                    {
                                        byte[] b = BitConverter.GetBytes(y[i]);
                                        Array.Reverse(b);
                                        int datIndex = (1 + (4 * i));
                                        Array.Copy(b, 0, outData, datIndex, 4);
                                    }
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }

                                if (cmd.Data[9] != null)
                                {
                                    byte[] dataSaveName = new byte[32];
                                    // The name fills a 32-byte block that stays zero after the
                                    // text, so up to 32 characters fit; a longer name makes
                                    // Array.Copy throw.
                                    Array.Copy(Encoding.ASCII.GetBytes((string)cmd.Data[9]), 0, dataSaveName, 0, ((string)cmd.Data[9]).Length);
                                    msg = new QueueMessage(targetBoard, 0x11, dataSaveName);
                                    this.outboundMessageList.Add(msg);
                                }

                                Console.WriteLine("cmd.data.length: " + cmd.Data.Length.ToString());
                                if (cmd.Data[10] != null)
                                {
                                    // The value is written as given: 300 goes out as 01 2C and
                                    // reads back through HandleMessage22_ParamValue as 30.0.
                                    int interval = (int)cmd.Data[10];
                                    byte[] outData = new byte[3];
                                    outData[0] = 0x01;
                                    outData[1] = (byte)(interval >> 8);
                                    outData[2] = (byte)(interval & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }
                                if (cmd.Data[14] != null || cmd.Data[17] != null || cmd.Data[18] != null || cmd.Data[19] != null)
                                {
                                    // Missing relay slots take the current status, where 2 means
                                    // automatic, -1 manual with an unknown state, and 0 or 1 a
                                    // manual state.
                                    int relay1 = (int)(cmd.Data[14] ?? dev.Relay1Status);
                                    int relay2 = (int)(cmd.Data[17] ?? dev.Relay2Status);
                                    // mAMode is 2 to run auto setup, 0 for a fixed mA output, and
                                    // int.MinValue for no change.
                                    int mAMode = (bool)(cmd.Data[19] ?? false) ? 2 : ((bool)(cmd.Data[18] ?? false) ? 0 : int.MinValue);

                                    // Relay changes need the device's current signal control
                                    // source to change only the manual/auto bits. If it is not
                                    // known yet, a read is queued and the command is put back
                                    // second in the list. It runs again after the read reply has
                                    // arrived; the entries written above are cleared first, so
                                    // their writes are not queued twice.
                                    if (dev.SignalControlSource == null)
                                    {
                                        if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                        {
                                            byte[] data = new byte[] { 0x00, 0x16 };
                                            msg = new QueueMessage(targetBoard, 0x15, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                        else
                                        {
                                            byte[] data = new byte[] { 0x00, 0x03 };
                                            msg = new QueueMessage(targetBoard, 0x15, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                        // Only slots 0 to 10 are cleared. The break also skips
                                        // this pass's later groups and its final flash save; those
                                        // run when the command comes back.
                                        Array.Clear(cmd.Data, 0, 11);
                                        if (commandList.Count > 1)
                                            this.commandList.Insert(1, cmd);
                                        else
                                            commandList.Add(cmd);
                                        break;
                                    }

                                    // Bit 3 of each relay's source byte is the manual flag.
                                    // Automatic (2) keeps only the low three bits, so 0x0A becomes
                                    // 0x02; any other value sets the flag, so 0x02 becomes 0x0A.
                                    // Both relays are rewritten in the same write.
                                    if (relay1 != int.MinValue)
                                    {
                                        byte[] data = new byte[dev.SignalControlSource.Length + 1];
                                        Array.Copy(dev.SignalControlSource, 0, data, 1, dev.SignalControlSource.Length);
                                        // Curve and monitor boards use 16-bit words, so buffer
                                        // bytes 2 and 4 hold the flag bytes; the other layout has
                                        // them at bytes 1 and 2.
                                        if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                        {
                                            data[0] = 0x16;
                                            if (relay1 == 2)
                                                data[2] = (Byte)(data[2] & 0b00000111);
                                            else
                                                data[2] = (Byte)(data[2] | 0b00001000);

                                            if (relay2 == 2)
                                                data[4] = (Byte)(data[4] & 0b00000111);
                                            else
                                                data[4] = (Byte)(data[4] | 0b00001000);
                                        }
                                        else
                                        {
                                            data[0] = 0x03;
                                            if (relay1 == 2)
                                                data[1] = (Byte)(data[1] & 0b00000111);
                                            else
                                                data[1] = (Byte)(data[1] | 0b00001000);

                                            if (relay2 == 2)
                                                data[2] = (Byte)(data[2] & 0b00000111);
                                            else
                                                data[2] = (Byte)(data[2] | 0b00001000);
                                        }

                                        msg = new QueueMessage(targetBoard, 0x14, data);
                                        this.outboundMessageList.Add(msg);

                                        // Make sure that the devices are connected to each other.
                                        if (relay1 < 2 && relay1 > -1)
                                        {
                                            // A manual state of 0 or 1 is also sent as command
                                            // 0x1E, with the relay number and the state as
                                            // arguments.
                                            data = new byte[4];
                                            data[0] = 0x1E;
                                            data[1] = 0x01;
                                            data[2] = (byte)relay1;

                                            msg = new QueueMessage(targetBoard, 0x3C, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                        if(relay2 < 2 && relay2 > -1)
                                        {
                                            data = new byte[4];
                                            data[0] = 0x1E;
                                            data[1] = 0x02;
                                            data[2] = (byte)relay2;

                                            msg = new QueueMessage(targetBoard, 0x3C, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                    }

                                    if (mAMode == 2)
                                    {
                                        // run Autosetup
                                        byte[] data = new byte[4];
                                        data[0] = 0x21;
                                        QueueMessage msg2 = new QueueMessage(targetBoard, 0x3C, data);
                                        this.outboundMessageList.Add(msg2);
                                    }
                                    else if (mAMode == 0) // Set to fixed. New mA value
                                    {
                                        // Fixed mode on this path always sends 400, that is 4.00
                                        // in the hundredths unit SaveRelays uses.
                                        int mALevel = 400;
                                        byte[] data = new byte[4];
                                        data[0] = 0x1F;
                                        data[1] = (byte)(mALevel >> 8);
                                        data[2] = (byte)(mALevel & 0xFF);
                                        data[3] = 0;
                                        QueueMessage msg2 = new QueueMessage(targetBoard, 0x3C, data);
                                        this.outboundMessageList.Add(msg2);
                                    }
                                }
                                if (cmd.Data[20] != null)
                                {
                                    // One debounce value goes to both 0x14 and 0x15, the same
                                    // parameter pair SaveAlarmDelay writes.
                                    int debounce = (int)cmd.Data[20];
                                    byte[] outData = new byte[3];
                                    outData[0] = 0x14;
                                    outData[1] = (byte)(debounce >> 8);
                                    outData[2] = (byte)(debounce & 0xFF);

                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    // ALARM 2
                                    outData = new byte[3];
                                    outData[0] = 0x15;
                                    outData[1] = (byte)(debounce >> 8);
                                    outData[2] = (byte)(debounce & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                }
                                if (cmd.Data[22] != null || cmd.Data[23] != null || cmd.Data[25] != null || cmd.Data[26] != null)
                                {
                                    byte[] outData;
                                    // The buffer is 29 bytes for TB_CURVE and 9 otherwise; only
                                    // bytes 0 to 8 are filled, and the rest stay zero.
                                    if (this._selectedDevice.Type == DevType.TB_CURVE)
                                    {
                                        outData = new byte[29];
                                    }
                                    else
                                    {
                                        outData = new byte[9];
                                    }

                                    
                                    // Scaling follows the multipoint flag from slot 2 if given,
                                    // otherwise the selected device's flag. Calibrated levels go
                                    // out multiplied by 100 and rounded (25.0 becomes 2500); raw
                                    // levels are truncated to int.
                                    bool multiCalib = cmd.Data[2] != null ? (bool)cmd.Data[2] : this._selectedDevice.MultiCalibration;
                                    outData[0] = 0x0B;

                                    byte[] levelBytes;

                                    levelBytes = BitConverter.GetBytes(multiCalib ? (int)Math.Round((double)(cmd.Data[22] ?? dev.AlarmACalib) * 100) : (int)(double)(cmd.Data[23] ?? dev.AlarmAIEU));
                                    Array.Reverse(levelBytes);
                                    Array.Copy(levelBytes, 0, outData, 1, 4);

                                    levelBytes = BitConverter.GetBytes(multiCalib ? (int)Math.Round((double)(cmd.Data[25] ?? dev.AlarmBCalib) * 100) : (int)(double)(cmd.Data[26] ?? dev.AlarmBIEU));
                                    Array.Reverse(levelBytes);
                                    Array.Copy(levelBytes, 0, outData, 5, 4);

                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }
                                if (cmd.Data[27] != null || cmd.Data[28] != null || cmd.Data[29] != null)
                                {
                                    byte[] data = new byte[2];
                                    data[0] = 0x35;
                                    // Flow enable is a 0x17 write with id 0x35; a missing or NaN
                                    // speed skips that speed's write.
                                    data[1] = (byte)((bool)(cmd.Data[27] ?? dev.FlowEnabled) ? 0x01 : 0x00);
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);

                                    if (!Single.IsNaN((float)(cmd.Data[28] ?? float.NaN)))
                                    {
                                        float flowSpeedAt4mA = (float)cmd.Data[28];
                                        byte[] outData = new byte[5];
                                        outData[0] = 0xAE;
                                        byte[] valueBytes = BitConverter.GetBytes(flowSpeedAt4mA);
                                        Array.Reverse(valueBytes);
                                        Array.Copy(valueBytes, 0, outData, 1, 4);
                                        msg = new QueueMessage(targetBoard, 0x14, outData);
                                        this.outboundMessageList.Add(msg);
                                    }
                                    if (!Single.IsNaN((float)(cmd.Data[29] ?? float.NaN)))
                                    {
                                        float flowSpeedAt20mA = (float)cmd.Data[29];
                                        byte[] outData = new byte[5];
                                        outData[0] = 0xAF;
                                        byte[] valueBytes = BitConverter.GetBytes(flowSpeedAt20mA);
                                        Array.Reverse(valueBytes);
                                        Array.Copy(valueBytes, 0, outData, 1, 4);
                                        msg = new QueueMessage(targetBoard, 0x14, outData);
                                        this.outboundMessageList.Add(msg);
                                    }
                                }

                                // Autosetup factor 1 and 2
                                if (cmd.Data[30] != null && cmd.Data[31] != null && cmd.Data[32] != null && cmd.Data[33] != null)
                                {
                                    // All four factors are needed. 0xCA carries A then B; 0xCB
                                    // carries slot 33 first and slot 32 second, matching
                                    // HandleMessage22_ParamValue, which stores the first 0xCB
                                    // float as the low mA factor and the second as the high one.
                                    float autoSetupFactorA = (float)cmd.Data[30];
                                    float autoSetupFactorB = (float)cmd.Data[31];
                                    float autoSetupFactormAH = (float)cmd.Data[32];

                                    byte[] outData = new byte[9];
                                    outData[0] = 0xCA;
                                    byte[] valueBytes = BitConverter.GetBytes(autoSetupFactorA);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    valueBytes = BitConverter.GetBytes(autoSetupFactorB);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 5, 4);

                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);

                                    outData = new byte[9];
                                    outData[0] = 0xCB;
                                    valueBytes = BitConverter.GetBytes((float)cmd.Data[33]);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    valueBytes = BitConverter.GetBytes(autoSetupFactormAH);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 5, 4);

                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }

                                // The final flash save comes after every group above, so it is
                                // sent after all of this command's writes.
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                break;
                            }
                        // Info 0x13; HandleMessage27_InfoResponse stores the answer as the device
                        // name.
                        case CommandType.ReadName: // ReadName
                            {
                                byte[] data = new byte[2] { 0x13, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        // Parameter 0x01; HandleMessage22_ParamValue stores the answer as the
                        // averaging time.
                        case CommandType.ReadAveragingTime: //ReadAveragingTime
                            {
                                byte[] data = new byte[2] { 0x00, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        // Three reads in order: I/O status (0x06), the relay source parameter
                        // (0x16 or 0x03 by board type), and the live relay state (info 0x12). The
                        // source read sets the auto and manual flags that the live read relies on.
                        case CommandType.ReadRelays: //ReadRelays
                            {
                                byte[] data = new byte[2] { 0x06, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                if(dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                {
                                    data = new byte[] { 0x00, 0x16 };
                                    msg = new QueueMessage(targetBoard, 0x15, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                else
                                {
                                    data = new byte[] { 0x00, 0x03 };
                                    msg = new QueueMessage(targetBoard, 0x15, data);
                                    this.outboundMessageList.Add(msg);
                                }                                
                                data = new byte[] { 0x12, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                dev.ReadRelayStatus = 1;
                                break;
                            }
                        case CommandType.ReadAlarmDelay: //ReadAlarmDelay
                            {
                                byte[] data = new byte[2] { 0x00, 0x14 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadAlarmLevels: //ReadAlarmLevels
                            {
                                byte[] data = new byte[2] { 0x00, 0x0B };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        // PropRead, then parameters 0xAE and 0xAF, which
                        // HandleMessage22_ParamValue stores as the flow speeds at 4 mA and at 20
                        // mA.
                        case CommandType.ReadFlowInfo: // ReadFlowInfo (AE and AF)
                            {
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);

                                byte[] data = new byte[2] { 0x00, 0xAE };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[2] { 0x00, 0xAF };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        // The name, averaging time, relay, alarm delay, alarm level and flow
                        // reads, queued in that order; SaveParameters ends by jumping here.
                        case CommandType.ReadParameters:
                            {
                                // name
                                byte[] data = new byte[2] { 0x13, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);

                                // averaging time
                                data = new byte[2] { 0x00, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);

                                // relays
                                data = new byte[2] { 0x06, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                {
                                    data = new byte[] { 0x00, 0x16 };
                                    msg = new QueueMessage(targetBoard, 0x15, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                else
                                {
                                    data = new byte[] { 0x00, 0x03 };
                                    msg = new QueueMessage(targetBoard, 0x15, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                data = new byte[] { 0x12, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                dev.ReadRelayStatus = 1;

                                // alarm delay
                                data = new byte[2] { 0x00, 0x14 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);

                                // alarm levels
                                data = new byte[2] { 0x00, 0x0B };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);

                                // flow info
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);
                                data = new byte[2] { 0x00, 0xAE };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[2] { 0x00, 0xAF };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SaveName: //SaveName
                            {
                                // Name plus a terminating zero in a 32-byte block, so at most 31
                                // characters fit.
                                string name = (string)cmd.Data[0] + "\0";
                                byte[] dataSaveName = new byte[32];
                                Array.Copy(Encoding.ASCII.GetBytes(name), 0, dataSaveName, 0, name.Length);
                                msg = new QueueMessage(targetBoard, 0x11, dataSaveName);
                                this.outboundMessageList.Add(msg);
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                // Jumps to ReadName so the new name is read back; in Ready that
                                // read also raises ZenvetroDeviceNameUpdate.
                                goto case CommandType.ReadName;
                            }
                        case CommandType.SaveAveragingTime: // SaveAveragingTime
                            {
                                // The value times ten, truncated: 2.5 becomes 25 and goes out as
                                // 00 19.
                                int time = (int)((double)cmd.Data[0] * 10);
                                byte[] outData = new byte[3];
                                outData[0] = 0x01;
                                outData[1] = (byte)(time >> 8);
                                outData[2] = (byte)(time & 0xFF);
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadAveragingTime;
                            }
                        // Slots hold relay 1, relay 2, the mA mode (2 runs auto setup, 0 fixed)
                        // and the fixed mA level as a double; int.MinValue for relay 1 skips the
                        // relay write. Like FromFile, it needs the current source bytes and puts
                        // itself back behind a read when they are not known yet.
                        case CommandType.SaveRelays: // SaveRelays
                            {
                                int relay1 = (int)cmd.Data[0];
                                int relay2 = (int)cmd.Data[1];
                                int mAMode = (int)cmd.Data[2];

                                if (dev.SignalControlSource == null)
                                {
                                    if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                    {
                                        byte[] data = new byte[] { 0x00, 0x16 };
                                        msg = new QueueMessage(targetBoard, 0x15, data);
                                        this.outboundMessageList.Add(msg);
                                    }
                                    else
                                    {
                                        byte[] data = new byte[] { 0x00, 0x03 };
                                        msg = new QueueMessage(targetBoard, 0x15, data);
                                        this.outboundMessageList.Add(msg);
                                    }
                                    // Inserted at index 1 because the Ready poll removes index 0
                                    // right after this returns. The command then runs again once
                                    // the queued source read has gone out.
                                    if (commandList.Count > 1)
                                        this.commandList.Insert(1, cmd);
                                    else
                                        commandList.Add(cmd);
                                    break;
                                }

                                if (relay1 != int.MinValue)
                                {
                                    byte[] data = new byte[dev.SignalControlSource.Length + 1];
                                    Array.Copy(dev.SignalControlSource, 0, data, 1, dev.SignalControlSource.Length);
                                    if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                    {
                                        data[0] = 0x16;
                                        if (relay1 == 2)
                                            data[2] = (Byte)(data[2] & 0b00000111);
                                        else
                                            data[2] = (Byte)(data[2] | 0b00001000);

                                        if (relay2 == 2)
                                            data[4] = (Byte)(data[4] & 0b00000111);
                                        else
                                            data[4] = (Byte)(data[4] | 0b00001000);
                                    }
                                    else
                                    {
                                        data[0] = 0x03;
                                        if (relay1 == 2)
                                            data[1] = (Byte)(data[1] & 0b00000111);
                                        else
                                            data[1] = (Byte)(data[1] | 0b00001000);

                                        if (relay2 == 2)
                                            data[2] = (Byte)(data[2] & 0b00000111);
                                        else
                                            data[2] = (Byte)(data[2] | 0b00001000);
                                    }

                                    msg = new QueueMessage(targetBoard, 0x14, data);
                                    this.outboundMessageList.Add(msg);

                                    // connect control source devices
                                    if (relay1 < 2 && relay1 > -1)
                                    {
                                        data = new byte[4];
                                        data[0] = 0x1E;
                                        data[1] = 0x01;
                                        data[2] = (byte)relay1;

                                        msg = new QueueMessage(targetBoard, 0x3C, data);
                                        this.outboundMessageList.Add(msg);
                                    }
                                    if (relay2 < 2 && relay2 > -1)
                                    {
                                        data = new byte[4];
                                        data[0] = 0x1E;
                                        data[1] = 0x02;
                                        data[2] = (byte)relay2;

                                        msg = new QueueMessage(targetBoard, 0x3C, data);
                                        this.outboundMessageList.Add(msg);
                                    }
                                }



                                if (mAMode == 2)
                                {
                                    // run AutoSetup
                                    byte[] data = new byte[4];
                                    data[0] = 0x21;
                                    QueueMessage msg2 = new QueueMessage(targetBoard, 0x3C, data);
                                    this.outboundMessageList.Add(msg2);
                                }
                                else if (mAMode == 0 && (double)cmd.Data[3] != double.MinValue)
                                {
                                    // The fixed mA value is in hundredths. Example: 12.0 becomes
                                    // 1200, sent as 0x04 0xB0. An unset level sends nothing.
                                    int newVal = (int)Math.Round((double)cmd.Data[3] * 100);
                                    byte[] data = new byte[4];
                                    data[0] = 0x1F;
                                    data[1] = (byte)(newVal >> 8);
                                    data[2] = (byte)(newVal & 0xFF);
                                    data[3] = 0;
                                    QueueMessage msg2 = new QueueMessage(targetBoard, 0x3C, data);
                                    this.outboundMessageList.Add(msg2);
                                }
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);

                                // Queues a relay read-back right behind this command, using the
                                // same index-1 placement.
                                Command readRelays = new Command(cmd.Target, CommandType.ReadRelays, null, cmd.SaveToFlash);
                                if (commandList.Count > 1)
                                    this.commandList.Insert(1, readRelays);
                                else
                                    commandList.Add(readRelays);
                                break;
                            }
                        case CommandType.SaveAlarmDelay: //SaveAlarmDelay
                            {
                                // One delay value is written to both 0x14 and 0x15 as a big-endian
                                // 16-bit number; for example, 300 gives 01 2C.
                                int alarmDelay = (int)cmd.Data[0];
                                byte[] data = new byte[3];
                                data[0] = 0x14;
                                data[1] = (byte)(alarmDelay >> 8);
                                data[2] = (byte)(alarmDelay & 0xFF); ;
                                msg = new QueueMessage(targetBoard, 0x14, data);
                                this.outboundMessageList.Add(msg);

                                // ALARM 2
                                data = new byte[3];
                                data[0] = 0x15;
                                data[1] = (byte)(alarmDelay >> 8);
                                data[2] = (byte)(alarmDelay & 0xFF);
                                msg = new QueueMessage(targetBoard, 0x14, data);
                                this.outboundMessageList.Add(msg);
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadAlarmDelay;
                            }
                        case CommandType.SaveAlarmLevels: //SaveAlarmLevels
                            {
                                // Each slot is an int written as 4 big-endian bytes after the id
                                // 0x0B. Two levels make a 9-byte payload, the size
                                // HandleMessage22_ParamValue reads for alarms.
                                byte[] data = new byte[(cmd.Data.Length * 4) + 1];
                                data[0] = 0x0B;
                                for (int i = 0; i < cmd.Data.Length; i++)
                                {
                                    data[(i * 4) + 1] = (byte)((int)cmd.Data[i] >> 24);
                                    data[(i * 4) + 2] = (byte)((int)cmd.Data[i] >> 16);
                                    data[(i * 4) + 3] = (byte)((int)cmd.Data[i] >> 8);
                                    data[(i * 4) + 4] = (byte)((int)cmd.Data[i] & 0xFF);
                                }
                                msg = new QueueMessage(targetBoard, 0x14, data);
                                this.outboundMessageList.Add(msg);
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadAlarmLevels;
                            }
                        case CommandType.SaveFlowInfo:
                            {
                                // In FlowParameters, Enabled -1 skips the enable write, and a NaN
                                // speed skips that speed's write.
                                FlowParameters flowData = (FlowParameters)cmd.Data[0];
                                if (flowData.Enabled != -1)
                                {
                                    byte[] data = new byte[2];
                                    data[0] = 0x35;
                                    data[1] = (byte)flowData.Enabled;
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                }

                                if (!float.IsNaN(flowData.At4mA))
                                {
                                    byte[] outData = new byte[5];
                                    outData[0] = 0xAE;
                                    byte[] valueBytes = BitConverter.GetBytes(flowData.At4mA);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }
                                if (!float.IsNaN(flowData.At20mA))
                                {
                                    byte[] outData = new byte[5];
                                    outData[0] = 0xAF;
                                    byte[] valueBytes = BitConverter.GetBytes(flowData.At20mA);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadFlowInfo;
                            }
                        // Slots: 0 name (null skips), 1 averaging time as a double (NaN skips), 2
                        // a relay object array or null, 3 alarm delay (int.MinValue skips), 4
                        // Alarms or null, 5 FlowParameters. It ends by reading everything back
                        // through ReadParameters.
                        case CommandType.SaveParameters:
                            {
                                if (cmd.Data[0] != null)
                                {
                                    string name = (string)cmd.Data[0] + "\0";
                                    byte[] dataSaveName = new byte[32];
                                    Array.Copy(Encoding.ASCII.GetBytes(name), 0, dataSaveName, 0, name.Length);
                                    msg = new QueueMessage(targetBoard, 0x11, dataSaveName);
                                    this.outboundMessageList.Add(msg);
                                }

                                // Slot 1 must hold a boxed double even when no value is wanted;
                                // NaN marks it as unset.
                                if (!double.IsNaN((double)cmd.Data[1]))
                                {
                                    int time = (int)((double)cmd.Data[1] * 10);
                                    byte[] outData = new byte[3];
                                    outData[0] = 0x01;
                                    outData[1] = (byte)(time >> 8);
                                    outData[2] = (byte)(time & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }

                                // Relays
                                if (cmd.Data[2] != null)
                                {
                                    // Relay array: relay 1, relay 2, mA mode and fixed level, each
                                    // null when unset. The level is turned into hundredths, so 4.5
                                    // gives 450.
                                    object[] relData = (object[])cmd.Data[2];
                                    int relay1 = relData[0] != null ? (int)relData[0] : int.MinValue;
                                    int relay2 = relData[1] != null ? (int)relData[1] : int.MinValue;
                                    int mAMode = relData[2] != null ? (int)relData[2] : int.MinValue;
                                    int newVal = relData[3] != null ? (int)Math.Round((double)relData[3] * 100) : int.MinValue;

                                    if (dev.SignalControlSource == null)
                                    {
                                        if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                        {
                                            byte[] data = new byte[] { 0x00, 0x16 };
                                            msg = new QueueMessage(targetBoard, 0x15, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                        else
                                        {
                                            byte[] data = new byte[] { 0x00, 0x03 };
                                            msg = new QueueMessage(targetBoard, 0x15, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                        // When the source bytes are still unknown, the whole
                                        // command goes back behind the current one; the writes
                                        // already queued above stay in the queue.
                                        if (commandList.Count > 1)
                                            this.commandList.Insert(1, cmd);
                                        else
                                            commandList.Add(cmd);
                                        break;
                                    }

                                    if (relay1 != int.MinValue)
                                    {
                                        byte[] data = new byte[dev.SignalControlSource.Length + 1];
                                        Array.Copy(dev.SignalControlSource, 0, data, 1, dev.SignalControlSource.Length);
                                        if (dev.Type == DevType.TB_CURVE || dev.Type == DevType.TB_MONITOR)
                                        {
                                            data[0] = 0x16;
                                            if (relay1 == 2)
                                                data[2] = (Byte)(data[2] & 0b00000111);
                                            else
                                                data[2] = (Byte)(data[2] | 0b00001000);

                                            if (relay2 == 2)
                                                data[4] = (Byte)(data[4] & 0b00000111);
                                            else
                                                data[4] = (Byte)(data[4] | 0b00001000);
                                        }
                                        else
                                        {
                                            data[0] = 0x03;
                                            if (relay1 == 2)
                                                data[1] = (Byte)(data[1] & 0b00000111);
                                            else
                                                data[1] = (Byte)(data[1] | 0b00001000);

                                            if (relay2 == 2)
                                                data[2] = (Byte)(data[2] & 0b00000111);
                                            else
                                                data[2] = (Byte)(data[2] | 0b00001000);
                                        }
                                        msg = new QueueMessage(targetBoard, 0x14, data);
                                        this.outboundMessageList.Add(msg);

                                        // connect control source devices
                                        if (relay1 < 2 && relay1 > -1)
                                        {
                                            data = new byte[4];
                                            data[0] = 0x1E;
                                            data[1] = 0x01;
                                            data[2] = (byte)relay1;

                                            msg = new QueueMessage(targetBoard, 0x3C, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                        if (relay2 < 2 && relay2 > -1)
                                        {
                                            data = new byte[4];
                                            data[0] = 0x1E;
                                            data[1] = 0x02;
                                            data[2] = (byte)relay2;

                                            msg = new QueueMessage(targetBoard, 0x3C, data);
                                            this.outboundMessageList.Add(msg);
                                        }
                                    }

                                    if (mAMode == 2)
                                    {
                                        // run Autosetup
                                        byte[] data = new byte[4];
                                        data[0] = 0x21;
                                        QueueMessage msg2 = new QueueMessage(targetBoard, 0x3C, data);
                                        this.outboundMessageList.Add(msg2);
                                    }
                                    else if (mAMode == 0 && newVal != int.MinValue)
                                    {
                                        byte[] data = new byte[4];
                                        data[0] = 0x1F;
                                        data[1] = (byte)(newVal >> 8);
                                        data[2] = (byte)(newVal & 0xFF);
                                        data[3] = 0;
                                        QueueMessage msg2 = new QueueMessage(targetBoard, 0x3C, data);
                                        this.outboundMessageList.Add(msg2);
                                    }
                                }

                                // alarmdelay
                                if((int)cmd.Data[3] != int.MinValue)
                                {
                                    // Slot 3 must be a boxed int; int.MinValue skips both delay
                                    // writes.
                                    int alarmDelay = (int)cmd.Data[3];
                                    byte[] data = new byte[3];
                                    data[0] = 0x14;
                                    data[1] = (byte)(alarmDelay >> 8);
                                    data[2] = (byte)(alarmDelay & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, data);
                                    this.outboundMessageList.Add(msg);

                                    // ALARM 2
                                    data = new byte[3];
                                    data[0] = 0x15;
                                    data[1] = (byte)(alarmDelay >> 8);
                                    data[2] = (byte)(alarmDelay & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, data);
                                    this.outboundMessageList.Add(msg);
                                }

                                // alarm levels
                                try
                                {
                                    if (cmd.Data[4] != null)
                                    {
                                        Alarms levels = (Alarms)cmd.Data[4];
                                        byte[] data = new byte[(levels.Alarm.Length * 4) + 1];
                                        data[0] = 0x0B;
                                        for (int i = 0; i < levels.Alarm.Length; i++)
                                        {
                                            data[1 + (i * 4)] = (byte)(levels.Alarm[i] >> 24);
                                            data[1 + (i * 4) + 1] = (byte)(levels.Alarm[i] >> 16);
                                            data[1 + (i * 4) + 2] = (byte)(levels.Alarm[i] >> 8);
                                            data[1 + (i * 4) + 3] = (byte)(levels.Alarm[i] & 0xFF);
                                        }
                                        msg = new QueueMessage(targetBoard, 0x14, data);
                                        this.outboundMessageList.Add(msg);
                                    }
                                }
                                catch(Exception ex)
                                {
                                    throw;
                                }

                                //Flow control
                                FlowParameters flowData = (FlowParameters)cmd.Data[5];
                                if (flowData.Enabled != -1)
                                {
                                    byte[] data = new byte[2];
                                    data[0] = 0x35;
                                    data[1] = (byte)flowData.Enabled;
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                }

                                if (!float.IsNaN(flowData.At4mA))
                                {
                                    byte[] outData = new byte[5];
                                    outData[0] = 0xAE;
                                    byte[] valueBytes = BitConverter.GetBytes(flowData.At4mA);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }
                                if (!float.IsNaN(flowData.At20mA))
                                {
                                    byte[] outData = new byte[5];
                                    outData[0] = 0xAF;
                                    byte[] valueBytes = BitConverter.GetBytes(flowData.At20mA);
                                    Array.Reverse(valueBytes);
                                    Array.Copy(valueBytes, 0, outData, 1, 4);
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }

                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadParameters;
                            }
                        case CommandType.Echo:
                            {
                                // Slot 0 is the count and slot 1 the target ID, which replaces the
                                // command's own target. The echo counter is reset, so
                                // HandleMessage93_EchoReply counts replies to this batch only.
                                // Each echo is a 10-byte zero payload of type 0x5C, and one goes
                                // out per poll.
                                int counter = (int)cmd.Data[0];
                                string target = (string)cmd.Data[1];
                                targetBoard = this.Network.DeviceDictionary[target];
                                this.Network.DeviceArray[targetBoard].EchoCounter = 0;
                                for (int i = 0; i < counter; i++)
                                {
                                    byte[] data = new byte[10];
                                    msg = new QueueMessage(targetBoard, 0x5C, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                break;
                            }
                        case CommandType.WriteRoutingTableRow:
                            {
                                int num = (int)cmd.Data[0];
                                bool ack = (bool)cmd.Data[1];
                                break;
                            }
                        case CommandType.ClearRoutingTable:
                            {
                                // When HandleQueue sends this 0x09 message, it also calls
                                // NewNetwork, which starts a new model and returns to Search.
                                msg = new QueueMessage(targetBoard, 0x09, null);
                                this.outboundMessageList.Add(msg);

                                this.Network.FirstDevice.PropertiesToSearch.Add("ConnectedDeviceCount");

                                break;
                            }
                        case CommandType.StartNetworkSearch:
                            {
                                // Type 0x00 with three zero bytes.
                                byte[] data = new byte[3];
                                msg = new QueueMessage(targetBoard, 0x00, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadCalibration:
                            {
                                byte[] data;
                                // Monitor boards also read regression A and B (0xA7 and 0xA8); all
                                // boards then read calibration enable, multipoint count, X and Y.
                                if (dev.Type == DevType.TB_MONITOR)
                                {
                                    data = new byte[] { 0x00, 0xA7 };
                                    msg = new QueueMessage(targetBoard, 0x15, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x00, 0xA8 };
                                    msg = new QueueMessage(targetBoard, 0x15, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                data = new byte[] { 0x00, 0x07 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x08 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x09 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x0A };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadmACalibration:
                            {
                                // mA point count, X table and Y table: parameters 0x0C to 0x0E.
                                byte[] data = new byte[] { 0x00, 0x0C };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x0D };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x0E };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SaveCalibration:
                            {
                                // Same write order as the multipoint group in FromFile:
                                // calibration off, count, X and Y tables of 41 bytes each, then on
                                // again if MultiPoint. X and Y go out as given, without scaling.
                                // The read-backs go to the end of commandList, after any commands
                                // already waiting.
                                CalibParameters calib = (CalibParameters)cmd.Data[0];

                                // Calibration enabled
                                byte[] outData = new byte[2] { 0x07, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                // multipoint count
                                outData = new byte[2] { 0x08, (byte)calib.MultiPointCount };
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                // multi x data
                                outData = new byte[41];
                                outData[0] = 0x09;
                                for (int i = 0; i < calib.MultiPointCount; i++)
                                {
                                    int datIndex = (1 + (4 * i));
                                    outData[datIndex] = (byte)(calib.MultiPointX[i] >> 24);
                                    outData[datIndex + 1] = (byte)(calib.MultiPointX[i] >> 16);
                                    outData[datIndex + 2] = (byte)(calib.MultiPointX[i] >> 8);
                                    outData[datIndex + 3] = (byte)(calib.MultiPointX[i] & 0xFF);
                                }
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                // multi y data
                                outData = new byte[41];
                                outData[0] = 0x0A;
                                for (int i = 0; i < calib.MultiPointCount; i++)
                                {
                                    int datIndex = (1 + (4 * i));
                                    outData[datIndex] = (byte)(calib.MultiPointY[i] >> 24);
                                    outData[datIndex + 1] = (byte)(calib.MultiPointY[i] >> 16);
                                    outData[datIndex + 2] = (byte)(calib.MultiPointY[i] >> 8);
                                    outData[datIndex + 3] = (byte)(calib.MultiPointY[i] & 0xFF);
                                }
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                if (calib.MultiPoint)
                                {
                                    outData = new byte[2] { 0x07, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x14, outData);
                                    this.outboundMessageList.Add(msg);
                                }

                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);

                                commandList.Add(new Command(cmd.Target, CommandType.ReadCalibration, null, false));
                                commandList.Add(new Command(cmd.Target, CommandType.ReadmACalibration, null, false));
                                commandList.Add(new Command(cmd.Target, CommandType.ReadAlarmLevels, null, false));
                                break;
                            }
                        case CommandType.CalculateMultiPoints:
                            {
                                // Slot 1 is B and slot 0 is A, both boxed floats. A zero B also
                                // forces A to zero and skips command 0x38.
                                float regressionB = (float)cmd.Data[1];
                                float regressionA = regressionB != 0f ? (float)cmd.Data[0] : 0f;

                                byte[] outData = new byte[5];
                                outData[0] = 0xA7;
                                byte[] valueBytes = BitConverter.GetBytes(regressionA);
                                Array.Reverse(valueBytes);
                                Array.Copy(valueBytes, 0, outData, 1, 4);
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                outData = new byte[5];
                                outData[0] = 0xA8;
                                valueBytes = BitConverter.GetBytes(regressionB);
                                Array.Reverse(valueBytes);
                                Array.Copy(valueBytes, 0, outData, 1, 4);
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                if (regressionB != 0f)
                                {
                                    msg = new QueueMessage(targetBoard, 0x3C, new byte[] { 0x38, 0, 0, 0 });
                                    this.outboundMessageList.Add(msg);
                                }

                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);

                                commandList.Add(new Command(cmd.Target, CommandType.ReadCalibration, null, false));
                                commandList.Add(new Command(cmd.Target, CommandType.ReadmACalibration, null, false));
                                break;
                            }
                        case CommandType.SavemACalibration:
                            {
                                // Count, then the X and Y tables at 4 big-endian bytes per point
                                // after the id. The 41-byte payload holds ten points, so a count
                                // above ten runs past the array and throws.
                                mAParameters mAData = (mAParameters)cmd.Data[0];
                                byte[] outData = new byte[2] { 0x0C, (byte)mAData.mACount };
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                // x data
                                outData = new byte[41];
                                outData[0] = 0x0D;
                                for (int i = 0; i < mAData.mACount; i++)
                                {
                                    int datIndex = (1 + (4 * i));
                                    outData[datIndex] = (byte)(mAData.mAX[i] >> 24);
                                    outData[datIndex + 1] = (byte)(mAData.mAX[i] >> 16);
                                    outData[datIndex + 2] = (byte)(mAData.mAX[i] >> 8);
                                    outData[datIndex + 3] = (byte)(mAData.mAX[i] & 0xFF);
                                }
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                // y data
                                outData = new byte[41];
                                outData[0] = 0x0E;
                                for (int i = 0; i < mAData.mACount; i++)
                                {
                                    int datIndex = (1 + (4 * i));
                                    outData[datIndex] = (byte)(mAData.mAY[i] >> 24);
                                    outData[datIndex + 1] = (byte)(mAData.mAY[i] >> 16);
                                    outData[datIndex + 2] = (byte)(mAData.mAY[i] >> 8);
                                    outData[datIndex + 3] = (byte)(mAData.mAY[i] & 0xFF);
                                }
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);

                                commandList.Add(new Command(cmd.Target, CommandType.ReadmACalibration, null, false));
                                break;
                            }
                        case CommandType.DeviceLock:
                            {
                                // 18-byte payload. Byte 0 selects the target: 0 here, 1 in
                                // SntLock. Byte 1 is 0 when slot 0 is true and 1 when it is false;
                                // the password updates send 2. From byte 2 on come the ASCII
                                // password and a zero byte, so at most 15 characters fit. An
                                // access read (info 0x14) follows.
                                byte[] data = new byte[18];
                                data[0] = 0x00;
                                data[1] = (byte)((bool)cmd.Data[0] ? 0x00 : 0x01);
                                string password = (string)cmd.Data[1];
                                byte[] passwordBytes = Encoding.ASCII.GetBytes(password + "\0");
                                Array.Copy(passwordBytes, 0, data, 2, passwordBytes.Length);
                                msg = new QueueMessage(targetBoard, 0x22, data);
                                this.outboundMessageList.Add(msg);

                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x14, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.DevicePWUpdate:
                            {
                                // Byte 1 is 2 for a password update, and slot 0 holds the
                                // password; the same 15-character limit applies.
                                byte[] data = new byte[18];
                                data[0] = 0x00;
                                data[1] = 0x02;
                                string password = (string)cmd.Data[0];
                                byte[] passwordBytes = Encoding.ASCII.GetBytes(password + "\0");
                                Array.Copy(passwordBytes, 0, data, 2, passwordBytes.Length);
                                msg = new QueueMessage(targetBoard, 0x22, data);
                                this.outboundMessageList.Add(msg);

                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x14, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SntLock:
                            {
                                // Same layout as DeviceLock with byte 0 set to 1.
                                byte[] data = new byte[18];
                                data[0] = 0x01;
                                data[1] = (byte)((bool)cmd.Data[0] ? 0x00 : 0x01);
                                string password = (string)cmd.Data[1];
                                byte[] passwordBytes = Encoding.ASCII.GetBytes(password + "\0");
                                Array.Copy(passwordBytes, 0, data, 2, passwordBytes.Length);
                                msg = new QueueMessage(targetBoard, 0x22, data);
                                this.outboundMessageList.Add(msg);

                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x14, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SntPWUpdate:
                            {
                                // Same layout as DevicePWUpdate with byte 0 set to 1.
                                byte[] data = new byte[18];
                                data[0] = 0x01;
                                data[1] = 0x02;
                                string password = (string)cmd.Data[0];
                                byte[] passwordBytes = Encoding.ASCII.GetBytes(password + "\0");
                                Array.Copy(passwordBytes, 0, data, 2, passwordBytes.Length);
                                msg = new QueueMessage(targetBoard, 0x22, data);
                                this.outboundMessageList.Add(msg);

                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x14, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.FeaturesRead:
                            {
                                // PropRead, then poll period (0x77) and poll count (0x78).
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);

                                byte[] data = new byte[] { 0x00, 0x77 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x78 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.FeaturesSave:
                            {
                                // Three 0x17 writes, with ids 0x2E, 0x45 and 0x40, taking slots 0
                                // to 2 as 1 or 0.
                                byte[] data = new byte[] { 0x2E, (byte)((bool)cmd.Data[0] ? 0x01 : 0x00) };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x45, (byte)((bool)cmd.Data[1] ? 0x01 : 0x00) };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x40, (byte)((bool)cmd.Data[2] ? 0x01 : 0x00) };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);

                                // Only platform, platform mini and wireless host boards get the
                                // poll settings, written as big-endian 16-bit values from slots 3
                                // and 4.
                                if (dev.Type == DevType.TB_PLATFORM || dev.Type == DevType.TB_PLATFORM_MINI || dev.Type == DevType.TB_WIRELESS_HOST)
                                {
                                    int pollPeriod = Convert.ToInt32(cmd.Data[3]);
                                    data = new byte[3];
                                    data[0] = 0x77;
                                    data[1] = (byte)(pollPeriod >> 8);
                                    data[2] = (byte)(pollPeriod & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, data);
                                    this.outboundMessageList.Add(msg);

                                    int pollCount = Convert.ToInt32(cmd.Data[4]);
                                    data = new byte[3];
                                    data[0] = 0x78;
                                    data[1] = (byte)(pollCount >> 8);
                                    data[2] = (byte)(pollCount & 0xFF);
                                    msg = new QueueMessage(targetBoard, 0x14, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                break;
                            }
                        case CommandType.SaveUsart0:
                            {
                                // Slot 0 (SNT) and slot 1 (text) become 0x17 writes with ids 0x03
                                // and 0x01; ids 0x04 and 0x05 are always written as 1 and 0.
                                bool snt = (bool)cmd.Data[0];
                                bool text = (bool)cmd.Data[1];
                                byte[] data = new byte[] { 0x01, (byte)(text ? 0x01 : 0x00) };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x03, (byte)(snt ? 0x01 : 0x00) };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x04, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x05, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadUsart0:
                            {
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);
                                byte[] data = new byte[] { 0x00, 0xA2 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadUSB:
                            {
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);
                                byte[] data = new byte[] { 0x00, 0xA2 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SaveUSB:
                            {
                                byte[] data;
                                // Slot 1 true sends only command 0x33. Otherwise nothing is sent
                                // unless slot 0 is true, and then four 0x17 writes with fixed
                                // values go out.
                                if ((bool)cmd.Data[1])
                                {
                                    data = new byte[] { 0x33, 0, 0, 0 };
                                    msg = new QueueMessage(targetBoard, 0x3C, data);
                                    this.outboundMessageList.Add(msg);
                                    break;
                                }
                                if (!(bool)cmd.Data[0])
                                    break;

                                data = new byte[] { 0x19, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x1B, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x1C, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x1D, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        // PropRead, the USART options (0xA2) and the Modbus slave id (info 0x16).
                        case CommandType.ReadUsart1:
                            {
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);
                                byte[] data = new byte[] { 0x00, 0xA2 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x16, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SaveUsart1:
                            {
                                // Slots: 0 SNT, 1 SNT master (which also turns SNT on), 2 Modbus,
                                // 3 text, 4 baud as a Baud enum value, 5 parity, 6 stop bits, 7
                                // Modbus slave id. Modbus takes precedence over SNT, and SNT over
                                // plain mode. After the channel is enabled with 0x08 set to 1,
                                // each mode writes ids 0x09 to 0x0E with its own pattern.
                                bool modbus = (bool)cmd.Data[2];
                                bool snt = (bool)cmd.Data[0] || (bool)cmd.Data[1];
                                bool text = (bool)cmd.Data[3];
                                bool master = (bool)cmd.Data[1];

                                byte[] data = new byte[] { 0x08, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);

                                if (modbus)
                                {
                                    data = new byte[] { 0x09, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0A, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0B, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0C, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0D, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0E, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);

                                    msg = new QueueMessage(targetBoard, 0x3C, new byte[] { 0x37, 0, 0, 0 });
                                    this.outboundMessageList.Add(msg);

                                    // The Modbus slave id goes out as its own type 0x28 message; a
                                    // value above 255 makes Convert.ToByte throw.
                                    byte slaveId = Convert.ToByte((int)cmd.Data[7]);
                                    msg = new QueueMessage(targetBoard, 0x28, new byte[] { slaveId });
                                    this.outboundMessageList.Add(msg);
                                }
                                else if (snt)
                                {
                                    data = new byte[] { 0x09, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0A, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0B, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0C, (byte)(master ? 0x01 : 0x00) };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0D, (byte)(master ? 0x00 : 0x01) };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0E, (byte)(master ? 0x01 : 0x00) };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                else
                                {
                                    data = new byte[] { 0x09, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0A, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0B, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0C, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0D, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x0E, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);

                                    msg = new QueueMessage(targetBoard, 0x3C, new byte[] { 0x36, 0, 0, 0 });
                                    this.outboundMessageList.Add(msg);
                                }

                                // USART options for all three channels
                                byte[] outData = new byte[25];
                                // Rewrites the options of all three USARTs at once: USART0 and
                                // USART2 keep the device's stored settings, and USART1 takes slots
                                // 4 to 6. Data bits are always 8, and parity above 1 goes out as
                                // 4, which is how HandleMessage22_ParamValue reads it back.
                                outData[0] = 0xA2;

                                byte[] baud0 = BitConverter.GetBytes(Helpers.BaudToInt(dev.Usart0.BaudRate));
                                Array.Reverse(baud0);
                                Array.Copy(baud0, 0, outData, 1, 4);
                                outData[5] = 8;
                                outData[6] = (int)dev.Usart0.Parity < 2 ? Convert.ToByte((int)dev.Usart0.Parity) : (byte)4;
                                outData[7] = Convert.ToByte((int)dev.Usart0.StopBits);
                                outData[8] = 0;

                                byte[] baud1 = BitConverter.GetBytes(Helpers.BaudToInt((Baud)(int)cmd.Data[4]));
                                Array.Reverse(baud1);
                                Array.Copy(baud1, 0, outData, 9, 4);
                                outData[13] = 8;
                                outData[14] = (int)cmd.Data[5] < 2 ? Convert.ToByte((int)cmd.Data[5]) : (byte)4;
                                outData[15] = Convert.ToByte((int)cmd.Data[6]);
                                outData[16] = 0;

                                byte[] baud2 = BitConverter.GetBytes(Helpers.BaudToInt(dev.Usart2.BaudRate));
                                Array.Reverse(baud2);
                                Array.Copy(baud2, 0, outData, 17, 4);
                                outData[21] = 8;
                                outData[22] = (int)dev.Usart2.Parity < 2 ? (byte)(int)dev.Usart2.Parity : (byte)4;
                                outData[23] = (byte)(int)dev.Usart2.StopBits;
                                outData[24] = 0;

                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadUsart1;
                            }
                        case CommandType.SaveUsart2:
                            {
                                // Same slots and pattern as SaveUsart1, but with ids 0x10 to 0x16
                                // and the USART2 group of the options block; no 0x36 or 0x37
                                // command is queued. It ends with the ReadUsart1 reads, which also
                                // cover the shared options block.
                                bool modbus = (bool)cmd.Data[2];
                                bool snt = (bool)cmd.Data[0] || (bool)cmd.Data[1];
                                bool text = (bool)cmd.Data[3];
                                bool master = (bool)cmd.Data[1];

                                byte[] data = new byte[] { 0x10, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x17, data);
                                this.outboundMessageList.Add(msg);

                                if (modbus)
                                {
                                    data = new byte[] { 0x11, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x12, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x13, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x14, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x15, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x16, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);

                                    byte slaveId = Convert.ToByte((int)cmd.Data[7]);
                                    msg = new QueueMessage(targetBoard, 0x28, new byte[] { slaveId });
                                    this.outboundMessageList.Add(msg);
                                }
                                else if (snt)
                                {
                                    data = new byte[] { 0x11, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x12, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x13, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x14, (byte)(master ? 0x01 : 0x00) };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x15, (byte)(master ? 0x00 : 0x01) };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x16, (byte)(master ? 0x01 : 0x00) };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                }
                                else
                                {
                                    data = new byte[] { 0x11, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x12, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x13, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x14, 0x01 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x15, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                    data = new byte[] { 0x16, 0x00 };
                                    msg = new QueueMessage(targetBoard, 0x17, data);
                                    this.outboundMessageList.Add(msg);
                                }

                                // USART options for all three channels
                                byte[] outData = new byte[25];
                                outData[0] = 0xA2;

                                Baud baud = dev.Usart0.BaudRate;
                                int baudValue = Helpers.BaudToInt(baud);
                                byte[] baud0 = BitConverter.GetBytes(baudValue);
                                Console.WriteLine("Baud: " + baudValue.ToString());
                                Array.Reverse(baud0);
                                Array.Copy(baud0, 0, outData, 1, 4);
                                outData[5] = 8;
                                outData[6] = (int)dev.Usart0.Parity < 2 ? Convert.ToByte((int)dev.Usart0.Parity) : (byte)4;
                                outData[7] = Convert.ToByte((int)dev.Usart0.StopBits);
                                outData[8] = 0;

                                baud = dev.Usart1.BaudRate;
                                baudValue = Helpers.BaudToInt(baud);
                                Console.WriteLine("i: " + baudValue.ToString());
                                byte[] baud1 = BitConverter.GetBytes(baudValue);
                                Array.Reverse(baud1);
                                Array.Copy(baud1, 0, outData, 9, 4);
                                outData[13] = 8;
                                outData[14] = (int)dev.Usart1.Parity < 2 ? (byte)(int)dev.Usart1.Parity : (byte)4;
                                outData[15] = (byte)(int)dev.Usart1.StopBits;
                                outData[16] = 0;

                                Console.WriteLine("Usart2 stuff");
                                baudValue = (int)cmd.Data[4];
                                Console.WriteLine("i: " + baudValue.ToString());
                                baud = (Baud)baudValue;
                                Console.WriteLine(((int)cmd.Data[4]).ToString() + " " + baud.ToString());
                                baudValue = Helpers.BaudToInt(baud);
                                Console.WriteLine("Baud: " + baudValue.ToString());
                                byte[] baud2 = BitConverter.GetBytes(baudValue);
                                Array.Reverse(baud2);
                                Array.Copy(baud2, 0, outData, 17, 4);
                                outData[21] = 8;
                                outData[22] = (int)cmd.Data[5] < 2 ? Convert.ToByte((int)cmd.Data[5]) : (byte)4;
                                outData[23] = Convert.ToByte((int)cmd.Data[6]);
                                outData[24] = 0;

                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                Console.WriteLine("OutData: \n" + BitConverter.ToString(outData));
                                this.outboundMessageList.Add(msg);

                                if (cmd.SaveToFlash)
                                {
                                    this.SaveToFlash(targetBoard);
                                    Console.WriteLine("SaveToFlash run");
                                }
                                goto case CommandType.ReadUsart1;
                            }
                        case CommandType.IDRead:
                            {
                                // Add command with dataReads
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x10, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.IDSave:
                            {
                                // Slot 0 must be a boxed ushort. It goes out big-endian as type
                                // 0x0F, so 300 becomes 01 2C, and the app id (info 0x10) is read
                                // back afterwards.
                                ushort id = (ushort)cmd.Data[0];
                                byte[] data = BitConverter.GetBytes(id);
                                Array.Reverse(data);
                                msg = new QueueMessage(targetBoard, 0x0F, data);
                                this.outboundMessageList.Add(msg);

                                // add command with dataread
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x10, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.AddressRead:
                            {
                                // Add command with dataReads
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x15, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SerialRead:
                            {
                                // Add command with dataReads
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x05, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SerialSave:
                            {
                                // Two big-endian bytes, also sent as type 0x0F; serials above
                                // 65535 lose their high bits.
                                int serial = Convert.ToInt32(cmd.Data[0]);
                                byte[] dataSave = new byte[2];
                                dataSave[0] = (byte)(serial >> 8);
                                dataSave[1] = (byte)(serial & 0xFF);
                                msg = new QueueMessage(targetBoard, 0x0F, dataSave);
                                this.outboundMessageList.Add(msg);                                
                                break;
                            }
                        case CommandType.SensitivityRead:
                            {
                                // Add command with dataReads
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x0F, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SensitivitySave:
                            {
                                // Sensitivity goes out as one byte of type 0x0E; SensitivityRead
                                // reads it back through info 0x0F.
                                msg = new QueueMessage(targetBoard, 0x0E, new byte[1] { Convert.ToByte((int)cmd.Data[0])});
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ProgramDevice:
                            {
                                // A single 0x3C command with code 0xFE and no arguments.
                                msg = new QueueMessage(targetBoard, 0x3C, new byte[] { 0xFE, 0x00, 0x00, 0x00 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadProperties:
                            {
                                //get firmware
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2]);
                                this.outboundMessageList.Add(msg);
                                
                                //get ID
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x10, 0x00 });
                                this.outboundMessageList.Add(msg);

                                //get sensitivity
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x0F, 0x00 });
                                this.outboundMessageList.Add(msg);

                                //get serial
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x05, 0x00 });
                                this.outboundMessageList.Add(msg);

                                // get stuff in properties
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x15, 0x00 });
                                this.outboundMessageList.Add(msg);
                                msg = new QueueMessage(targetBoard, 0x18, new byte[0]);
                                this.outboundMessageList.Add(msg);

                                byte[] data = new byte[] { 0x00, 0x77 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0x78 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x00, 0xA2 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[] { 0x16, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.StartZeroSpan:
                            {
                                // Command 0x24 starts zero/span and 0x25 in the next case stops
                                // it; the end is seen in HandleDeviceStatus, which then queues
                                // ReadZeroSpanResults.
                                byte[] data = new byte[] { 0x24, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.StopZeroSpan:
                            {
                                byte[] data = new byte[] { 0x25, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SaveZeroSpan:
                            {
                                // Slot 0 must be a boxed UInt16. It is written big-endian into
                                // parameter 0xA3 and then read back; for example, 600 goes out as
                                // 02 58.
                                UInt16 time = (UInt16)cmd.Data[0];
                                byte[] timeBytes = BitConverter.GetBytes(time);
                                Array.Reverse(timeBytes);
                                byte[] data = new byte[3] { 0xA3, 0, 0 };
                                Array.Copy(timeBytes, 0, data, 1, 2);
                                msg = new QueueMessage(targetBoard, 0x14, data);
                                this.outboundMessageList.Add(msg);
                                if (cmd.SaveToFlash)
                                    this.SaveToFlash(targetBoard);
                                goto case CommandType.ReadZeroSpan;
                            }
                        case CommandType.ReadZeroSpan:
                            {
                                byte[] data = new byte[2] { 0x00, 0xA3 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadZeroSpanResults:
                            {
                                // A new six-slot array, then the zero reference, zero result, span
                                // reference and span result in that order.
                                // HandleMessage27_InfoResponse computes both deviations when the
                                // last of these arrives.
                                this.Network.DeviceArray[targetBoard].ZeroSpanResults = new uint[6];

                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x1E, 0x00 });
                                this.outboundMessageList.Add(msg);
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x1F, 0x00 });
                                this.outboundMessageList.Add(msg);
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x1E, 0x01 });
                                this.outboundMessageList.Add(msg);
                                msg = new QueueMessage(targetBoard, 0x1A, new byte[2] { 0x1F, 0x01 });
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.SaveAutoSetup:
                            {
                                // The slots hold boxed floats: A, B and the new high mA factor.
                                // The 0xCB write puts the device's stored low factor first, so
                                // only the high factor changes. A ReadAutoSetup command is
                                // appended to read the values back.
                                float cmdA = (float)cmd.Data[0];
                                float cmdB = (float)cmd.Data[1];
                                float cmdmA = (float)cmd.Data[2];
                                byte[] outData = new byte[9];
                                outData[0] = 0xCA;
                                byte[] valueBytes = BitConverter.GetBytes(cmdA);
                                Array.Reverse(valueBytes);
                                Array.Copy(valueBytes, 0, outData, 1, 4);
                                byte[] secondValueBytes = BitConverter.GetBytes(cmdB);
                                Array.Reverse(secondValueBytes);
                                Array.Copy(secondValueBytes, 0, outData, 5, 4);
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                outData = new byte[9];
                                outData[0] = 0xCB;
                                valueBytes = BitConverter.GetBytes(dev.AutoSetupFactor_mAL);
                                Array.Reverse(valueBytes);
                                Array.Copy(valueBytes, 0, outData, 1, 4);
                                secondValueBytes = BitConverter.GetBytes(cmdmA);
                                Array.Reverse(secondValueBytes);
                                Array.Copy(secondValueBytes, 0, outData, 5, 4);
                                msg = new QueueMessage(targetBoard, 0x14, outData);
                                this.outboundMessageList.Add(msg);

                                commandList.Add(new Command(cmd.Target, CommandType.ReadAutoSetup, null, false));
                                break;
                            }
                        case CommandType.ReadAutoSetup:
                            {
                                // Reads 0xCA and 0xCB with a first byte of 1, while the other
                                // parameter reads in this class send 0.
                                byte[] data = new byte[2] { 0x01, 0xCA };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[2] { 0x01, 0xCB };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.StartAutoSetup:
                            {
                                // Command code 0, then an averaging time read and a remaining-time
                                // read (info 0x08).
                                byte[] data = new byte[4] { 0x00, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[2] { 0x00, 0x01 };
                                msg = new QueueMessage(targetBoard, 0x15, data);
                                this.outboundMessageList.Add(msg);
                                data = new byte[2] { 0x08, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.StopAutoSetup:
                            {
                                byte[] data = new byte[4] { 0x01, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.ReadAutoSetupTime:
                            {
                                // Info 0x08; HandleMessage27_InfoResponse stores the answer as
                                // AutoSetupTimeRemaining.
                                byte[] data = new byte[2] { 0x08, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.Identify:
                            {
                                byte[] data = new byte[4] { 0x32, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.Reset:
                            {
                                // Six commands in a fixed order: 0x02, 0x0A, 0x14, 0x0B, 0x01, and
                                // 0x15 with argument 1. The 0x0B and the 0x15 with argument 1 are
                                // also the two codes SaveToFlash queues.
                                byte[] data = new byte[4] { 0x02, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);

                                data = new byte[4] { 0x0A, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);

                                data = new byte[4] { 0x14, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);

                                data = new byte[4] { 0x0B, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                
                                data = new byte[4] { 0x01, 0, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);

                                data = new byte[4] { 0x15, 0x01, 0, 0 };
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        case CommandType.Disconnect:
                            {
                                byte[] data = new byte[4] { 0xFD, 0, 0, 0 };
                                // The device to disconnect is the one named in the data (a node chosen in
                                // the network tree), otherwise the command's target.
                                string disconnectId = (cmd.Data != null && cmd.Data[0] != null) ? (string)cmd.Data[0] : cmd.Target;
                                // An ID missing from DeviceDictionary throws KeyNotFoundException,
                                // which is rethrown to the poll handler and caught there.
                                targetBoard = this.Network.DeviceDictionary[disconnectId];
                                msg = new QueueMessage(targetBoard, 0x3C, data);
                                this.outboundMessageList.Add(msg);
                                // The address is set to 0xFF in the model at once, before the
                                // device answers; HandleMessage255_GeneralResponse does the same
                                // on a "not supported" reply.
                                this.Network.DeviceArray[targetBoard].Address = 0xFF;


                                // Then reads the device address (info 0x15) using the same
                                // targetBoard captured before the change, so the model gets the
                                // device's own answer.
                                data = new byte[2] { 0x15, 0x00 };
                                msg = new QueueMessage(targetBoard, 0x1A, data);
                                this.outboundMessageList.Add(msg);
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Send message to device to command it to save all values currently in RAM to flash on the device
        /// </summary>
        /// <param name="target"></param>
        public void SaveToFlash(int target)
        {
            // Appends command 0x0B, then 0x15 with argument 1, both as type 0x3C. Callers add it
            // after their writes, so the save follows those writes in the queue.
            byte[] outData = new byte[4];
            outData[0] = 0x0B;
            QueueMessage msg = new QueueMessage(target, 0x3C, outData);
            this.outboundMessageList.Add(msg);
            outData = new byte[4];
            outData[0] = 0x15;
            outData[1] = 0x01;
            QueueMessage msg2 = new QueueMessage(target, 0x3C, outData);
            this.outboundMessageList.Add(msg2);
        }
    }
}

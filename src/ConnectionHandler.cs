/*
 * Keeps track of serial ports. A Windows Forms timer fires every second, drops ports that have
 * vanished, and starts a BackgroundWorker that test-opens each port not yet tracked. A port that
 * opens gets a Connection, and that Connection's events are forwarded through this class's own
 * events. A port that fails to open, or whose connection later reports no data, goes to an unused
 * list that scans skip until it is cleared every 15 ticks. When a Connection recognizes a device,
 * its port moves from the probing dictionary to the device dictionary, which the public lookup and
 * command methods read; Start begins scanning and Exit disconnects everything and disposes the
 * timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;


namespace DustToolTest
{
    class ConnectionHandler
    {
        #region EVENTS
        /// <summary>
        /// Raised with plain text for the user's console, from port removals, device recognition,
        /// the no-data handler and Con_MessageToConsole.
        /// </summary>
        public delegate void OnAddDataToConsole(string message);
        public event OnAddDataToConsole AddDataToConsole;
        /// <summary>
        /// The delegates below mirror events of Connection; each Con_* handler forwards its
        /// Connection event to the matching public event, so listeners subscribe once here instead
        /// of once per port.
        /// </summary>
        public delegate void OnComChannelUpdate(string port, string id, Channel channel);
        public delegate void OnDeviceConnectionChanged(string id, bool connected);
        public delegate void OnDeviceMeasurement(string id, DateTime now, int tc, double calib);
        public delegate void OnDeviceNameUpdated(string id, string port, string name);
        public delegate void OnDeviceStateUpdated(string id);
        public delegate void OnDeviceUpdated(string id, string parameter);
        public delegate void OnMessageFromDevice(string port, string device, string message);
        public delegate void OnRouteUpdated(string id, string parent);
        public delegate void OnZenvetroDeviceConnected(string port, string parent, string id, Channel connectionType, string name, string serial, Device dev);
        public delegate void OnZenvetroDeviceDisconnected(string port);
        public event OnComChannelUpdate ComChannelUpdate;
        public event OnZenvetroDeviceConnected ZenvetroDeviceConnected;
        public event OnZenvetroDeviceDisconnected ZenvetroDeviceDisconnected;
        public event OnDeviceNameUpdated DeviceNameUpdated;
        public event OnRouteUpdated RouteUpdated;
        public event OnDeviceUpdated DeviceUpdated;
        public event OnDeviceMeasurement Measurement;
        public event OnDeviceStateUpdated StateUpdated;
        public event OnDeviceConnectionChanged DeviceConnectionChanged;
        public event OnMessageFromDevice MessageFromDevice;
        #endregion

        /// <summary>
        /// A Windows Forms timer ticks on the UI message loop, and the worker is started from its
        /// Tick, so the worker's ProgressChanged and RunWorkerCompleted callbacks also come back on
        /// the UI thread.
        /// </summary>
        System.Windows.Forms.Timer portUpdateTimer;
        /// <summary>
        /// Ports that opened during a probe and now have a Connection, but on which no device has
        /// been recognized yet.
        /// </summary>
        Dictionary<string, Connection> portDictionary;
        /// <summary>
        /// Ports whose Connection has recognized a device, keyed by port name; GetNetwork,
        /// GetNetworkList, SelectDevice and SendCommand look ports up here.
        /// </summary>
        Dictionary<string, Connection> zenvetroDeviceDictionary;
        /// <summary>
        /// Ports that failed to open or whose Connection reported no data; scans skip them until
        /// the list is cleared in PortUpdateTimer_Tick or the port disappears from the system.
        /// </summary>
        List<string> unusedPortList;
        readonly BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Counts timer ticks since unusedPortList was last cleared.
        /// </summary>
        int retryCounter;

        public ConnectionHandler()
        {
            portUpdateTimer = new System.Windows.Forms.Timer();
            portDictionary = new Dictionary<string, Connection>();
            zenvetroDeviceDictionary = new Dictionary<string, Connection>();
            unusedPortList = new List<string>();
            // Required because Worker_DoWork reports every probe result through ReportProgress,
            // which throws InvalidOperationException when this is false.
            worker.WorkerReportsProgress = true;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.DoWork += Worker_DoWork;
        }

        /// <summary>
        /// Runs on a pool thread with the port-name array from the timer tick. Each port not
        /// tracked anywhere is opened at 38400 baud, 8 data bits, no parity and one stop bit, then
        /// closed again. The outcome goes back through ReportProgress as 1 (opened) or 0 (failed),
        /// so Connection objects are created on the UI side in Worker_ProgressChanged.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var ports = e.Argument as string[];
            // Starts as every listed port; ports that fail to open are taken out, so the result
            // holds already tracked ports plus those that opened.
            var unchecked_ports = ports.ToList();
            foreach (string port in ports)
            {

                // Ports already in either dictionary or in the unused list are skipped, so only
                // new or re-enabled ports get probed.
                if (!unusedPortList.Contains(port) && !portDictionary.ContainsKey(port) && !zenvetroDeviceDictionary.ContainsKey(port))
                {
                    bool updateFree = true;
                    var testPort = new SerialPort(port, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
                    testPort.DtrEnable = true;
                    // Both catch blocks end the same way: any open failure, of whatever type,
                    // marks the port as not free and drops it from unchecked_ports.
                    try
                    {
                        testPort.Open();
                    }
                    catch (System.InvalidOperationException ex)
                    {
                        Console.WriteLine("Port in Use Exception: " + ex.Message);
                        updateFree = false;
                        if (unchecked_ports.Contains(port))
                            unchecked_ports.Remove(port);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Port.Open Exception: " + ex.Message);
                        Console.WriteLine("Unused port list: " + unusedPortList.Count);
                        updateFree = false;
                        if (unchecked_ports.Contains(port))
                            unchecked_ports.Remove(port);
                    }
                    finally
                    {
                        // The port is released before reporting, so the Connection created in
                        // Worker_ProgressChanged can open it again. DTR and RTS are lowered and
                        // both buffers discarded first, with a 200 ms pause before Close.
                        if (testPort.IsOpen)
                        {
                            try
                            {
                                testPort.DtrEnable = false;
                                testPort.RtsEnable = false;
                                testPort.DiscardInBuffer();
                                testPort.DiscardOutBuffer();
                                Console.WriteLine(port + " was opened and closed");
                                Thread.Sleep(200);
                                testPort.Close();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                            }
                            finally
                            {
                                // Dispose runs even if lowering the lines or Close throws.
                                testPort.Dispose();
                            }
                        }

                        // Sits in finally, so every probed port yields exactly one report whether
                        // or not it opened; the progress value is used as a flag, not as a
                        // percentage.
                        worker.ReportProgress((updateFree ? 1 : 0), port);
                    }
                }
            }
            // Handed to Worker_RunWorkerCompleted as e.Result.
            e.Result = unchecked_ports;
        }

        /// <summary>
        /// Throws KeyNotFoundException if no device has been recognized on the port.
        /// </summary>
        public Network GetNetwork(string port)
        {
            return zenvetroDeviceDictionary[port].Network;
        }

        /// <summary>
        /// Searches every recognized port in turn; DeviceList holds indices into DeviceArray, and a
        /// device matches when the string form of its ID equals id. Returns the first match, or
        /// null when nothing matches.
        /// </summary>
        public Device GetDevice(string id)
        {
            foreach (var pair in zenvetroDeviceDictionary)
            {
                foreach (int devnr in pair.Value.Network.DeviceList)
                {
                    if (pair.Value.Network.DeviceArray[devnr].ID.ToString().Equals(id))
                    {
                        return pair.Value.Network.DeviceArray[devnr];
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Called once per probed port. A value of 1 creates a Connection, hooks all twelve of its
        /// events and stores it in portDictionary. A value of 0 puts the port on the unused list
        /// and raises ZenvetroDeviceDisconnected so listeners drop it.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int result = e.ProgressPercentage;
            string port = e.UserState.ToString();

            if (result == 1)
            {
                Connection connection;
                // If the Connection constructor throws, the error is only logged and the port
                // stays untracked, so the next tick probes it again.
                try
                {
                    connection = new Connection(port);
                    connection.DataReceived += Con_DataReceived;
                    connection.NoDataReceived += Con_NoDataReceived;
                    connection.ZenvetroDeviceRecognized += Con_ZenvetroDeviceRecognized;
                    connection.ZenvetroDeviceNameUpdate += Con_ZenvetroDeviceNameUpdate;
                    connection.RouteUpdated += Con_RouteUpdated;
                    connection.MessageToConsole += Con_MessageToConsole;
                    connection.DeviceUpdated += Con_DeviceUpdated;
                    connection.Measurement += Con_Measurement;
                    connection.DeviceStateUpdate += Con_DeviceStateUpdate;
                    connection.DeviceConnectionChanged += Con_DeviceConnectionChanged;
                    connection.MessageFromDevice += Con_MessageFromDevice;
                    connection.ComChannelUpdate += Con_ComChannelUpdate;
                    portDictionary.Add(port, connection);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            else
            {
                unusedPortList.Add(port);
                ZenvetroDeviceDisconnected?.Invoke(port);
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var result = e.Result as List<string>;
            if (result != null)
            {
                if (result.Count > 0)
                {

                }
            }
        }

        /// <summary>
        /// Begins scanning; the first tick comes one 1000 ms interval after this call, and each
        /// later tick repeats the scan.
        /// </summary>
        public void Start()
        {
            portUpdateTimer.Tick += PortUpdateTimer_Tick;
            portUpdateTimer.Interval = 1000;
            portUpdateTimer.Start();
        }

        private void PortUpdateTimer_Tick(object sender, EventArgs e)
        {

            try
            {
                // retryCounter reaches 15 after 15 ticks, so on tick 16 the unused list is cleared
                // and the counter restarts at 1; skipped ports are then probed again roughly every
                // 15 seconds.
                if (retryCounter >= 15)
                {
                    unusedPortList.Clear();
                    retryCounter = 0;
                }

                retryCounter++;

                string[] ports = SerialPort.GetPortNames();
                // Pruning runs only when the system lists fewer ports than are tracked. Example:
                // COM3 probing, COM4 unused and COM5 recognized make 3 tracked; if only COM3 and
                // COM5 are listed, 2 < 3, so COM4 is dropped.
                if (ports.Count() < portDictionary.Count + unusedPortList.Count + zenvetroDeviceDictionary.Count)
                {
                    // Keys are gathered first and removed in a second loop, because removing from
                    // a Dictionary or List while enumerating it throws.
                    var removeList = new List<string>();
                    foreach (KeyValuePair<string, Connection> entry in portDictionary)
                    {
                        if (!ports.Contains(entry.Key))
                        {
                            removeList.Add(entry.Key);
                        }
                    }
                    foreach (string entry in removeList)
                    {
                        // Handlers are detached before Disconnect, so any event the Connection
                        // raises while disconnecting is no longer forwarded.
                        RemoveEvents(portDictionary[entry]);
                        portDictionary[entry].Disconnect();
                        portDictionary.Remove(entry);
                        Console.WriteLine("Removed " + entry + " from portDictionary");
                        AddDataToConsole?.Invoke(entry + " removed.");
                    }

                    removeList.Clear();

                    foreach (string entry in unusedPortList)
                    {
                        if (!ports.Contains(entry))
                        {
                            removeList.Add(entry);
                        }
                    }
                    foreach (string entry in removeList)
                    {
                        unusedPortList.Remove(entry);
                        Console.WriteLine("Removed " + entry + " from unusedPortList");
                        AddDataToConsole?.Invoke(entry + " removed.");
                    }

                    removeList.Clear();

                    foreach (KeyValuePair<string, Connection> entry in zenvetroDeviceDictionary)
                    {
                        if (!ports.Contains(entry.Key))
                        {
                            removeList.Add(entry.Key);
                        }
                    }
                    foreach (string entry in removeList)
                    {
                        RemoveEvents(zenvetroDeviceDictionary[entry]);
                        zenvetroDeviceDictionary[entry].Disconnect();
                        zenvetroDeviceDictionary.Remove(entry);
                        // Only recognized ports raise ZenvetroDeviceDisconnected when pruned;
                        // pruned probing and unused ports are only logged.
                        ZenvetroDeviceDisconnected?.Invoke(entry);
                        Console.WriteLine("Removed " + entry + " from zenvetroDeviceDictionary");
                        AddDataToConsole?.Invoke(entry + " removed.");
                    }
                    removeList.Clear();

                }

                // Passes a copy of the names to the worker. If the previous scan is still running,
                // RunWorkerAsync throws InvalidOperationException, the catch below logs it, and
                // this tick's scan is skipped.
                worker.RunWorkerAsync(ports.Clone());
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("ConnectionHandler PortUpdateTimer_Tick exception: " + ex.Message);
            }
        }

        private void Con_ComChannelUpdate(string port, string id, Channel channel)
        {
            ComChannelUpdate?.Invoke(port, id, channel);
        }

        /// <summary>
        /// Undoes every subscription made in Worker_ProgressChanged; called before a Connection is
        /// dropped so it stops reaching this class's events.
        /// </summary>
        private void RemoveEvents(Connection con)
        {
            con.DataReceived -= Con_DataReceived;
            con.NoDataReceived -= Con_NoDataReceived;
            con.ZenvetroDeviceRecognized -= Con_ZenvetroDeviceRecognized;
            con.ZenvetroDeviceNameUpdate -= Con_ZenvetroDeviceNameUpdate;
            con.RouteUpdated -= Con_RouteUpdated;
            con.MessageToConsole -= Con_MessageToConsole;
            con.DeviceUpdated -= Con_DeviceUpdated;
            con.Measurement -= Con_Measurement;
            con.DeviceStateUpdate -= Con_DeviceStateUpdate;
            con.DeviceConnectionChanged -= Con_DeviceConnectionChanged;
            con.MessageFromDevice -= Con_MessageFromDevice;
            con.ComChannelUpdate -= Con_ComChannelUpdate;
        }

        private void Con_MessageFromDevice(string port, string device, string message)
        {
            MessageFromDevice?.Invoke(port, device, message);
        }

        private void Con_DeviceConnectionChanged(string id, bool connected)
        {
            Console.WriteLine("ConnectionChanged: " + id + " " + connected);
            DeviceConnectionChanged?.Invoke(id, connected);
        }

        private void Con_DeviceStateUpdate(string id)
        {
            StateUpdated?.Invoke(id);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a port with no recognized device.
        /// </summary>
        public List<Device> GetNetworkList(string portName)
        {
            return zenvetroDeviceDictionary[portName].GetDeviceList();
        }

        private void Con_Measurement(string id, DateTime time, int tc, double calib)
        {
            Measurement?.Invoke(id, time, tc, calib);
        }

        private void Con_DeviceUpdated(string id, string parameter)
        {
            DeviceUpdated?.Invoke(id, parameter);
        }

        private void Con_RouteUpdated(string id, string parentId)
        {
            RouteUpdated?.Invoke(id, parentId);
        }

        /// <summary>
        /// The argument order changes: the Connection passes the port first, while the public event
        /// takes the id first.
        /// </summary>
        private void Con_ZenvetroDeviceNameUpdate(string port, string id, string name)
        {
            DeviceNameUpdated?.Invoke(id, port, name);
        }
        private void Con_MessageToConsole(string port, string message)
        {
            AddDataToConsole(port + ": " + message);
        }

        /// <summary>
        /// Promotes a probing connection from portDictionary to zenvetroDeviceDictionary the first
        /// time a device is recognized on its port. Later recognitions on an already promoted port
        /// only re-raise the event. Ports found in neither dictionary are ignored.
        /// </summary>
        private void Con_ZenvetroDeviceRecognized(string port, Channel channel, string parent, string id, string name, string serial, Device dev)
        {
         
            try
            {

                Connection connection;
                if (portDictionary.ContainsKey(port))
                {
                    connection = portDictionary[port];
                    portDictionary.Remove(port);
                    if (!zenvetroDeviceDictionary.ContainsKey(port))
                    {
                        zenvetroDeviceDictionary.Add(port, connection);
                    }
                }
                else if (zenvetroDeviceDictionary.ContainsKey(port))
                {
                    connection = zenvetroDeviceDictionary[port];
                }
                else
                {
                    return;
                }
                ZenvetroDeviceConnected?.Invoke(port, parent, id, channel, name, serial, dev);
                AddDataToConsole?.Invoke(port + ": Zenvetro device found.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("ConnectionHandler Con_ZenvetroDeviceRecognized(" + port + ") exception: " + ex.Message);
            }
        }
        /// <summary>
        /// Raised by a Connection that stopped receiving data. The port goes on the unused list, so
        /// scans skip it until the next clear, and it is removed from whichever dictionary held it.
        /// Handlers are detached only when a device had been recognized on it.
        /// </summary>
        private void Con_NoDataReceived(string port)
        {
            try
            {
                if (!unusedPortList.Contains(port))
                {
                    unusedPortList.Add(port);
                    // ZenvetroDeviceDisconnected is raised only the first time a port enters the
                    // unused list here. It can be raised again below if a recognized device was
                    // attached to the port.
                    ZenvetroDeviceDisconnected?.Invoke(port);
                }

                // Dictionary.Remove returns false for a missing key, so this does nothing when the
                // port had already been promoted.
                portDictionary.Remove(port);
                if (zenvetroDeviceDictionary.ContainsKey(port))
                {
                    Console.WriteLine("Device found in zenvetrodictionary, removing...");
                    RemoveEvents(zenvetroDeviceDictionary[port]);
                    zenvetroDeviceDictionary.Remove(port);
                    ZenvetroDeviceDisconnected?.Invoke(port);
                }
                AddDataToConsole?.Invoke(port + ": No data in 3 second, closing connection");
            }
            catch (Exception ex)
            {
                Console.WriteLine("ConnectionHandler Con_NoDataReceived(" + port + ") exception: " + ex.Message);
            }
        }
        /// <summary>
        /// Only logs the raw data; nothing is forwarded to listeners.
        /// </summary>
        private void Con_DataReceived(string port, string data)
        {
            Console.WriteLine(port + ": " + data);
        }

        /// <summary>
        /// Disconnects and forgets every probing and recognized connection. It leaves the unused
        /// list and the timer as they are, so a running timer probes these ports again on its next
        /// ticks.
        /// </summary>
        public void StopConnections()
        {
            if (portDictionary.Count > 0 || zenvetroDeviceDictionary.Count > 0)
            {
                foreach (KeyValuePair<string, Connection> entry in portDictionary)
                {
                    RemoveEvents(entry.Value);
                    entry.Value.Disconnect();
                }
                foreach (KeyValuePair<string, Connection> entry in zenvetroDeviceDictionary)
                {
                    RemoveEvents(entry.Value);
                    entry.Value.Disconnect();
                }
                portDictionary.Clear();
                zenvetroDeviceDictionary.Clear();
            }
        }
        /// <summary>
        /// Stops connections first, then detaches the tick handler, stops the timer and disposes
        /// it.
        /// </summary>
        public void Exit()
        {
            StopConnections();
            portUpdateTimer.Tick -= PortUpdateTimer_Tick;
            portUpdateTimer.Stop();
            portUpdateTimer.Dispose();
        }

        /// <summary>
        /// Returns null instead of throwing when no device has been recognized on the port;
        /// otherwise passes the request to that port's Connection.
        /// </summary>
        public Device SelectDevice(string port, string id)
        {
            if (zenvetroDeviceDictionary.ContainsKey(port))
                return zenvetroDeviceDictionary[port].SelectDevice(id);
            return null;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a port with no recognized device.
        /// </summary>
        public void SendCommand(string port, Command cmd)
        {
            zenvetroDeviceDictionary[port].SendCommand(cmd);
        }
    }
}

/*
 * Tracks the devices reached through one port. AddDevice stores each device in a 256-slot array
 * indexed by its address, maps its ID text to that address and queues the address for searching.
 * NetworkDeviceList reads the map back to return the stored Device objects.
 */
namespace DustToolTest
{
    using System.Collections.Generic;
    using System.Linq;

    internal class Network
    {
        public delegate void OnDeviceAdded(string port, string name, int address);

        public delegate void OnValueChanged(string port, string valueName, object value);

        private string _port;

        /// <summary>
        /// Maps a device's ID, as text, to its address, which is the index into DeviceArray.
        /// </summary>
        private Dictionary<string, int> _deviceDictionary;

        public event OnValueChanged ValueChanged;

        public event OnDeviceAdded DeviceAdded;

        public Device[] DeviceArray { get; set; }

        public Dictionary<string, int> DeviceDictionary
        {
            get
            {
                return _deviceDictionary;
            }

            set
            {
                if (value != _deviceDictionary)
                {
                    _deviceDictionary = value;
                }
            }
        }

        public List<int> DevicesToSearch { get; set; }

        public int DeviceCount { get; set; }

        public int RoutingTableRow { get; set; }

        public bool NoRFLinks { get; set; }

        public bool SingleDevice { get; set; }

        public Device FirstDevice { get; set; }

        public Device DeviceToSearch { get; set; }

        public List<int> DeviceList
        {
            get
            {
                // Builds a new list on every read, in dictionary order.
                return _deviceDictionary.Values.ToList();
            }
        }

        public string Port
        {
            get
            {
                return _port;
            }

            private set
            {
                if (value != _port)
                {
                    _port = value;
                }
            }
        }

        public Network(string port)
        {
            // One slot per byte address, 0 to 255; a device address outside that range throws in
            // AddDevice.
            DeviceArray = new Device[256];
            for (int i = 0; i < 256; i++)
            {
                DeviceArray[i] = null;
            }

            Port = port;
            DeviceCount = 0;
            RoutingTableRow = 0;
            _deviceDictionary = new Dictionary<string, int> { };
            DevicesToSearch = new List<int> { };
        }

        public void AddDevice(Device dev)
        {
            DeviceArray[dev.Address] = dev;
            // An ID seen before has its address overwritten, so the map keeps one entry per ID.
            if (_deviceDictionary.ContainsKey(dev.ID.ToString()) == true)
            {
                _deviceDictionary[dev.ID.ToString()] = dev.Address;
            }
            else
            {
                _deviceDictionary.Add(dev.ID.ToString(), dev.Address);
            }

            // Address 1 and single-device mode are never queued; adding the same device twice
            // queues its address twice.
            if (!(SingleDevice) && (dev.Address != 1))
            {
                DevicesToSearch.Add(dev.Address);
            }
        }

        public List<Device> NetworkDeviceList()
        {
            // Get Network device list
            List<Device> devices = new List<Device>();

            // Each address in the map leads to the device last stored at that slot, which for two
            // IDs sharing an address is the later one added.
            for (int i = 0; i < DeviceList.Count; i++)
            {
                devices.Add(DeviceArray[DeviceList[i]]);
            }

            return devices;
        }
    }
}

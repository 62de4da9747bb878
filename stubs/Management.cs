// Stand-in for System.Management (WMI), whose Mono build throws NotImplementedException.
// Compiled into the program only when not building on Windows; holds only what con_serial calls.
// Get() answers the Win32_SerialPort query from the serial devices of this machine's /dev.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    internal class ManagementScope
    {
    }

    internal class SelectQuery
    {
        public readonly string QueryString;

        public SelectQuery(string queryOrClassName)
        {
            QueryString = queryOrClassName;
        }
    }

    internal class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    internal class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            set { properties[propertyName] = value; }
        }
    }

    internal class ManagementObjectSearcher
    {
        private readonly SelectQuery query;

        /// <summary>
        /// The scope argument is ignored here, unlike System.Management, where it selects the WMI
        /// namespace the query runs against.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, SelectQuery query)
        {
            this.query = query;
        }

        /// <summary>
        /// Returns a List rather than a ManagementObjectCollection, and builds each entry from
        /// /dev/tty* names instead of asking WMI, setting only DeviceID and Description.
        /// </summary>
        public List<ManagementObject> Get()
        {
            if (!query.QueryString.Contains("Win32_SerialPort"))
                throw new ManagementException("Invalid class");
            List<ManagementObject> ports = new List<ManagementObject>();
            string[] devices = Directory.GetFiles("/dev", "tty*");
            Array.Sort(devices, StringComparer.Ordinal);
            foreach (string device in devices)
            {
                string name = Path.GetFileName(device);
                string description;
                if (name.StartsWith("ttyUSB") || name.StartsWith("ttyACM"))
                    description = "USB Serial Device";
                else if (name.StartsWith("ttyS"))
                    description = "Communications Port";
                else
                    continue;
                ManagementObject port = new ManagementObject();
                port["DeviceID"] = device;
                port["Description"] = description;
                ports.Add(port);
            }
            return ports;
        }
    }
}

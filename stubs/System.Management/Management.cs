// Stand-in for the framework's System.Management (WMI) on machines where WMI cannot be queried.
// It holds only the members that the project calls, and answers Win32_NetworkAdapterConfiguration
// from this machine's network interfaces (System.Net.NetworkInformation).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }

    public class ManagementObjectSearcher
    {
        public ObjectQuery Query { get; set; }

        public ManagementObjectCollection Get()
        {
            // Only the class after FROM is read here. A WHERE clause is ignored and every
            // interface is returned, unlike WMI, which filters. An unknown class throws
            // NotSupportedException here rather than ManagementException.
            string[] words = Query.QueryString.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int from = Array.FindIndex(words, word => word.Equals("FROM", StringComparison.OrdinalIgnoreCase));
            string className = from >= 0 && from + 1 < words.Length ? words[from + 1] : "";
            if (!className.Equals("Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Invalid class: " + className);

            return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces().Select(AdapterConfiguration).ToList());
        }

        private static ManagementObject AdapterConfiguration(NetworkInterface networkInterface)
        {
            byte[] mac = networkInterface.GetPhysicalAddress().GetAddressBytes();
            IPv4InterfaceProperties ipv4 = networkInterface.GetIPProperties().GetIPv4Properties();
            var properties = new Dictionary<string, object>
            {
                ["InterfaceIndex"] = ipv4 == null ? (object)null : (uint)ipv4.Index,
                ["Description"] = networkInterface.Description,
                ["MACAddress"] = mac.Length == 0 ? null : string.Join(":", mac.Select(b => b.ToString("X2")))
            };
            return new ManagementObject(properties);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            // Other property names throw KeyNotFoundException in this stub, unlike
            // System.Management, which throws ManagementException.
            get { return properties[propertyName]; }
        }
    }
}

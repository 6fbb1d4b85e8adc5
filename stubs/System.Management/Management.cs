// Stand-in for WMI (System.Management) and the USB drives it reports, for builds that are not on
// Windows. It knows one WMI class, Win32_DiskDrive, whose instances are the drives listed in the
// environment variable SFA_USB_DRIVES, written "Name|Serial;Name|Serial" and read at each query.
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                if (!properties.TryGetValue(propertyName, out value))
                {
                    throw new ManagementException("Not found");
                }
                return value;
            }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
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

    /// <summary>
    /// Answers a WQL query of the form SELECT * FROM Class [WHERE Property = 'value' [AND ...]].
    /// </summary>
    public class ManagementObjectSearcher
    {
        private static readonly Regex query = new Regex(
            @"^\s*SELECT\s+\*\s+FROM\s+(\w+)(?:\s+WHERE\s+(.+?))?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex condition = new Regex(
            @"^\s*(\w+)\s*=\s*'([^']*)'\s*$");

        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            // Unlike WMI, which runs any WQL query, including ones that name columns, this stub
            // parses only SELECT * with equality conditions joined by AND, and throws
            // ManagementException for anything else.
            Match match = query.Match(queryString);
            if (!match.Success)
            {
                throw new ManagementException("Invalid query");
            }

            List<ManagementObject> found = new List<ManagementObject>();
            foreach (Dictionary<string, object> instance in GetInstances(match.Groups[1].Value))
            {
                if (!match.Groups[2].Success || Matches(instance, match.Groups[2].Value))
                {
                    found.Add(new ManagementObject(instance));
                }
            }
            return new ManagementObjectCollection(found);
        }

        private static bool Matches(Dictionary<string, object> instance, string where)
        {
            foreach (string part in Regex.Split(where, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                Match match = condition.Match(part);
                if (!match.Success)
                {
                    throw new ManagementException("Invalid query");
                }
                object value;
                if (!instance.TryGetValue(match.Groups[1].Value, out value))
                {
                    throw new ManagementException("Invalid query");
                }
                if (!string.Equals(Convert.ToString(value), match.Groups[2].Value, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        private static List<Dictionary<string, object>> GetInstances(string className)
        {
            if (!string.Equals(className, "Win32_DiskDrive", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Invalid class");
            }

            List<Dictionary<string, object>> drives = new List<Dictionary<string, object>>();
            string list = Environment.GetEnvironmentVariable("SFA_USB_DRIVES") ?? "";
            foreach (string drive in list.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = drive.Split('|');
                Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // Each drive carries only Model, SerialNumber and InterfaceType, the last always
                // USB, so reading any other Win32_DiskDrive property throws here, whereas real WMI
                // instances report many more.
                properties["Model"] = fields[0];
                properties["SerialNumber"] = fields.Length > 1 ? fields[1] : "";
                properties["InterfaceType"] = "USB";
                drives.Add(properties);
            }
            return drives;
        }
    }
}

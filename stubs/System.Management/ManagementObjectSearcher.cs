// Stand-in for Windows' WMI under Mono: only what Comm_UART_Module reaches.
// A query on Win32_PnPEntity finds one serial port for each entry named COM followed by digits
// in the working folder (a link to a pseudo-terminal, as Mono opens a port named COMn there).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : Component
    {
        private string _query;

        /// <summary>
        /// This constructor ignores the scope, which WMI uses as the namespace to run the query in.
        /// </summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementBaseObject> found = new List<ManagementBaseObject>();
            if (_query.IndexOf("Win32_PnPEntity", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                string[] entries = Directory.GetFileSystemEntries(Directory.GetCurrentDirectory());
                Array.Sort(entries, StringComparer.Ordinal);
                foreach (string entry in entries)
                {
                    string name = Path.GetFileName(entry);
                    if (Regex.IsMatch(name, "^COM[0-9]+$"))
                    {
                        ManagementObject port = new ManagementObject();
                        port.Properties["Caption"] = "Serial Port (" + name + ")";
                        port.Properties["Name"] = "Serial Port (" + name + ")";
                        found.Add(port);
                    }
                }
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementBaseObject
    {
        internal Dictionary<string, object> Properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get
            {
                object value;
                // A property that was never set gives null in this stub, unlike System.Management,
                // which throws a ManagementException for an unknown property name.
                return Properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private List<ManagementBaseObject> _objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            _objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(_objects);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private List<ManagementBaseObject> _objects;
            private int _index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> objects)
            {
                _objects = objects;
            }

            public ManagementBaseObject Current
            {
                get { return _objects[_index]; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return ++_index < _objects.Count;
            }

            public void Reset()
            {
                _index = -1;
            }

            public void Dispose()
            {
            }
        }
    }
}

/*
 * Holds a pair of string properties, num and value, with no behaviour of its own.
 */
using System.Windows;
using System.Management;

namespace BrivaNix.HelpFunc
{
    public class OutXMLFile
    {
        public string num { get; set; }
        public string value { get; set; }
    }
}

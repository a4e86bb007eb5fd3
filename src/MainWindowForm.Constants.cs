using System.Collections.Generic;   // access to extra lists ( e.g. List )
using System.Data;                  // access to the data tables ( e.g. DataTable )
using winForms = System.Windows.Forms;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


using DustToolTest.Properties; // Add default values if first time or if updated

using System.IO.Ports;

using System.Numerics;

using System.Resources;

namespace DustToolTest
{
    public partial class MainWindowForm : Form
    {
        /// <summary>
        /// Base address of the remote server used by the form (the ZenvetroServer setting).
        /// </summary>
        private static string ZENVETRO_SERVER => Settings.Default.ZenvetroServer;


        // GLOBAL CONSTANT
        static string mg = "mg/m³";
    }
}

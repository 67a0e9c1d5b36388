/*
 * Declares shared static state for Form1: enumerations for data formats and units, a delegate type
 * for progress-bar status, unit-conversion settings, a message length limit and flags and port
 * lists for device detection.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

using OfficeOpenXml;

namespace Fennetro
{
    public partial class Form1 : Form
    {
        //--------------------------------
        // Definitionen 
        //--------------------------------

        private static Comparison<string> comparison;

        /// <summary>
        /// Members take values from 0 in declaration order, so _String is 0 and _ByteArray is 7.
        /// </summary>
        private enum DatenFormat
        {
            _String,
            _WideString,
            _Zahl1Byte,
            _Zahl2Byte,
            _Zahl3Byte,
            _Date,
            _DateTime,
            _ByteArray
        }

        private enum Einheit
        {
            prom,
            pbrtm,
            BMAE,
            percent,
            permille,
            BACMMA
        }
        private delegate void refreshStatusDelegate(int progressBarDaten_Maximum, int progressBarDaten_Value);
        /// <summary>
        /// The starting values go together: unit index 0 and a conversion factor of 1, which leaves
        /// a value unchanged when multiplied.
        /// </summary>
        private static String sEinheit = "per mille (BAC)";    // Umrechnungsoption
        private static int iEinheit = 0;
        public static double umrechnung = 1;

        /// <summary>
        /// Stored as a byte, so any limit must stay within 0 to 255.
        /// </summary>
        static byte MAX_MESSAGE_LEN = 50;

        // Variablen fur die Geräteerkennung               
        private static int iPortChecked = 0;
        /// <summary>
        /// Starts as an empty array rather than null, so Length reads 0 before any ports are
        /// assigned.
        /// </summary>
        private static string[] straAvailPorts = new string[0];
        private static string[] straNewPorts = new string[0];
        private static bool bNewPorts = false;
        /// <summary>
        /// Starts at -1, which is no valid array index.
        /// </summary>
        private static int iPortFound = -1;
        private static DeviceChooser.threads thread_pool = new DeviceChooser.threads();
        private static bool bBreakConn = false;
        /// <summary>
        /// Static, so every Form1 instance shares this one object.
        /// </summary>
        protected static Object block = new Object();
        private static bool bFound = false;
        private static bool bMesgBox = false;
        private static bool bAuto = false;
    }
}

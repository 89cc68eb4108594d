/*
 * Holds one node's details as plain public fields with no logic, so callers set and read each
 * value directly.
 */
using System.Windows.Forms;

namespace SyreMex
{
    public class frmNodeChecker_deviceinfo
    {
        public bool hasName;
        public bool hasInfo;
        public bool radioType;
        public string nodeName;
        public int modbusID;
        public int nodeType;
        public int nodeAddr;
        public int battVoltage;
        public int nRegs;
        public int rssi;
        public float nodeVer;
        public float radioVer;
        /// <summary>
        /// Array and reference fields stay null until a caller assigns them, so readers should
        /// check before use.
        /// </summary>
        public int[] route;
        public TagManager_dynamic tags;
    }

}

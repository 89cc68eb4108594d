/*
 * Declares part of the chemical-injection form: explicit IToolkitForm members that forward to the
 * form's own properties, private delegate signatures, and a CONFIG_LIST enum.
 */
using Microsoft.Win32;
using System.Collections.Concurrent;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SyreMex
{
    public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Explicit implementation, so callers reach it only through IToolkitForm; get and set pass
        /// through to the Form's Icon, keeping one shared value.
        /// </summary>
        Icon IToolkitForm.Icon { get { return Icon; } set { Icon = value; } }

        /// <summary>
        /// Same pass-through as Icon, onto the Form's Name.
        /// </summary>
        string IToolkitForm.Name { get { return this.Name; } set { this.Name = value; } }

        private delegate bool BoolBoolDelegate(bool bUsingChildForm);
        private delegate void ByteBufferDelegate(byte[] data);
        private delegate void IntDelegate();
        private delegate void StringDelegate(string msg);

        public enum CONFIG_LIST { PRODUCT, MAINBOARD_VERS, RADIO_VER, RADIO_ADDR }
    }
}

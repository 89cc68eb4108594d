/*
 * Part of the injector form's partial class. It satisfies IToolkitForm's Icon and Name through
 * explicit implementations that simply forward to the Form's own properties. It also declares
 * private delegate types and the CONFIG_LIST enum.
 */
using System.Media;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using SyreMex;

namespace SyreMex
{
	public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
	{
		/// <summary>
		/// Explicit, so reads and writes through IToolkitForm hit the same Form.Icon used
		/// everywhere else.
		/// </summary>
		Icon IToolkitForm.Icon
		{
			get { return Icon; }
			set { Icon = value;  }
		}
        string IToolkitForm.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
		private delegate void VoidDelegate();
		private delegate void IntDelegate();
		private delegate void StringDelegate(string msg);
		private delegate void ByteBufferDelegate(byte[] data);
		private delegate bool BoolBoolDelegate(bool bUsingChildForm);

        public enum CONFIG_LIST : int
        {
            PRODUCT,
            MAINBOARD_VERS,
            RADIO_VER,
            RADIO_ADDR
        };
	}
}

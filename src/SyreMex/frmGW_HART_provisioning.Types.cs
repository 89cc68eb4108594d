/*
 * Form partial that exposes its own Icon and Name through the toolkit interface and lists the
 * supported transmitter kinds.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Windows;

namespace SyreMex
{
    public partial class frmGW_HART_provisioning : Form, IToolkitForm
    {
        System.Drawing.Icon IToolkitForm.Icon
        {
            get{return this.Icon;}
            set { this.Icon = value; }
        }

        string IToolkitForm.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>
        /// Inside this class, Type names this enum and hides System.Type.
        /// </summary>
        public enum Type
        { Generic_HART = 0, Yokogawa_EJA = 1, Rosemount_GWR = 2 , VEGAFLEX_81 = 3 , Magnetrol_706 = 4};
    }
}

/*
 * Declares the shared contracts and constants that the program's forms and device classes agree
 * on. These are an interface over form members, paired import/export interfaces for settings
 * groups, and enums describing how register values are typed, shown and ordered. It also holds a
 * Win32 window-flash structure, serial and remote-configuration interfaces, and battery warning
 * texts. Nothing here holds state or runs logic, and implementers supply all behavior.
 */
#region NameSpaces
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Management;
using Microsoft.Office.Interop.Excel;
#endregion

namespace SyreMex
{
    #region Serial Port Interfaces
    /// <summary>
    /// Icon, Text and Name have the same names and types as members of Form, so a Form subclass
    /// meets them with its inherited properties and only needs to declare the menu item and the
    /// check box.
    /// </summary>
    internal interface IToolkitForm
    {
        Icon Icon { get; set; }
		ToolStripMenuItem websiteMenuStrip { get; }
		CheckBox encryptionCheckBox{ get; }
		string Text { get; set; }
        string Name { get; set; }
    }
	#endregion

	#region Settings Import / Export Interfaces
	/// <summary>
	/// Each import method here and in the interfaces below has an export partner with the same
	/// parameter list and a bool result, so a caller can run either direction with the same
	/// arguments.
	/// </summary>
	public interface ImportExport_PrimarySettings
	{
		bool importSettings(string path, int step, ProgressBar bar, bool offline);
		bool exportSettings(string path, int step, ProgressBar bar, bool offline);
	}
	public interface ImportExport_RemoteSwitch
	{
		bool importRemoteSwitchSettings(string path, bool offline);
		bool exportRemoteSwitchSettings(string path, bool offline);
	}
	public interface ImportExport_ChemInj
	{
		bool importChemInjSettings(string path, int step, ProgressBar bar, bool offline);
		bool exportChemInjSettings(string path, int step, ProgressBar bar, bool offline);
	}
	public interface ImportExport_Gateway
	{
		bool importESDSettings(string path, bool offline);
		bool exportESDSettings(string path, bool offline);
		bool importRemapSettings(string path, bool offline);
		bool exportRemapSettings(string path, bool offline);
		bool importOutputSettings(string path, bool offline);
		bool exportOutputSettings(string path, bool offline);
	}
	public interface ImportExport_MIOM
	{
		bool importMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline);
		bool exportMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline);
	}
	public interface ImportExport_Modbus
	{
		bool importModbusSettings(string path, bool offline);
		bool exportModbusSettings(string path, bool offline);
	}
	/// <summary>
	/// Unlike the path-based interfaces above, these methods take an XMLSettings object instead of
	/// a path, so one settings instance can be passed to every plunger-lift section.
	/// </summary>
	public interface ImportExport_PlungerLift
	{
		bool importSetTimes(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportSetTimes(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importFastArrivalSafety(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportFastArrivalSafety(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importPressureOverrides(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportPressureOverrides(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importBvalve(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportBvalve(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importGaugeCalibration(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportGaugeCalibration(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importControlOptions(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportControlOptions(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importRemapRegisters(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportRemapRegisters(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importValveControl(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportCycleMonitor(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportValveControl(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importCycleMonitor(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool importLiftSenseSettings(XMLSettings settings, int step, ProgressBar bar, bool offline);
		bool exportLiftSenseSettings(XMLSettings settings, int step, ProgressBar bar, bool offline);
	}
    /// <summary>
    /// DECIMAL is the zero value, so it is what an uninitialized DISPLAY_FORMAT field holds.
    /// </summary>
    public enum DISPLAY_FORMAT
    {
        DECIMAL,
        HEXADECIMAL,
    }
    /// <summary>
    /// NULL comes first, so a default-initialized TYPE_CODE field is NULL rather than a real data
    /// type.
    /// </summary>
    public enum TYPE_CODE
    {
        NULL,
        UINT16,
        INT16,
        UINT32,
        INT32,
        FLOAT32,
        UINT32_ENRON,
        INT32_ENRON,
        FLOAT32_ENRON,
    }
    /// <summary>
    /// Names each of the four combinations of which 16-bit word comes first and which byte within a
    /// word comes first for multi-byte values.
    /// </summary>
    public enum ENDIAN_FORMAT
    {
        HIGH_WORD_HIGH_BYTE,
        HIGH_WORD_LOW_BYTE,
        LOW_WORD_HIGH_BYTE,
        LOW_WORD_LOW_BYTE,
    }

    /// <summary>
    /// Sequential layout keeps the fields in declared order so the struct matches the Win32
    /// FLASHWINFO layout passed to FlashWindowEx, and cbSize must be set to the struct's marshaled
    /// size before that call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FLASHWINDOWINFO
    {
        public UInt32 cbSize;
        public IntPtr hwnd;
        public UInt32 dwFlags;
        public UInt32 uCount;
        public UInt32 dwTimeout;
    }
	#endregion

	/// <summary>
	/// GetCurrentSerialCommand and SetCurrentSerialCommand expose one current command per
	/// implementer. SendCommand also takes a text string and a timeout and reports success as a
	/// bool, while SendString and SendData return nothing.
	/// </summary>
	public interface IHaveSerialPort
    {
        SerialCommand GetCurrentSerialCommand();
        void SetCurrentSerialCommand(SerialCommand cmd);
        void SendString(string s);
        void SendData(byte[] data);
        bool SendCommand(SerialCommand cmd, string cmdstring, int timeout);
    }
    public interface IRemoteConfig
    {
        bool RC_getAllParameters();
        bool RC_setRadioStats(byte[] bytes);
    }

    /// <summary>
    /// Each warning comes in two forms, one offering Solar or DC power and a _DC one naming DC
    /// power alone, while BATTWARN_UNKNOWN stands apart.
    /// </summary>
    public static class miveNor
    {
        public const string BATTWARN_HIGH_POWER_DRAW = "Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)";
        public const string BATTWARN_HIGH_POWER_DRAW_DC = "Use DC power with Sensor Always On and Repeater radio.";
        public const string BATTWARN_NON_SLEEPING_RADIO = "Use Solar or DC power with Repeater radio.";
        public const string BATTWARN_NON_SLEEPING_RADIO_DC = "Use DC power with Repeater radio.";
        public const string BATTWARN_SENSOR_ALWAYS_ON = "Use Solar or DC power with Sensor Always On.";
        public const string BATTWARN_SENSOR_ALWAYS_ON_DC = "Use DC power with Sensor Always On.";
        public const string BATTWARN_UNKNOWN = "Unknown";
    }
}

/*
 * Holds the metadata of one slot in a file table (id, size, capacity, CRC, flags, type, device,
 * version and name) and turns it into display text. A slot is built either from full metadata or
 * as an empty slot whose id is FILE_NONE. After construction only Index can change.
 * GetListViewColumns assembles one row from the fields plus GetFileDevice and GetFileType. The
 * device-code switches in GetFileDevice, isOTAType, GetOTAFirmwareType and GetOTAFileVersion list
 * the same codes, so a new device code has to be added to each of them.
 */
using System;
using System.IO;

namespace SyreMex {
	public class sffs_file
	{
		/// <summary>
		/// Id that marks a slot as empty; the short constructor sets it and GetListViewColumns
		/// tests for it.
		/// </summary>
		public const int FILE_NONE = 0x7FFFFFFF;
		public const long FILE_SIZE_MAX = 0x7FFFFFFFFFFFFFFF;
		public const int MAX_FILE_INDEX = 12;

		// Generic file types
		public const int SFFS_FILE_TYPE_NONE = 0;
		public const int SFFS_FILE_TYPE_EFM = 1;
		public const int SFFS_FILE_TYPE_JPG = 2;
		public const int SFFS_FILE_TYPE_SIM = 3;
		public const int SFFS_FILE_TYPE_FWI = 4;
		public const int SFFS_FILE_TYPE_XML = 5;
		public const int SFFS_FILE_TYPE_OTHER = 0x80;

		// SIF file device types
		public const int DEVICE_FILE_TYPE_NONE = 0;
		public const int DEVICE_FILE_TYPE_GATEWAY_SIM = 1;
		public const int DEVICE_FILE_TYPE_BOOTLOADER_SIM = 2;
		public const int DEVICE_FILE_TYPE_SPINODE = 3;			// FWI: Spinode Firmware
		public const int DEVICE_FILE_TYPE_SPINODE_SLEEP = 4;	// FWI: Spinode Firmware (sleeping)
		public const int DEVICE_FILE_TYPE_SENTINEL = 5;			// FWI: Sentinel Firmware
		public const int DEVICE_FILE_TYPE_MODBUS_STICK = 6;		// FWI: Modbus Stick Firmware
		public const int DEVICE_FILE_TYPE_SENSOR2 = 7;			// FWI: Sensor2 Firmware, Covers A2, A2-HART, and C1D1 Firmware
		public const int DEVICE_FILE_TYPE_COUNTER_STICK = 8;	// FWI: Counter Stick Firmware
		public const int DEVICE_FILE_TYPE_LOW_POWER_MODBUS = 9;	// FWI: A2 Modbus 
		public const int DEVICE_FILE_TYPE_REPEATER = 10;		// FWI: Repeater Firmware
		public const int DEVICE_FILE_TYPE_FIELD_MONITOR = 11;	// FWI: Field Monitor Firmware
		public const int DEVICE_FILE_TYPE_BOOTLOADER_FWI = 12;	// FWI: Node Bootloader Firmware
		public const int DEVICE_FILE_TYPE_MIOM_STICK = 13;      // FWI: MIO Stick Firmware
		public const int DEVICE_FILE_TYPE_WIRELESS_IO   = 14;   // FWI: Wireless IO Module Project

		// File Flags
		public const ushort SFFS_FLAG_NONE = 0x0000;
		/// <summary>
		/// Equals HEADER_VALID | FILE_VALID | OTA_BOOTLOAD | AUTOFLASH (0x8000 + 0x4000 + 0x0002 +
		/// 0x0001 = 0xC003), so HEADER_PENDING (0x2000) lies outside this mask.
		/// </summary>
		public const ushort SFFS_FLAG_NVDATA_MASK = 0xC003;
		public const ushort SFFS_FLAG_AUTOFLASH = 0x0001;
		public const ushort SFFS_FLAG_OTA_BOOTLOAD = 0x0002;
		public const ushort SFFS_FLAG_HEADER_PENDING = 0x2000;
		public const ushort SFFS_FLAG_FILE_VALID = 0x4000;
		public const ushort SFFS_FLAG_HEADER_VALID = 0x8000;
		/// <summary>
		/// 0x4000 | 0x8000 = 0xC000; a test of Flags against this needs both bits set.
		/// </summary>
		public const ushort SFFS_FLAG_BOTH_VALID =
			(SFFS_FLAG_FILE_VALID | SFFS_FLAG_HEADER_VALID);

		/// <summary>
		/// Only fIndex has a setter (through Index); every other field is fixed by a constructor.
		/// </summary>
		int fIndex;
		int fId;
		long fSize;
		long fMaxSize;
		ushort fCrc;
		ushort fFlags;
		int fType;
		int fDevice;
		int fverMajor;
		int fverMinor;
		string fName;

		public sffs_file(int index, int file_id,
						 long file_size, long max_size, ushort crc,
						 ushort flags, int type, int device, int maj, 
						 int min, string name)
		{
			fIndex = index;
			fId = file_id;
			fSize = file_size;
			fMaxSize = max_size;
			fCrc = crc;
			fFlags = flags;
			fType = type;
			fDevice = device;
			fverMajor = maj;
			fverMinor = min;
			fName = name;
		}

		/// <summary>
		/// Builds an empty slot that keeps only its position and capacity; every other field is
		/// zero or empty, with the id set to FILE_NONE.
		/// </summary>
		public sffs_file(int index, long max_size)
		{
			fIndex = index;
			fId = FILE_NONE;
			fSize = 0;
			fMaxSize = max_size;
			fCrc = 0;
			fFlags = 0;
			fType = 0;
			fDevice = 0;
			fverMajor = 0;
			fverMinor = 0;
			fName = "";
		}

		public int Index {
			get { return fIndex; }
			set { fIndex = value; }
		}
		public int FileID { get { return fId; } }
		public long FileSize { get { return fSize; } }
		public long MaxFileSize { get { return fMaxSize; } }
		public UInt16 CRC { get { return fCrc; } }
		public UInt16 Flags { get { return fFlags; } }
		public int Type { get { return fType; } }
		public int Device { get { return fDevice; } }
		public int VersionMajor { get { return fverMajor; } }
		public int VersionMinor { get { return fverMinor; } }
		public string Name { get { return fName; } }

		/// <summary>
		/// Gives a single "Empty" cell for an empty slot, otherwise seven cells in this order:
		/// name, id, size, device, type, version, CRC.
		/// </summary>
		public string[] GetListViewColumns()
		{
			if ( fId == FILE_NONE )
				return new string[] { "Empty" };
			
			// The id is zero-padded to ten digits (42 gives "0000000042") and the CRC is printed
			// as four uppercase hex digits (0xAB gives "00AB"). The version is not padded here, so
			// major 1, minor 5 shows as "1.5".
			return new string[] { fName, fId.ToString("0000000000"),
								  fSize.ToString(), GetFileDevice(), 
								  GetFileType(), 
								  fverMajor.ToString()+"."+fverMinor.ToString(),
								  fCrc.ToString("X4") , };
		}

		/// <summary>
		/// Any code outside 0 to 5, SFFS_FILE_TYPE_OTHER (0x80) among them, falls through to
		/// "OTHER".
		/// </summary>
		public string GetFileType()
		{
			switch (fType)
			{
				case SFFS_FILE_TYPE_NONE: 	return "NONE";
				case SFFS_FILE_TYPE_EFM: 	return "EFM";
				case SFFS_FILE_TYPE_JPG: 	return "JPG";
				case SFFS_FILE_TYPE_SIM: 	return "SIM";
				case SFFS_FILE_TYPE_FWI: 	return "FWI";
				case SFFS_FILE_TYPE_XML: 	return "XML";
			}

			return "OTHER";
		}

		/// <summary>
		/// Unlisted device codes give "UNKNOWN". The labels here differ from those of
		/// GetOTAFirmwareType, so the two are not interchangeable.
		/// </summary>
		public string GetFileDevice()
		{
			switch (fDevice)
			{
				case DEVICE_FILE_TYPE_NONE:				return "NONE";
				case DEVICE_FILE_TYPE_BOOTLOADER_SIM: 	return "GWBOOT";
				case DEVICE_FILE_TYPE_BOOTLOADER_FWI: 	return "NODEBOOT";
				case DEVICE_FILE_TYPE_GATEWAY_SIM: 		return "GATEWAY";
				case DEVICE_FILE_TYPE_SPINODE:			return "RADIO";
				case DEVICE_FILE_TYPE_SPINODE_SLEEP:	return "RADIO_SLEEPING";
				case DEVICE_FILE_TYPE_SENTINEL:			return "SENTINEL";
				case DEVICE_FILE_TYPE_MODBUS_STICK:		return "MODBUS_STICK/RSD";
				case DEVICE_FILE_TYPE_SENSOR2:			return "A2/HART/C1D1";
				case DEVICE_FILE_TYPE_COUNTER_STICK:	return "COUNTER_STICK";
				case DEVICE_FILE_TYPE_LOW_POWER_MODBUS:	return "A2-MODBUS";
				case DEVICE_FILE_TYPE_REPEATER:			return "REPEATER";
				case DEVICE_FILE_TYPE_FIELD_MONITOR:	return "FIELD MONITOR";	
				case DEVICE_FILE_TYPE_MIOM_STICK:		return "MIO STICK";
				case DEVICE_FILE_TYPE_WIRELESS_IO:		return "WIRELESS IO MODULE";
			}

			return "UNKNOWN";
		}

		/// <summary>
		/// Codes 0, 1, 2 and 12 (both bootloaders and the gateway image) return false, and so does
		/// any code not listed.
		/// </summary>
		public bool isOTAType()
		{
			switch (fDevice)
			{
				case DEVICE_FILE_TYPE_NONE:				
				case DEVICE_FILE_TYPE_BOOTLOADER_SIM: 	
				case DEVICE_FILE_TYPE_BOOTLOADER_FWI:	
				case DEVICE_FILE_TYPE_GATEWAY_SIM: 		return false;
				case DEVICE_FILE_TYPE_SPINODE:			
				case DEVICE_FILE_TYPE_SPINODE_SLEEP:	
				case DEVICE_FILE_TYPE_SENTINEL:			
				case DEVICE_FILE_TYPE_MODBUS_STICK:		
				case DEVICE_FILE_TYPE_SENSOR2:			
				case DEVICE_FILE_TYPE_COUNTER_STICK:	
				case DEVICE_FILE_TYPE_LOW_POWER_MODBUS:	
				case DEVICE_FILE_TYPE_REPEATER:			
				case DEVICE_FILE_TYPE_FIELD_MONITOR:	
				case DEVICE_FILE_TYPE_MIOM_STICK:		
				case DEVICE_FILE_TYPE_WIRELESS_IO:		return true;
			}

			// An unrecognised device code is not treated as an OTA type.
			return false;
		}

		/// <summary>
		/// Returns an empty string for every code for which isOTAType is false.
		/// </summary>
		public string GetOTAFirmwareType()
		{
			switch (fDevice)
			{
				case DEVICE_FILE_TYPE_SPINODE:			return "Radio (awake)";
				case DEVICE_FILE_TYPE_SPINODE_SLEEP:	return "Radio (sleeping)";
				case DEVICE_FILE_TYPE_SENTINEL:			return "Sentinel";
				case DEVICE_FILE_TYPE_MODBUS_STICK:		return "Modbus/RSD Stick";
				case DEVICE_FILE_TYPE_SENSOR2:			return "A2/A2-HART/C1D1";
				case DEVICE_FILE_TYPE_COUNTER_STICK:	return "Counter Stick";
				case DEVICE_FILE_TYPE_LOW_POWER_MODBUS:	return "A2 Modbus";
				case DEVICE_FILE_TYPE_REPEATER:			return "Repeater";
				case DEVICE_FILE_TYPE_FIELD_MONITOR:	return "Field Monitor";
				case DEVICE_FILE_TYPE_MIOM_STICK:		return "MIO Stick";
				case DEVICE_FILE_TYPE_WIRELESS_IO:		return "Wireless IO";
			}

			return "";
		}

		public string GetOTAFileVersion()
		{
			switch (fDevice)
			{
				case DEVICE_FILE_TYPE_SPINODE:			
				// Both radio types show major and a two-digit minor, so major 2, minor 7 gives
				// "v2.07".
				case DEVICE_FILE_TYPE_SPINODE_SLEEP:	return "v"+VersionMajor.ToString()+"."+VersionMinor.ToString("00");
				case DEVICE_FILE_TYPE_SENTINEL:			
				case DEVICE_FILE_TYPE_MODBUS_STICK:		
				case DEVICE_FILE_TYPE_SENSOR2:			
				case DEVICE_FILE_TYPE_COUNTER_STICK:	
				case DEVICE_FILE_TYPE_LOW_POWER_MODBUS:	
				case DEVICE_FILE_TYPE_REPEATER:			
				case DEVICE_FILE_TYPE_FIELD_MONITOR:	
				case DEVICE_FILE_TYPE_MIOM_STICK:		
				// Other OTA devices show only the minor version, padded to two digits (minor 3
				// gives "r03"). The major version is ignored.
				case DEVICE_FILE_TYPE_WIRELESS_IO:		return "r"+VersionMinor.ToString("00");

			}

			// Non-OTA and unknown device codes have no version text.
			return "";
		}
	}
}

/*
 * Maps Modbus register value types and device type numbers to display text and default register
 * tables. Nine shared mbtype instances stand for the value formats. getTypeFromName and
 * getTypeFromId turn a stored name or numeric code back into one of those instances, and
 * getRegisterSpan and getWordSize say how many register addresses and how many bits per register a
 * type takes. get_device_name, get_device_abbrev_name and getDefaultMap all switch on the same
 * device type number and return a long name, a short label, and an array of reg_description
 * entries, each pairing a description with a start address and a type. Static field initializers
 * run in the order they are declared, so the mbtype fields are set before any map array that reads
 * them is built.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace SyreMex
{
  /// <summary>
  /// Holds no per-instance state: every member is static, and the type instances and map arrays are
  /// created once, when the class is first used, and then shared by every caller. getDefaultMap
  /// returns these same static array objects rather than copies. A change made through a
  /// reg_description setter on a returned entry therefore stays in the default map for the rest of
  /// the run, and every later caller sees it.
  /// </summary>
  public static class sfReg
  {
    // type handling routines
    public static int getRegisterSpan(mbtype type)
    {
      // Returns how many consecutive register addresses a value of the given type occupies. The
      // two 16-bit types and the three _enron types each take one address. Every other value falls
      // to the else branch and yields 2: this covers t32bit_uint, t32bit_int and t32bit_float, and
      // also mbtype_none and null. Example: Sensor A (scaled) in A1A2 is t32bit_float at 1025,
      // spans 1025 and 1026, and the next entry starts at 1027. The comparisons use == against the
      // shared static fields, so the argument is expected to be one of those instances, as
      // returned by getTypeFromName or getTypeFromId.
      if (type == t16bit_int || type == t16bit_uint ||
          type == t32bit_float_enron || type == t32bit_int_enron ||
          type == t32bit_uint_enron)
        return 1;
      else
        return 2;
    }
    /// <summary>
    /// Gives the bit width of one register for a type: 32 when the type's string form contains the
    /// literal tested below, otherwise 16. The result rests entirely on the text produced by
    /// mbtype's ToString. Read with getRegisterSpan, the total comes out equal for the two 32-bit
    /// forms whenever that text carries the literal. t32bit_float spans 2 registers of 16 bits, and
    /// t32bit_float_enron spans 1 register of 32 bits, which is 32 bits in both cases.
    /// </summary>
    public static int getWordSize(mbtype type)
    {
      // String.Contains with a string argument is an ordinal, case-sensitive match, so only that
      // exact capitalisation yields 32. The ToString call runs on every invocation, so a null
      // argument throws a NullReferenceException here instead of falling back to 16.
      if (type.ToString().Contains("Enron"))
        return 32;
      else
        return 16;
    }
    /// <summary>
    /// Converts type text back into one of the nine shared instances. It never creates a new
    /// mbtype, so the result can be compared with == against the static fields, as getRegisterSpan
    /// does. The method never throws: every input that is not an exact match ends at the fallback
    /// return.
    /// </summary>
    public static mbtype getTypeFromName(string name)
    {
      // Null and empty input skip the switch and reach the final return, so they give t16bit_uint,
      // not mbtype_none. Only the literal dash maps to the placeholder type.
      if (!string.IsNullOrEmpty(name))
      {
        // A C# switch on a string uses ordinal equality, so case and spacing must match exactly;
        // "16bit uint" or a name with a trailing space does not match. Each label is the same text
        // passed as the first argument to one of the mbtype constructors among the static fields.
        // If a constructor name is changed there, the matching label here must change with it.
        switch (name)
        {
          case "16bit UINT":
            return t16bit_uint;
          case "16bit INT":
            return t16bit_int;
          case "32bit UINT":
            return t32bit_uint;
          case "32bit INT":
            return t32bit_int;
          case "32bit FLOAT":
            return t32bit_float;
          case "32bit UINT (Enron)":
            return t32bit_uint_enron;
          case "32bit INT (Enron)":
            return t32bit_int_enron;
          case "32bit FLOAT (Enron)":
            return t32bit_float_enron;
          // The dash is the only way to obtain mbtype_none from a name. getRegisterSpan does not
          // list mbtype_none, so a caller that sizes a read from this result gets a span of 2 for
          // it.
          case "-":
            return mbtype_none;
        }
      }
      // The fallback for null, empty and every unrecognised name. Example: getTypeFromName("32bit
      // DOUBLE") returns t16bit_uint, so an unknown stored name becomes a one-register unsigned
      // value without any error being raised.
      return t16bit_uint;
    }

    /// <summary>
    /// The numeric counterpart of getTypeFromName. Like it, this method never throws, never creates
    /// an instance, and falls back to t16bit_uint.
    /// </summary>
    public static mbtype getTypeFromId(int id)
    {
      // Codes 1 to 8 follow the declaration order of the static instances from t16bit_uint to
      // t32bit_float_enron, and code 0 repeats the result of 1. mbtype_none has no code here, so a
      // type read back by number can never be the placeholder.
      switch (id)
      {
        // 0 and 1 share a result, so after conversion the original code cannot be recovered from
        // the type. Both give t16bit_uint.
        case 0:
        case 1:
          return t16bit_uint;
        case 2:
          return t16bit_int;
        case 3:
          return t32bit_uint;
        case 4:
          return t32bit_int;
        case 5:
          return t32bit_float;
        case 6:
          return t32bit_uint_enron;
        case 7:
          return t32bit_int_enron;
        case 8:
          return t32bit_float_enron;
      }
      // Reached for any code outside 0 to 8, negatives included. Example: getTypeFromId(9) and
      // getTypeFromId(-1) both return t16bit_uint, the same default that getTypeFromName uses.
      return t16bit_uint;
    }
    
    // DEVICE STATIC INFORMATION AND DEFAULT REGISTER MAPS
    public static mbtype mbtype_none = new mbtype("-", TYPE_CODE.NULL);
    /// <summary>
    /// Static field initializers run in textual order, and every map array below passes these
    /// fields to the reg_description constructor. Because these declarations sit above the arrays,
    /// each entry receives a real instance instead of null. The field initializer inside
    /// reg_description reads t16bit_uint for the same reason. If a map is moved above this block,
    /// its entries would be built while these fields are still null.
    /// </summary>
    public static mbtype t16bit_uint = new mbtype("16bit UINT", TYPE_CODE.UINT16);
    public static mbtype t16bit_int = new mbtype("16bit INT", TYPE_CODE.INT16);
    public static mbtype t32bit_uint = new mbtype("32bit UINT", TYPE_CODE.UINT32);
    public static mbtype t32bit_int = new mbtype("32bit INT", TYPE_CODE.INT32);
    public static mbtype t32bit_float = new mbtype("32bit FLOAT", TYPE_CODE.FLOAT32);
    /// <summary>
    /// These fields are public and not readonly, so other code can assign a new object to one of
    /// them. The map entries built at start-up keep the reference they captured. The == tests in
    /// getRegisterSpan, however, compare against whatever the field holds at the time of the call.
    /// getRegisterSpan counts the three _enron instances as one register each, even though their
    /// names start with 32bit.
    /// </summary>
    public static mbtype t32bit_uint_enron = new mbtype("32bit UINT (Enron)", TYPE_CODE.UINT32_ENRON);
    public static mbtype t32bit_int_enron = new mbtype("32bit INT (Enron)", TYPE_CODE.INT32_ENRON);
    public static mbtype t32bit_float_enron = new mbtype("32bit FLOAT (Enron)", TYPE_CODE.FLOAT32_ENRON);

    // easy-access device detail info
    public static string get_device_name(int dev_id)
    {
      // Returns a display name for a device type number. Most cases read
      // ToolkitLocale.ProductNames by index, so the text depends on that table and every index
      // used must be valid in it. Several device numbers share one index, and a few return literal
      // text that the table does not affect. Any number with no case, including 66, which
      // getDefaultMap handles, gives "Unknown Device".
      switch (dev_id)
      {
        // Each lookup method treats 247 differently. Here it gets a full name,
        // get_device_abbrev_name has no case for it and returns an empty string, and getDefaultMap
        // returns GATEWAY_MAP, the only table without entries at 65522 to 65535.
        case 247:
          return ToolkitLocale.ProductNames[0];
        case 0: //MB_STICK
        case 16: //MB_STICK1
        case 17: //MB_STICKP
          return ToolkitLocale.ProductNames[12];
        case 18: // RSD_STICK
          return ToolkitLocale.ProductNames[14];
        // 19 and 33 return fixed text instead of a ProductNames entry, so their names stay the
        // same whatever ToolkitLocale supplies.
        case 19:
          return "Modbus Mirror";
        case 20: // MIOM
          return ToolkitLocale.ProductNames[15];
        case 21: // WIOM
          return ToolkitLocale.ProductNames[17];
        case 63: // WIOM_MINI_A
          return ToolkitLocale.ProductNames[49];
        case 22: // CIC_OIL
          return ToolkitLocale.ProductNames[19];
        case 25:
          return ToolkitLocale.ProductNames[23];
        case 59:
          return ToolkitLocale.ProductNames[24];
        // 59, 23 and 24 all read ProductNames[24]. 59 returns it unchanged, while 23 and 24 append
        // different literal suffixes to tell them apart. In get_device_abbrev_name, 23 and 24 both
        // become "CICv2" and 59 is "CIC Hydra V2", and getDefaultMap gives 23 and 24 the same
        // table.
        case 23:
          return ToolkitLocale.ProductNames[24] + " - Stand Pipe";
        case 24:
          return ToolkitLocale.ProductNames[24] + " - Gear Meter";
        case 27:
          return ToolkitLocale.ProductNames[22];
        case 28: // MIRADOR
          return ToolkitLocale.ProductNames[21];
        case 98:
          return ToolkitLocale.ProductNames[53];
        // ProductNames[30] is returned again for 41, so 32 and 41 show the same full name. They
        // differ in their short labels and in getDefaultMap, which returns A1A2 for 32 and A2POT
        // for 41.
        case 32:
          return ToolkitLocale.ProductNames[30];
        case 33:
          return "A2 Counter Interface";
        case 34:
          return ToolkitLocale.ProductNames[25];
        case 35:
          return ToolkitLocale.ProductNames[31];
        case 68:
          return ToolkitLocale.ProductNames[52];
        // 37 and 38 share both the full name and the short label "C1D1". getDefaultMap still gives
        // 37 the A2IS table and 38 the A2ISHART table, so the register map is the only place the
        // two differ.
        case 37:
        case 38:
          return ToolkitLocale.ProductNames[36];
        case 41:
          return ToolkitLocale.ProductNames[30];
        case 42:
          return ToolkitLocale.ProductNames[1];
        case 43:
          return ToolkitLocale.ProductNames[4];
        case 44:
          return ToolkitLocale.ProductNames[5];
        case 45:
          return ToolkitLocale.ProductNames[7];
        case 46:
          return ToolkitLocale.ProductNames[32];
        case 47:
          return ToolkitLocale.ProductNames[6];
        // 48 reads ProductNames[29], a different entry from 32, yet getDefaultMap returns A1A2 for
        // both numbers. They share one register layout under two names.
        case 48:
          return ToolkitLocale.ProductNames[29];
        case 50:
          return ToolkitLocale.ProductNames[9];
        case 51:
          return ToolkitLocale.ProductNames[10];
        case 52:
          return ToolkitLocale.ProductNames[11];
        case 53:
          return ToolkitLocale.ProductNames[8];
        case 54:
          return ToolkitLocale.ProductNames[13];
        case 55:
          return ToolkitLocale.ProductNames[33];
        case 56:
          return ToolkitLocale.ProductNames[42];
        case 57:
          return ToolkitLocale.ProductNames[43];
        case 61:
          return ToolkitLocale.ProductNames[44];
        case 67:
          return ToolkitLocale.ProductNames[50];
        case 62:
          return ToolkitLocale.ProductNames[48];
        case 60:
          return ToolkitLocale.ProductNames[45];
        case 64:
          return ToolkitLocale.ProductNames[38];
        case 65:
          return ToolkitLocale.ProductNames[26];
        case 80:
          return ToolkitLocale.ProductNames[37];
        case 96:
          return ToolkitLocale.ProductNames[34];
        case 97:
          return ToolkitLocale.ProductNames[51];
        // Unlisted numbers get this fixed text, while get_device_abbrev_name returns an empty
        // string for the same numbers. A caller that wants to detect an unknown device must check
        // each method's own default.
        default:
          return "Unknown Device";
      }
    }
    /// <summary>
    /// The short-label counterpart to get_device_name, built from literal strings only, so no
    /// locale table is involved. Its case list almost matches but not exactly: 247 and 33 have no
    /// case here and fall to the empty default.
    /// </summary>
    public static string get_device_abbrev_name(int dev_id)
    {
      switch (dev_id)
      {
        case 0: //MB_STICK
        case 16: //MB_STICK1
        case 17: //MB_STICKP
          return "MB Stick";
        case 18: // RSD_STICK
          return "RSD Stick";
        // 19 gets "MB Mirror" here, while get_device_name returns the longer literal "Modbus
        // Mirror". getDefaultMap breaks on 19, so it ends with DEFAULT_MAP.
        case 19:
          return "MB Mirror";
        case 20: // MIOM
          return "MIOM Stick";
        case 21: // WIOM
          return "WIOM";
        case 63: // WIOM_MINI_A
          return "WIOM Mini-A";
        case 22: // CIC_OIL
          return "CIC";
        // 23 and 24 share this label, although get_device_name tells them apart with suffixes.
        // Both get CHEMICAL_INJECTION_CONTROLLER_V2 from getDefaultMap.
        case 23:
        case 24:
          return "CICv2";
        case 27:
          return "CIC SP";
        case 28: // MIRADOR
          return "Mirador";
        case 98:
          return "Vista";
        // 25 and 59 get separate labels here and separate tables in getDefaultMap. Their full
        // names come from different ProductNames entries, 23 and 24.
        case 25:
          return "CIC Hydra";
        case 59:
          return "CIC Hydra V2";
        case 32:
          return "A2 Analog";
        case 34:
          return "Count Stick";
        case 35:
          return "A2 HART";
        case 68:
          return "A2 HART 5";
        case 37:
        case 38:
          return "C1D1";
        case 41:
          return "A2 POT";
        case 42:
          return "Sent Analog";
        case 43:
          return "Sent HART";
        case 44:
          return "Sent Dig";
        case 45:
          return "Sent MB";
        case 46:
          return "A2 TC";
        case 47:
          return "Sent Turb";
        case 48:
          return "A1";
        case 50:
          return "Sent TC";
        case 51:
          return "Sent RTD";
        case 52:
          return "Float Scout";
        case 53:
          return "Sent MB 2DI";
        case 54:
          return "HART Stick";
        case 55:
          return "A2 Cathodic";
        case 56:
          return "Scout Press";
        case 57:
          return "Scout Tilt TH";
        case 61:
          return "Scout Tilt PJM";
        case 67:
          return "Scout Tilt AM";
        case 62:
          return "Scout Link";
        case 60:
          return "Flow Totalizer V2";
        case 64:
          return "Field Mon";
        case 65:
          return "Remote SW";
        case 80:
          return "Repeater";
        case 96:
          return "A2 SDI-12";  
        case 97:
          return "A2 SDI-12-V2";
        // An empty string is the result for 247, 33, 66 and every other number without a case.
        default:
          return "";
      }
    }
    
    // default register maps
    public static reg_description[] getDefaultMap(int dev_id)
    {
      // Chooses the default register table for a device number. The result is one of the static
      // arrays itself, not a copy, so every caller for the same number gets the same array and the
      // same reg_description objects. Numbers 19, 33, 65 and 66 break out of the switch. Like
      // every unlisted number, they end at the DEFAULT_MAP return after it.
      switch (dev_id)
      {
        // 0, 16 and 17 are written as separate cases with one shared result, where the name
        // methods group them. 64 and 80 further down also return DEFAULT_MAP, as do the break
        // cases and the final fallback.
        case 0: //MB_STICK
          return DEFAULT_MAP;
        case 16:
          return DEFAULT_MAP;
        case 17:
          return DEFAULT_MAP;
        case 18: // RSD_STICK
          return MODBUS_RSD;
        // break leaves the switch without returning, so control reaches the DEFAULT_MAP return
        // that follows it.
        case 19: //MB_MIRROR
          break;
        case 20: // multiio
          return MULTI_IO_STICK;
        case 21: // window io
          return WIRELESS_IO_MODULE;
        case 63: // WIOM_MINI_A
          return WIOM_MINI_A;
        case 25:
          return CHEMICAL_INJECTION_CONTROLLER_HYDRA_MAP;
        case 59:
          return CHEMICAL_INJECTION_CONTROLLER_HYDRA_V2_MAP;
        case 98: // fieldVista
          return CHEMICAL_INJECTION_CONTROLLER_V3_LITE;
        case 22:
          return CHEMICAL_INJECTION_CONTROLLER_OIL;
        case 23: //CIC_URX_GSM
        case 24:
          return CHEMICAL_INJECTION_CONTROLLER_V2;
        case 27:
          return CHEMICAL_INJECTION_CONTROLLER_SP;
        case 28:
          return CHEMICAL_INJECTION_CONTROLLER_V3;
        // 32 and 48 both return A1A2, although get_device_name reads different ProductNames
        // entries for them.
        case 32:
          return A1A2;
        case 33:
          break;
        case 34: // counter stick
          return D2;
        case 35: //a2_hart
          return A2HART;
        case 68: //a2_hart
          return A2HART5;
        case 37:
          return A2IS;
        case 38:
          return A2ISHART;
        case 41:
          return A2POT;
        case 42:
          return SENTINEL_ANLG;
        case 43:
          return SENTINEL_HART;
        case 44:
          return SENTINEL_DIGITAL;
        case 45:
          return SENTINEL_MODBUS;
        case 46:
          return A2THERMO;
        case 47:
          return SENTINEL_TURBINE;
        case 48:
          return A1A2;
        case 50:
          return SENTINEL_THERMOCOUPLE;
        case 51:
          return SENTINEL_RTD;
        case 52:
          return FLOAT_SCOUT;
        case 53:
          return SENTINEL_MODBUS_2DI;
        case 54: // HART_STICK
          return HART_STICK;
        case 55: //Cathodic
          return A2CATHODIC;
        case 56: //SCOUT_MINI_ANLG
          return SENTINEL_MINI_ANLG;
        case 57:
          return SENTINEL_THIEF_HATCH;
        case 61:
          return SENTINEL_PUMP_JACK;
        case 67:
          return SENTINEL_ANGLE_MONITOR;
        case 62:
          return LINK_SCOUT;
        case 60: //totalizer v2
          return TOTALIZER_V2;
        case 64: //field mon
          return DEFAULT_MAP;
        case 65: //remote switch
          break;
        // 66 appears only in this switch. Neither name method has a case for it, so it shows as
        // "Unknown Device" with an empty short label, and it still gets DEFAULT_MAP like the other
        // break cases.
        case 66: //unified analog
          break;
        case 80: // REPEATER
          return DEFAULT_MAP;
        case 96: //SDI-12
          return A2_SDI12;
        case 97: //SDI-12-V2
          return A2_SDI12_V2;
        // GATEWAY_MAP is the only table returned here with no entries in the 65522 to 65535 range.
        // Every other table ends with some or all of the entries found in DEFAULT_MAP.
        case 247: // gateway
          return GATEWAY_MAP; 
      }
      // The common end point for the break cases and for every unlisted number, negatives
      // included. DEFAULT_MAP holds only the block at 65522 to 65535, so a device of unknown type
      // is still described by its check-in, version, radio, battery and type registers.
      return DEFAULT_MAP;
    }

    //basic register maps
    public class reg_description
    {
      /// <summary>
      /// Description text is free-form and not unique within a map. MODBUS_RSD lists "Input1 State"
      /// at both 1001 and 1101, and GATEWAY_MAP repeats its relay descriptions at 101 and 1101.
      /// Code that looks up an entry should key on Address, not Description.
      /// </summary>
      private string description = "";
      /// <summary>
      /// Address is the first register number of the value. Nothing here checks its range. The maps
      /// use values from 101 up to 65535, the top of the 16-bit register space. An entry whose type
      /// spans 2 also owns the next address: Radio Address at 65528 covers 65528 and 65529.
      /// </summary>
      private int address = 0;
      /// <summary>
      /// This initializer reads sfReg.t16bit_uint each time an object is built. Inside this class
      /// every construction happens in field initializers placed after the type fields, so the
      /// value is already set.
      /// </summary>
      private mbtype type = sfReg.t16bit_uint;
      /// <summary>
      /// Gives the same state the field initializers already produce: an empty description, address
      /// 0 and t16bit_uint. Such an entry overlaps nothing in the maps, since none of them uses
      /// address 0.
      /// </summary>
      public reg_description()
      {
        description = "";
        address = 0;
        type = sfReg.t16bit_uint; 
      }
      /// <summary>
      /// Stores the arguments exactly as given, with no checks. A null description, a negative
      /// address or a null type are all accepted, and any problem surfaces only where the entry is
      /// later used, for example in getRegisterSpan, which returns 2 for a null type.
      /// </summary>
      public reg_description(string descr, int addr, mbtype typ)
      {
        description = descr;
        address = addr;
        type = typ;
      }
      /// <summary>
      /// These setters change the shared entry in place. Because getDefaultMap hands out the static
      /// arrays, editing Description, Address or Type on a returned entry changes that default map
      /// for every later caller in the same run.
      /// </summary>
      public string Description
      {
        get { return description; }
        set { description = value; }
      }
      public int Address
      {
        get { return address; }
        set { address = value; }
      }
      /// <summary>
      /// Type decides the span through getRegisterSpan. Example: changing an entry at 1010 from
      /// t16bit_uint to t32bit_float makes it cover 1010 and 1011. If the map already has a
      /// separate entry at 1011, as A1A2 does, the two entries then overlap.
      /// </summary>
      public mbtype Type
      {
        get { return type; }
        set { type = value; }
      }
    }

    /// <summary>
    /// The block that most other maps end with, used here as the whole map for numbers without a
    /// specific table. Its 13 entries cover all 14 addresses from 65522 through 65535 with no gap:
    /// twelve single-register values plus Radio Address, a t32bit_uint that takes 65528 and 65529,
    /// so Modbus ID follows at 65530. Other maps copy this block entry by entry rather than
    /// referencing it. An edit here does not change them, and some of them leave out 65523, 65528,
    /// 65530, 65533 or 65534.
    /// </summary>
    static reg_description[] DEFAULT_MAP = new reg_description[]
    {
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Relay coils sit at 101 and 102, with pulse registers 20 above them at 121 and 122.
    /// WIRELESS_IO_MODULE, WIOM_MINI_A and each module of MULTI_IO_STICK use the same pairing.
    /// Every entry before the shared block is a single 16-bit register. Descriptions repeat:
    /// "Input1 State" appears at 1001 and 1101, and "Relay2 State" at 1006 and 1104, so only the
    /// address tells those entries apart.
    /// </summary>
    static reg_description[] MODBUS_RSD = new reg_description[]
    {
      new reg_description("Relay1 Coil",101,t16bit_uint),
      new reg_description("Relay2 Coil",102,t16bit_uint),
      new reg_description("Relay1 Pulse",121,t16bit_uint),
      new reg_description("Relay2 Pulse",122,t16bit_uint),
      new reg_description("Input1 State",1001,t16bit_uint),
      new reg_description("Relay2 State",1006,t16bit_uint),
      new reg_description("RSD Type",1100,t16bit_uint),
      new reg_description("Input1 State",1101,t16bit_uint),
      new reg_description("Input2 State",1102,t16bit_uint),
      new reg_description("Relay1 State",1103,t16bit_uint),
      new reg_description("Relay2 State",1104,t16bit_uint),
      new reg_description("Relay1 Fault Flag",1105,t16bit_uint),
      new reg_description("Relay2 Fault Flag",1106,t16bit_uint),
      new reg_description("RSD Comm Failure",1107,t16bit_uint),
      new reg_description("Last Shutdown Reason",1108,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Returned for device numbers 32 and 48. Counter (counts) is a t32bit_uint at 1004, so it
    /// covers 1004 and 1005, and the next entry starts at 1006. Sensor A (scaled) covers 1025 and
    /// 1026, and Sensor B (scaled) covers 1027 and 1028, which leaves the four alarm flags at 1029
    /// to 1032. Addresses 1013 to 1024 have no entries. The full 13-entry block follows.
    /// </summary>
    static reg_description[] A1A2 = new reg_description[]
    {
      new reg_description("Sensor A (raw counts)",1001,t16bit_uint),
      new reg_description("Sensor B (raw counts)",1002,t16bit_uint),
      new reg_description("Counter (state)",1003,t16bit_uint),
      new reg_description("Counter (counts)",1004,t32bit_uint),
      new reg_description("Avg. Frequency (Hz x10)",1006,t16bit_uint),
      new reg_description("Sensor A Current (uA)",1007,t16bit_uint),
      new reg_description("Sensor B Current (uA)",1008,t16bit_uint),
      new reg_description("Sensor A Voltage (mV)",1009,t16bit_uint),
      new reg_description("Sensor B Voltage (mV)",1010,t16bit_uint),
      new reg_description("Counts/Minute",1011,t16bit_uint),
      new reg_description("Inst. Frequency (Hz x10)",1012,t16bit_uint),
      new reg_description("Sensor A (scaled)",1025,t32bit_float),
      new reg_description("Sensor B (scaled)",1027,t32bit_float),
      new reg_description("Alarm A High",1029,t16bit_uint),
      new reg_description("Alarm A Low",1030,t16bit_uint),
      new reg_description("Alarm B High",1031,t16bit_uint),
      new reg_description("Alarm B Low",1032,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Unlike A1A2, the values start at 1000. The six single registers 1000 to 1005 are followed by
    /// Counter (counts), a t32bit_uint at 1006 and 1007. Three floats then take 1008-1009,
    /// 1010-1011 and 1012-1013. Rectifier and shunt voltages appear twice, once as scaled integers
    /// and once as floats, and the two "Shunt Voltage (mV)" entries at 1001 and 1010 share one
    /// description.
    /// </summary>
    static reg_description[] A2CATHODIC = new reg_description[]
    {
      new reg_description("Rectifier Voltage (Volts x10)",1000,t16bit_uint),
      new reg_description("Shunt Voltage (mV)",1001,t16bit_uint),
      new reg_description("Counter (state)",1002,t16bit_uint),
      new reg_description("Avg. Frequency (Hz x10)",1003,t16bit_uint),
      new reg_description("Counts/Minute",1004,t16bit_uint),
      new reg_description("Inst. Frequency (Hz x10)",1005,t16bit_uint),
      new reg_description("Counter (counts)",1006,t32bit_uint),
      new reg_description("Rectifier Voltage (V)",1008,t32bit_float),
      new reg_description("Shunt Voltage (mV)",1010,t32bit_float),
      new reg_description("Rectifier Current (Amps)",1012,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Matches A1A2 address for address from 1001 to 1032, including the 32-bit counter at 1004 and
    /// the floats at 1025 and 1027. Only 1008, labelled Unused, and 1010, a reading in the range 0
    /// to 10000, carry different descriptions. Because the layout is the same, a value read at 1025
    /// is a float spanning 1025 and 1026 in both maps.
    /// </summary>
    static reg_description[] A2POT = new reg_description[]
    {
      new reg_description("Sensor A (raw counts)",1001,t16bit_uint),
      new reg_description("Sensor B (raw counts)",1002,t16bit_uint),
      new reg_description("Counter (state)",1003,t16bit_uint),
      new reg_description("Counter (counts)",1004,t32bit_uint),
      new reg_description("Avg. Frequency (Hz x10)",1006,t16bit_uint),
      new reg_description("Sensor A Current (uA)",1007,t16bit_uint),
      new reg_description("Unused",1008,t16bit_uint),
      new reg_description("Sensor A Voltage (mV)",1009,t16bit_uint),
      new reg_description("Pot. Reading (0-10000)",1010,t16bit_uint),
      new reg_description("Counts/Minute",1011,t16bit_uint),
      new reg_description("Inst. Frequency (Hz x10)",1012,t16bit_uint),
      new reg_description("Sensor A (scaled)",1025,t32bit_float),
      new reg_description("Sensor B (scaled)",1027,t32bit_float),
      new reg_description("Alarm A High",1029,t16bit_uint),
      new reg_description("Alarm A Low",1030,t16bit_uint),
      new reg_description("Alarm B High",1031,t16bit_uint),
      new reg_description("Alarm B Low",1032,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Mixes signed tenths, floats and counters. The reference temperature at 1002 and the
    /// temperatures at 1001 and 1006 are t16bit_int, so readings below zero stay negative. The
    /// float at 1004 takes 1004-1005 and the float at 1007 takes 1007-1008. Counter1 (counts) then
    /// takes 1009-1010, and its four companion registers run 1011 to 1014. The second counter
    /// repeats that shape from 1015: counts at 1015-1016, then 1017 to 1020.
    /// </summary>
    static reg_description[] A2THERMO = new reg_description[]
    {
      new reg_description("Thermocouple (0.1 C)",1001,t16bit_int),
      new reg_description("Reference Temp (0.1 C)",1002,t16bit_int),
      new reg_description("Fault",1003,t16bit_uint),
      new reg_description("Thermocouple Temp (Float, °C)",1004,t32bit_float),
      new reg_description("Thermocouple Temp (0.1 °F)",1006,t16bit_int),
      new reg_description("Thermocouple Temp (Float, °F)",1007,t32bit_float),
      new reg_description("Counter1 (counts)",1009,t32bit_uint),
      new reg_description("Counter1 (state)",1011,t16bit_uint),
      new reg_description("Avg. Frequency1 (Hz x10)",1012,t16bit_uint),
      new reg_description("Inst. Frequency1 (Hz x10)",1013,t16bit_uint),
      new reg_description("Counts/Minute1",1014,t16bit_uint),
      new reg_description("Counter2 (counts)",1015,t32bit_uint),
      new reg_description("Counter2 (state)",1017,t16bit_uint),
      new reg_description("Avg. Frequency2 (Hz x10)",1018,t16bit_uint),
      new reg_description("Inst. Frequency2 (Hz x10)",1019,t16bit_uint),
      new reg_description("Counts/Minute2",1020,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Two devices with ten registers each. Three measurements take six registers as floats, then
    /// come three format registers and a measurement count, so device 1 starts at 1010 = 1000 + 10.
    /// A third device following the same pattern would begin at 1020. This map leaves out Low
    /// Battery Alarm, so the shared block jumps from 65522 to 65524.
    /// </summary>
    static reg_description[] A2_SDI12 = new reg_description[]
    {
      new reg_description("Device 0 Default Measurement 1",1000,t32bit_float),
      new reg_description("Device 0 Default Measurement 2",1002,t32bit_float),
      new reg_description("Device 0 Default Measurement 3",1004,t32bit_float),
      new reg_description("Device 0 Measurement 1 Format",1006,t16bit_uint),
      new reg_description("Device 0 Measurement 2 Format",1007,t16bit_uint),
      new reg_description("Device 0 Measurement 3 Format",1008,t16bit_uint),
      new reg_description("Device 0 Number of Measurements",1009,t16bit_uint),
      new reg_description("Device 1 Default Measurement 1",1010,t32bit_float),
      new reg_description("Device 1 Default Measurement 2",1012,t32bit_float),
      new reg_description("Device 1 Default Measurement 3",1014,t32bit_float),
      new reg_description("Device 1 Measurement 1 Format",1016,t16bit_uint),
      new reg_description("Device 1 Measurement 2 Format",1017,t16bit_uint),
      new reg_description("Device 1 Measurement 3 Format",1018,t16bit_uint),
      new reg_description("Device 1 Number of Measurements",1019,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Twelve consecutive floats with no other data. Sensor Data n sits at 1000 + 2 × (n − 1), so
    /// Sensor Data 7 is at 1012 and the last, Sensor Data 12, covers 1022 and 1023. Unlike
    /// A2_SDI12, this map keeps Low Battery Alarm at 65523 in its shared block.
    /// </summary>
    static reg_description[] A2_SDI12_V2 = new reg_description[]
    {
      new reg_description("Sensor Data 1",1000,t32bit_float),
      new reg_description("Sensor Data 2",1002,t32bit_float),
      new reg_description("Sensor Data 3",1004,t32bit_float),
      new reg_description("Sensor Data 4",1006,t32bit_float),
      new reg_description("Sensor Data 5",1008,t32bit_float),
      new reg_description("Sensor Data 6",1010,t32bit_float),
      new reg_description("Sensor Data 7",1012,t32bit_float),
      new reg_description("Sensor Data 8",1014,t32bit_float),
      new reg_description("Sensor Data 9",1016,t32bit_float),
      new reg_description("Sensor Data 10",1018,t32bit_float),
      new reg_description("Sensor Data 11",1020,t32bit_float),
      new reg_description("Sensor Data 12",1022,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Two counters. Here the state register comes before the 32-bit count, the reverse of the
    /// order in A2IS and SENTINEL_DIGITAL. Counter1 (counts) at 1002 covers 1002-1003, so the
    /// frequencies follow at 1004 and 1005. Counter2 (counts) at 1007 covers 1007-1008, and its
    /// frequencies follow at 1009 and 1010. The shared block leaves out 65523.
    /// </summary>
    static reg_description[] D2 = new reg_description[]
    {
      new reg_description("Counter1 (state)",1001,t16bit_uint),
      new reg_description("Counter1 (counts)",1002,t32bit_uint),
      new reg_description("Avg. Frequency1 (Hz x10)",1004,t16bit_uint),
      new reg_description("Inst. Frequency1 (Hz x10)",1005,t16bit_uint),
      new reg_description("Counter2 (state)",1006,t16bit_uint),
      new reg_description("Counter2 (counts)",1007,t32bit_uint),
      new reg_description("Avg. Frequency2 (Hz x10)",1009,t16bit_uint),
      new reg_description("Inst. Frequency2 (Hz x10)",1010,t16bit_uint),
      new reg_description("Counts/Minute1",1011,t16bit_uint),
      new reg_description("Counts/Minute2",1012,t16bit_uint),
      new reg_description("Last Shutdown Reason",1013,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Keeps only the counter entries of A1A2 at their A1A2 addresses (1003, 1004-1005, 1006, 1011,
    /// 1012) and adds four HART blocks. Each block is five 16-bit registers followed by four
    /// floats, 5 + 4 × 2 = 13 registers. Block n therefore starts at 2000 + 13 × (n − 1): the
    /// second at 2013, the fourth at 2039. The fourth block's last float covers 2050-2051, and the
    /// single status register follows at 2052 = 2000 + 4 × 13.
    /// </summary>
    static reg_description[] A2HART = new reg_description[]
    {
      new reg_description("Counter (state)",1003,t16bit_uint),
      new reg_description("Counter (counts)",1004,t32bit_uint),
      new reg_description("Avg. Frequency (Hz x10)",1006,t16bit_uint),
      new reg_description("Counts/Minute",1011,t16bit_uint),
      new reg_description("Inst. Frequency (Hz x10)",1012,t16bit_uint),
      new reg_description("HART1:Mfg ID/Dev. Type",2000,t16bit_uint),
      new reg_description("HART1:Dev. ID(high word)",2001,t16bit_uint),
      new reg_description("HART1:Dev. ID(low word)",2002,t16bit_uint),
      new reg_description("HART1:PV Units/SV Units",2003,t16bit_uint),
      new reg_description("HART1:TV Units/QV Units",2004,t16bit_uint),
      new reg_description("HART1:Primary Variable",2005,t32bit_float),
      new reg_description("HART1:Secondary Variable",2007,t32bit_float),
      new reg_description("HART1:Tertiary Variable",2009,t32bit_float),
      new reg_description("HART1:Quaternary Variable",2011,t32bit_float),
      new reg_description("HART2:Mfg ID/Dev. Type",2013,t16bit_uint),
      new reg_description("HART2:Dev. ID(high word)",2014,t16bit_uint),
      new reg_description("HART2:Dev. ID(low word)",2015,t16bit_uint),
      new reg_description("HART2:PV Units/SV Units",2016,t16bit_uint),
      new reg_description("HART2:TV Units/QV Units",2017,t16bit_uint),
      new reg_description("HART2:Primary Variable",2018,t32bit_float),
      new reg_description("HART2:Secondary Variable",2020,t32bit_float),
      new reg_description("HART2:Tertiary Variable",2022,t32bit_float),
      new reg_description("HART2:Quaternary Variable",2024,t32bit_float),
      new reg_description("HART3:Mfg ID/Dev. Type",2026,t16bit_uint),
      new reg_description("HART3:Dev. ID(high word)",2027,t16bit_uint),
      new reg_description("HART3:Dev. ID(low word)",2028,t16bit_uint),
      new reg_description("HART3:PV Units/SV Units",2029,t16bit_uint),
      new reg_description("HART3:TV Units/QV Units",2030,t16bit_uint),
      new reg_description("HART3:Primary Variable",2031,t32bit_float),
      new reg_description("HART3:Secondary Variable",2033,t32bit_float),
      new reg_description("HART3:Tertiary Variable",2035,t32bit_float),
      new reg_description("HART3:Quaternary Variable",2037,t32bit_float),
      new reg_description("HART4:Mfg ID/Dev. Type",2039,t16bit_uint),
      new reg_description("HART4:Dev. ID(high word)",2040,t16bit_uint),
      new reg_description("HART4:Dev. ID(low word)",2041,t16bit_uint),
      new reg_description("HART4:PV Units/SV Units",2042,t16bit_uint),
      new reg_description("HART4:TV Units/QV Units",2043,t16bit_uint),
      new reg_description("HART4:Primary Variable",2044,t32bit_float),
      new reg_description("HART4:Secondary Variable",2046,t32bit_float),
      new reg_description("HART4:Tertiary Variable",2048,t32bit_float),
      new reg_description("HART4:Quaternary Variable",2050,t32bit_float),
      new reg_description("HART Device Status Register",2052,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// The same as A2HART with a fifth 13-register HART block. That block starts at 2052, the
    /// address A2HART uses for its status register, and runs through the float at 2063-2064. The
    /// status register therefore moves to 2065 = 2000 + 5 × 13. A device whose values are laid out
    /// as in A2HART reads a different value at 2052 under this map.
    /// </summary>
    static reg_description[] A2HART5 = new reg_description[]
    {
      new reg_description("Counter (state)",1003,t16bit_uint),
      new reg_description("Counter (counts)",1004,t32bit_uint),
      new reg_description("Avg. Frequency (Hz x10)",1006,t16bit_uint),
      new reg_description("Counts/Minute",1011,t16bit_uint),
      new reg_description("Inst. Frequency (Hz x10)",1012,t16bit_uint),
      new reg_description("HART1:Mfg ID/Dev. Type",2000,t16bit_uint),
      new reg_description("HART1:Dev. ID(high word)",2001,t16bit_uint),
      new reg_description("HART1:Dev. ID(low word)",2002,t16bit_uint),
      new reg_description("HART1:PV Units/SV Units",2003,t16bit_uint),
      new reg_description("HART1:TV Units/QV Units",2004,t16bit_uint),
      new reg_description("HART1:Primary Variable",2005,t32bit_float),
      new reg_description("HART1:Secondary Variable",2007,t32bit_float),
      new reg_description("HART1:Tertiary Variable",2009,t32bit_float),
      new reg_description("HART1:Quaternary Variable",2011,t32bit_float),
      new reg_description("HART2:Mfg ID/Dev. Type",2013,t16bit_uint),
      new reg_description("HART2:Dev. ID(high word)",2014,t16bit_uint),
      new reg_description("HART2:Dev. ID(low word)",2015,t16bit_uint),
      new reg_description("HART2:PV Units/SV Units",2016,t16bit_uint),
      new reg_description("HART2:TV Units/QV Units",2017,t16bit_uint),
      new reg_description("HART2:Primary Variable",2018,t32bit_float),
      new reg_description("HART2:Secondary Variable",2020,t32bit_float),
      new reg_description("HART2:Tertiary Variable",2022,t32bit_float),
      new reg_description("HART2:Quaternary Variable",2024,t32bit_float),
      new reg_description("HART3:Mfg ID/Dev. Type",2026,t16bit_uint),
      new reg_description("HART3:Dev. ID(high word)",2027,t16bit_uint),
      new reg_description("HART3:Dev. ID(low word)",2028,t16bit_uint),
      new reg_description("HART3:PV Units/SV Units",2029,t16bit_uint),
      new reg_description("HART3:TV Units/QV Units",2030,t16bit_uint),
      new reg_description("HART3:Primary Variable",2031,t32bit_float),
      new reg_description("HART3:Secondary Variable",2033,t32bit_float),
      new reg_description("HART3:Tertiary Variable",2035,t32bit_float),
      new reg_description("HART3:Quaternary Variable",2037,t32bit_float),
      new reg_description("HART4:Mfg ID/Dev. Type",2039,t16bit_uint),
      new reg_description("HART4:Dev. ID(high word)",2040,t16bit_uint),
      new reg_description("HART4:Dev. ID(low word)",2041,t16bit_uint),
      new reg_description("HART4:PV Units/SV Units",2042,t16bit_uint),
      new reg_description("HART4:TV Units/QV Units",2043,t16bit_uint),
      new reg_description("HART4:Primary Variable",2044,t32bit_float),
      new reg_description("HART4:Secondary Variable",2046,t32bit_float),
      new reg_description("HART4:Tertiary Variable",2048,t32bit_float),
      new reg_description("HART4:Quaternary Variable",2050,t32bit_float),
      new reg_description("HART5:Mfg ID/Dev. Type",2052,t16bit_uint),
      new reg_description("HART5:Dev. ID(high word)",2053,t16bit_uint),
      new reg_description("HART5:Dev. ID(low word)",2054,t16bit_uint),
      new reg_description("HART5:PV Units/SV Units",2055,t16bit_uint),
      new reg_description("HART5:TV Units/QV Units",2056,t16bit_uint),
      new reg_description("HART5:Primary Variable",2057,t32bit_float),
      new reg_description("HART5:Secondary Variable",2059,t32bit_float),
      new reg_description("HART5:Tertiary Variable",2061,t32bit_float),
      new reg_description("HART5:Quaternary Variable",2063,t32bit_float),
      new reg_description("HART Device Status Register",2065,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Moves the analog and counter values to the 3000 range. Each sensor takes five registers:
    /// raw, current and voltage, then a float. Sensor A is at 3000-3004 and Sensor B at 3005-3009.
    /// Each counter takes six registers: a 32-bit count, then state, average frequency,
    /// instantaneous frequency and counts per minute. Counter1 is at 3010-3015 and Counter2 at
    /// 3016-3021. SENTINEL_DIGITAL and SENTINEL_MODBUS_2DI reuse the counter addresses unchanged.
    /// </summary>
    static reg_description[] A2IS = new reg_description[]
    {
      new reg_description("Sensor A (raw counts)",3000,t16bit_uint),
      new reg_description("Sensor A Current (uA)",3001,t16bit_uint),
      new reg_description("Sensor A Voltage (mV)",3002,t16bit_uint),
      new reg_description("Sensor A (scaled)",3003,t32bit_float),
      new reg_description("Sensor B (raw counts)",3005,t16bit_uint),
      new reg_description("Sensor B Current (uA)",3006,t16bit_uint),
      new reg_description("Sensor B Voltage (mV)",3007,t16bit_uint),
      new reg_description("Sensor B (scaled)",3008,t32bit_float),
      new reg_description("Counter1 (counts)",3010,t32bit_uint),
      new reg_description("Counter1 (state)",3012,t16bit_uint),
      new reg_description("Avg. Frequency1 (Hz x10)",3013,t16bit_uint),
      new reg_description("Inst. Frequency1 (Hz x10)",3014,t16bit_uint),
      new reg_description("Counts/Minute1",3015,t16bit_uint),
      new reg_description("Counter2 (counts)",3016,t32bit_uint),
      new reg_description("Counter2 (state)",3018,t16bit_uint),
      new reg_description("Avg. Frequency2 (Hz x10)",3019,t16bit_uint),
      new reg_description("Inst. Frequency2 (Hz x10)",3020,t16bit_uint),
      new reg_description("Counts/Minute2",3021,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Leaves out Sensor A (3000-3004) and keeps A2IS from 3005 to 3021 at the same addresses. It
    /// then adds four HART blocks of 13 registers, using A2HART's layout shifted from 2000 to 4000.
    /// Block n starts at 4000 + 13 × (n − 1), and the status register sits at 4052. Device number
    /// 38 gets this map, while 37, which shares its names, gets A2IS.
    /// </summary>
    static reg_description[] A2ISHART = new reg_description[]
    {
      new reg_description("Sensor B (raw counts)",3005,t16bit_uint),
      new reg_description("Sensor B Current (uA)",3006,t16bit_uint),
      new reg_description("Sensor B Voltage (mV)",3007,t16bit_uint),
      new reg_description("Sensor B (scaled)",3008,t32bit_float),
      new reg_description("Counter1 (counts)",3010,t32bit_uint),
      new reg_description("Counter1 (state)",3012,t16bit_uint),
      new reg_description("Avg. Frequency1 (Hz x10)",3013,t16bit_uint),
      new reg_description("Inst. Frequency1 (Hz x10)",3014,t16bit_uint),
      new reg_description("Counts/Minute1",3015,t16bit_uint),
      new reg_description("Counter2 (counts)",3016,t32bit_uint),
      new reg_description("Counter2 (state)",3018,t16bit_uint),
      new reg_description("Avg. Frequency2 (Hz x10)",3019,t16bit_uint),
      new reg_description("Inst. Frequency2 (Hz x10)",3020,t16bit_uint),
      new reg_description("Counts/Minute2",3021,t16bit_uint),
      new reg_description("HART1:Mfg ID/Dev. Type",4000,t16bit_uint),
      new reg_description("HART1:Dev. ID(high word)",4001,t16bit_uint),
      new reg_description("HART1:Dev. ID(low word)",4002,t16bit_uint),
      new reg_description("HART1:PV Units/SV Units",4003,t16bit_uint),
      new reg_description("HART1:TV Units/QV Units",4004,t16bit_uint),
      new reg_description("HART1:Primary Variable",4005,t32bit_float),
      new reg_description("HART1:Secondary Variable",4007,t32bit_float),
      new reg_description("HART1:Tertiary Variable",4009,t32bit_float),
      new reg_description("HART1:Quaternary Variable",4011,t32bit_float),
      new reg_description("HART2:Mfg ID/Dev. Type",4013,t16bit_uint),
      new reg_description("HART2:Dev. ID(high word)",4014,t16bit_uint),
      new reg_description("HART2:Dev. ID(low word)",4015,t16bit_uint),
      new reg_description("HART2:PV Units/SV Units",4016,t16bit_uint),
      new reg_description("HART2:TV Units/QV Units",4017,t16bit_uint),
      new reg_description("HART2:Primary Variable",4018,t32bit_float),
      new reg_description("HART2:Secondary Variable",4020,t32bit_float),
      new reg_description("HART2:Tertiary Variable",4022,t32bit_float),
      new reg_description("HART2:Quaternary Variable",4024,t32bit_float),
      new reg_description("HART3:Mfg ID/Dev. Type",4026,t16bit_uint),
      new reg_description("HART3:Dev. ID(high word)",4027,t16bit_uint),
      new reg_description("HART3:Dev. ID(low word)",4028,t16bit_uint),
      new reg_description("HART3:PV Units/SV Units",4029,t16bit_uint),
      new reg_description("HART3:TV Units/QV Units",4030,t16bit_uint),
      new reg_description("HART3:Primary Variable",4031,t32bit_float),
      new reg_description("HART3:Secondary Variable",4033,t32bit_float),
      new reg_description("HART3:Tertiary Variable",4035,t32bit_float),
      new reg_description("HART3:Quaternary Variable",4037,t32bit_float),
      new reg_description("HART4:Mfg ID/Dev. Type",4039,t16bit_uint),
      new reg_description("HART4:Dev. ID(high word)",4040,t16bit_uint),
      new reg_description("HART4:Dev. ID(low word)",4041,t16bit_uint),
      new reg_description("HART4:PV Units/SV Units",4042,t16bit_uint),
      new reg_description("HART4:TV Units/QV Units",4043,t16bit_uint),
      new reg_description("HART4:Primary Variable",4044,t32bit_float),
      new reg_description("HART4:Secondary Variable",4046,t32bit_float),
      new reg_description("HART4:Tertiary Variable",4048,t32bit_float),
      new reg_description("HART4:Quaternary Variable",4050,t32bit_float),
      new reg_description("HART Device Status Register",4052,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Sensor A uses the A2IS addresses 3000 to 3004, with the float covering 3003 and 3004. Two
    /// alert flags and two 16-bit thresholds follow at 3005 to 3008. The thresholds here are single
    /// registers, while SENTINEL_MINI_ANLG stores its thresholds as floats.
    /// </summary>
    static reg_description[] SENTINEL_ANLG = new reg_description[]
    {
      new reg_description("Sensor A (raw counts)",3000,t16bit_uint),
      new reg_description("Sensor A Current (uA)",3001,t16bit_uint),
      new reg_description("Sensor A Voltage (mV)",3002,t16bit_uint),
      new reg_description("Sensor A (scaled)",3003,t32bit_float),
      new reg_description("Alarm High Alert",3005,t16bit_uint),
      new reg_description("Alarm Low Alert",3006,t16bit_uint),
      new reg_description("Alarm High Threshold",3007,t16bit_uint),
      new reg_description("Alarm Low Threshold",3008,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("SlaModbusve ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Eight single registers at 3000 to 3007, then four floats at 3008, 3010, 3012 and 3014, the
    /// last covering 3014-3015. The description Low Battery Alarm appears both at 3005 and at 65523
    /// in the shared block, so a lookup by description alone finds two registers.
    /// </summary>
    static reg_description[] SENTINEL_MINI_ANLG = new reg_description[]
    {
      new reg_description("Sensor Voltage (mV)",3000,t16bit_uint),
      new reg_description("Sensor PSI (int)",3001,t16bit_uint),
      new reg_description("Sensor PSI x100 (int)",3002,t16bit_uint),
      new reg_description("Alarm High Alert",3003,t16bit_uint),
      new reg_description("Alarm Low Alert",3004,t16bit_uint),
      new reg_description("Low Battery Alarm",3005,t16bit_uint),
      new reg_description("Sensor Span (PSI)",3006,t16bit_uint),
      new reg_description("Error Status",3007,t16bit_uint),
      new reg_description("Sensor PSI (float)",3008,t32bit_float),
      new reg_description("Custom Scaled (float)",3010,t32bit_float),
      new reg_description("Alarm High Threshold",3012,t32bit_float),
      new reg_description("Alarm Low Threshold",3014,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Seven single registers at 3000 to 3006 and one float for the angle, covering 3007 and 3008.
    /// Its shared block has nine entries: it leaves out Radio Address, Modbus ID, TTL and Number of
    /// Registers at 65528 to 65530, 65533 and 65534. The same nine-entry tail ends
    /// SENTINEL_PUMP_JACK, SENTINEL_ANGLE_MONITOR and TOTALIZER_V2.
    /// </summary>
    static reg_description[] SENTINEL_THIEF_HATCH = new reg_description[]
    {
      new reg_description("Hatch is Closed",3000,t16bit_uint),
      new reg_description("Hatch is Unlatched",3001,t16bit_uint),
      new reg_description("Hatch is Open",3002,t16bit_uint),
      new reg_description("Hatch State",3003,t16bit_uint),
      new reg_description("Open State Count",3004,t16bit_uint),
      new reg_description("Low Battery",3005,t16bit_uint),
      new reg_description("Error Status",3006,t16bit_uint),
      new reg_description("Angle (degrees)",3007,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// The smallest device-specific map: two single registers at 3000 and 3001 ahead of the
    /// nine-entry shared tail that SENTINEL_THIEF_HATCH also uses.
    /// </summary>
    static reg_description[] SENTINEL_PUMP_JACK = new reg_description[]
    {
      new reg_description("Running State",3000,t16bit_uint),
      new reg_description("Error Status",3001,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Six floats for the minimum, average and maximum of two axes. Each takes two registers, so
    /// X-Axis Angle Avg covers 3000-3001 and Y-Axis Angle Max covers 3010-3011. The sequence number
    /// and error status follow at 3012 and 3013. The shared tail is the nine-entry form without the
    /// radio address.
    /// </summary>
    static reg_description[] SENTINEL_ANGLE_MONITOR = new reg_description[]
    {
      new reg_description("X-Axis Angle Avg",3000,t32bit_float),
      new reg_description("X-Axis Angle Min",3002,t32bit_float),
      new reg_description("X-Axis Angle Max",3004,t32bit_float),
      new reg_description("Y-Axis Angle Avg",3006,t32bit_float),
      new reg_description("Y-Axis Angle Min",3008,t32bit_float),
      new reg_description("Y-Axis Angle Max",3010,t32bit_float),
      new reg_description("Sequence Number",3012,t16bit_uint),
      new reg_description("Error Status",3013,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Three unit registers at 1100 to 1102, then eight floats from 1103, each two registers wide,
    /// so Current Month Flow Total covers 1117-1118. The daily history starts at 2000, and Day n
    /// sits at 2000 + 2 × (n − 1). Day 15 is at 2028 and Day 32 at 2062, which puts Last Month Flow
    /// Total at 2064-2065. The shared tail is the nine-entry form.
    /// </summary>
    static reg_description[] TOTALIZER_V2 = new reg_description[]
    {
      new reg_description("Volume Units",1100,t16bit_uint),
      new reg_description("K-Factor Units",1101,t16bit_uint),
      new reg_description("Timebase Units",1102,t16bit_uint),
      new reg_description("Grand Flow Total",1103,t32bit_float),
      new reg_description("Yesterday's Flow Total",1105,t32bit_float),
      new reg_description("Today's Flow Total",1107,t32bit_float),
      new reg_description("Avg Flow Rate",1109,t32bit_float),
      new reg_description("Instant Flow Rate",1111,t32bit_float),
      new reg_description("K-Factor",1113,t32bit_float),
      new reg_description("Resettable Flow Total",1115,t32bit_float),
      new reg_description("Current Month Flow Total",1117,t32bit_float),
      new reg_description("Day 1 Flow Total",2000,t32bit_float),
      new reg_description("Day 2 Flow Total",2002,t32bit_float),
      new reg_description("Day 3 Flow Total",2004,t32bit_float),
      new reg_description("Day 4 Flow Total",2006,t32bit_float),
      new reg_description("Day 5 Flow Total",2008,t32bit_float),
      new reg_description("Day 6 Flow Total",2010,t32bit_float),
      new reg_description("Day 7 Flow Total",2012,t32bit_float),
      new reg_description("Day 8 Flow Total",2014,t32bit_float),
      new reg_description("Day 9 Flow Total",2016,t32bit_float),
      new reg_description("Day 10 Flow Total",2018,t32bit_float),
      new reg_description("Day 11 Flow Total",2020,t32bit_float),
      new reg_description("Day 12 Flow Total",2022,t32bit_float),
      new reg_description("Day 13 Flow Total",2024,t32bit_float),
      new reg_description("Day 14 Flow Total",2026,t32bit_float),
      new reg_description("Day 15 Flow Total",2028,t32bit_float),
      new reg_description("Day 16 Flow Total",2030,t32bit_float),
      new reg_description("Day 17 Flow Total",2032,t32bit_float),
      new reg_description("Day 18 Flow Total",2034,t32bit_float),
      new reg_description("Day 19 Flow Total",2036,t32bit_float),
      new reg_description("Day 20 Flow Total",2038,t32bit_float),
      new reg_description("Day 21 Flow Total",2040,t32bit_float),
      new reg_description("Day 22 Flow Total",2042,t32bit_float),
      new reg_description("Day 23 Flow Total",2044,t32bit_float),
      new reg_description("Day 24 Flow Total",2046,t32bit_float),
      new reg_description("Day 25 Flow Total",2048,t32bit_float),
      new reg_description("Day 26 Flow Total",2050,t32bit_float),
      new reg_description("Day 27 Flow Total",2052,t32bit_float),
      new reg_description("Day 28 Flow Total",2054,t32bit_float),
      new reg_description("Day 29 Flow Total",2056,t32bit_float),
      new reg_description("Day 30 Flow Total",2058,t32bit_float),
      new reg_description("Day 31 Flow Total",2060,t32bit_float),
      new reg_description("Day 32 Flow Total",2062,t32bit_float),
      new reg_description("Last Month Flow Total",2064,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Public, unlike most tables here, so other code can read it directly as well as through
    /// getDefaultMap for device number 43. One HART block runs from 4000 to 4012, with the status
    /// register right after it at 4013. Alert flags and sensor details follow, then fifteen signed
    /// tenths. Sensor n sits at 4019 + n, so Sensor 1 is at 4020 and Sensor 15 at 4034. Being
    /// t16bit_int, these readings keep negative values.
    /// </summary>
    public static reg_description[] SENTINEL_HART = new reg_description[]
    {
      new reg_description("HART1:Mfg ID/Dev. Type",4000,t16bit_uint),
      new reg_description("HART1:Dev. ID(high word)",4001,t16bit_uint),
      new reg_description("HART1:Dev. ID(low word)",4002,t16bit_uint),
      new reg_description("HART1:PV Units/SV Units",4003,t16bit_uint),
      new reg_description("HART1:TV Units/QV Units",4004,t16bit_uint),
      new reg_description("HART1:Primary Variable",4005,t32bit_float),
      new reg_description("HART1:Secondary Variable",4007,t32bit_float),
      new reg_description("HART1:Tertiary Variable",4009,t32bit_float),
      new reg_description("HART1:Quaternary Variable",4011,t32bit_float),
      new reg_description("HART Device Status Register",4013,t16bit_uint),
      new reg_description("Alarm High Alert",4014,t16bit_uint),
      new reg_description("Alarm Low Alert",4015,t16bit_uint),
      new reg_description("HART1:Error Bits",4016,t16bit_uint),
      new reg_description("HART1:Status Bits",4017,t16bit_uint),
      new reg_description("HART1:Number of Sensors",4018,t16bit_uint),
      new reg_description("HART1:Temperature Units",4019,t16bit_uint),
      new reg_description("HART1:Sensor 1 (x10)",4020,t16bit_int),
      new reg_description("HART1:Sensor 2 (x10)",4021,t16bit_int),
      new reg_description("HART1:Sensor 3 (x10)",4022,t16bit_int),
      new reg_description("HART1:Sensor 4 (x10)",4023,t16bit_int),
      new reg_description("HART1:Sensor 5 (x10)",4024,t16bit_int),
      new reg_description("HART1:Sensor 6 (x10)",4025,t16bit_int),
      new reg_description("HART1:Sensor 7 (x10)",4026,t16bit_int),
      new reg_description("HART1:Sensor 8 (x10)",4027,t16bit_int),
      new reg_description("HART1:Sensor 9 (x10)",4028,t16bit_int),
      new reg_description("HART1:Sensor 10 (x10)",4029,t16bit_int),
      new reg_description("HART1:Sensor 11 (x10)",4030,t16bit_int),
      new reg_description("HART1:Sensor 12 (x10)",4031,t16bit_int),
      new reg_description("HART1:Sensor 13 (x10)",4032,t16bit_int),
      new reg_description("HART1:Sensor 14 (x10)",4033,t16bit_int),
      new reg_description("HART1:Sensor 15 (x10)",4034,t16bit_int),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// The counter part of A2IS alone, at the same addresses 3010 to 3021. Counter1 (counts) covers
    /// 3010-3011 and Counter2 (counts) covers 3016-3017. The full 13-entry shared block follows,
    /// with Low Battery Alarm at 65523.
    /// </summary>
    static reg_description[] SENTINEL_DIGITAL = new reg_description[]
    {
      new reg_description("Counter1 (counts)",3010,t32bit_uint),
      new reg_description("Counter1 (state)",3012,t16bit_uint),
      new reg_description("Avg. Frequency1 (Hz x10)",3013,t16bit_uint),
      new reg_description("Inst. Frequency1 (Hz x10)",3014,t16bit_uint),
      new reg_description("Counts/Minute1",3015,t16bit_uint),
      new reg_description("Counter2 (counts)",3016,t32bit_uint),
      new reg_description("Counter2 (state)",3018,t16bit_uint),
      new reg_description("Avg. Frequency2 (Hz x10)",3019,t16bit_uint),
      new reg_description("Inst. Frequency2 (Hz x10)",3020,t16bit_uint),
      new reg_description("Counts/Minute2",3021,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Contains only the shared block, with one difference from DEFAULT_MAP: 65523 is labelled
    /// Status Register instead of Low Battery Alarm. The addresses and types are the same as
    /// DEFAULT_MAP, so only the displayed description changes.
    /// </summary>
    static reg_description[] SENTINEL_MODBUS = new reg_description[]
    {
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Status Register",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// SENTINEL_DIGITAL's counters at 3010 to 3021, followed by the shared block in its Status
    /// Register form, as in SENTINEL_MODBUS. Device number 53 gets this map, and 45 gets
    /// SENTINEL_MODBUS without the counters.
    /// </summary>
    static reg_description[] SENTINEL_MODBUS_2DI = new reg_description[]
    {
      new reg_description("Counter1 (counts)",3010,t32bit_uint),
      new reg_description("Counter1 (state)",3012,t16bit_uint),
      new reg_description("Avg. Frequency1 (Hz x10)",3013,t16bit_uint),
      new reg_description("Inst. Frequency1 (Hz x10)",3014,t16bit_uint),
      new reg_description("Counts/Minute1",3015,t16bit_uint),
      new reg_description("Counter2 (counts)",3016,t32bit_uint),
      new reg_description("Counter2 (state)",3018,t16bit_uint),
      new reg_description("Avg. Frequency2 (Hz x10)",3019,t16bit_uint),
      new reg_description("Inst. Frequency2 (Hz x10)",3020,t16bit_uint),
      new reg_description("Counts/Minute2",3021,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Status Register",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Six single registers at 1000 to 1005, of which the temperatures at 1001 and 1002 are signed
    /// tenths. A float follows at 1006-1007, then two more signed tenths at 1008 and 1009. A final
    /// float covers 1010 and 1011. The shared block uses the Status Register label at 65523.
    /// </summary>
    static reg_description[] SENTINEL_THERMOCOUPLE = new reg_description[]
    {
      new reg_description("Thermocouple Type",1000,t16bit_uint),
      new reg_description("Thermocouple Temp (0.1 °C)",1001,t16bit_int),
      new reg_description("Reference Temp (0.1 °C)",1002,t16bit_int),
      new reg_description("Fault-TC Interface Board",1003,t16bit_uint),
      new reg_description("Fault-Shorted to Ground",1004,t16bit_uint),
      new reg_description("Fault-Open (Not Connected)",1005,t16bit_uint),
      new reg_description("Thermocouple Temp (Float, °C)",1006,t32bit_float),
      new reg_description("Thermocouple Temp (0.1 °F)",1008,t16bit_int),
      new reg_description("Reference Temp (0.1 °F)",1009,t16bit_int),
      new reg_description("Thermocouple Temp (Float, °F)",1010,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Status Register",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// The register at 1002 and the Fahrenheit tenths at 1009 are signed. The float at 1007 covers
    /// 1007 and 1008, and the float at 1010 covers 1010 and 1011, so the entries run without a gap
    /// from 1000 to 1011. The shared block uses the Status Register label at 65523.
    /// </summary>
    static reg_description[] SENTINEL_RTD = new reg_description[]
    {
      new reg_description("RTD Type (2/4 wire or 3 wire)",1000,t16bit_uint),
      new reg_description("RTD Resistance @ 0°C (Ω)",1001,t16bit_uint),
      new reg_description("RTD Temp (0.1 °C)",1002,t16bit_int),
      new reg_description("Fault-RTD Interface Board",1003,t16bit_uint),
      new reg_description("Fault-RTD Low Threshold",1004,t16bit_uint),
      new reg_description("Fault-RTD High Threshold",1005,t16bit_uint),
      new reg_description("Fault-RTD Over/Under Voltage",1006,t16bit_uint),

      new reg_description("RTD Temp (Float, °C)",1007,t32bit_float),
      new reg_description("RTD Temp (0.1 °F)",1009,t16bit_int),
      new reg_description("RTD Temp (Float, °F)",1010,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Status Register",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Nine floats at 1000 + 2k for k from 0 to 8, covering 1000 through 1017. Communication Status
    /// is also typed as a float, so it is read and shown as two registers at 1016 and 1017. The
    /// shared block uses the Status Register label.
    /// </summary>
    static reg_description[] FLOAT_SCOUT = new reg_description[]
    {
      new reg_description("Span (inches)",1000,t32bit_float),
      new reg_description("Product Level (inches)",1002,t32bit_float),
      new reg_description("Interface Level (inches)",1004,t32bit_float),
      new reg_description("Temperature1 (°C)",1006,t32bit_float),
      new reg_description("Temperature2 (°C)",1008,t32bit_float),
      new reg_description("Temperature3 (°C)",1010,t32bit_float),
      new reg_description("Temperature4 (°C)",1012,t32bit_float),
      new reg_description("Temperature5 (°C)",1014,t32bit_float),
      new reg_description("Communication Status",1016,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Status Register",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Four 32-bit values from 3500: a t32bit_uint count at 3500-3501, then floats at 3502, 3504
    /// and 3506, the last covering 3506-3507. The full shared block with Low Battery Alarm follows.
    /// </summary>
    static reg_description[] SENTINEL_TURBINE = new reg_description[]
    {
      new reg_description("Total Volume (32bit INT)",3500,t32bit_uint),
      new reg_description("Total Volume (32bit FLOAT)",3502,t32bit_float),
      new reg_description("Flow per Hour",3504,t32bit_float),
      new reg_description("Programmed K Factor",3506,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Twelve header registers at 1000 to 1011, then eight modules with the same layout. For module
    /// n, the coils are at 100n + 1 to 100n + 4 and the pulses at 100n + 21 to 100n + 24. The data
    /// block starts at base B = 1000 + 100n: eight inputs at B to B+7, six input states at B+8 to
    /// B+13, four relay states at B+14 to B+17, eight floats from B+18, six 32-bit counts from
    /// B+34, and the supply voltage at B+46. Example: for module 3, DI2 Counts is at 1300 + 34 + 2
    /// = 1336. The array is not sorted by address.
    /// </summary>
    static reg_description[] MULTI_IO_STICK = new reg_description[]
    {
      new reg_description("Module Type",1000,t16bit_uint),
      new reg_description("Number of Modules Detected",1001,t16bit_uint),
      new reg_description("Modules Detected (bit-coded)",1002,t16bit_uint),
      new reg_description("Module1 Alarm DI State",1003,t16bit_uint),
      new reg_description("Module2 Alarm DI State",1004,t16bit_uint),
      new reg_description("Module3 Alarm DI State",1005,t16bit_uint),
      new reg_description("Module4 Alarm DI State",1006,t16bit_uint),
      new reg_description("Module5 Alarm DI State",1007,t16bit_uint),
      new reg_description("Module6 Alarm DI State",1008,t16bit_uint),
      new reg_description("Module7 Alarm DI State",1009,t16bit_uint),
      new reg_description("Module8 Alarm DI State",1010,t16bit_uint),
      new reg_description("Relay Latch (bit-coded)",1011,t16bit_uint),

      new reg_description("Relay1 Coil",101,t16bit_uint),
      new reg_description("Relay2 Coil",102,t16bit_uint),
      new reg_description("Relay3 Coil",103,t16bit_uint),
      new reg_description("Relay4 Coil",104,t16bit_uint),
      new reg_description("Relay1 Pulse",121,t16bit_uint),
      new reg_description("Relay2 Pulse",122,t16bit_uint),
      new reg_description("Relay3 Pulse",123,t16bit_uint),
      new reg_description("Relay4 Pulse",124,t16bit_uint),

      new reg_description("Module1 AI1 (uA or mV)",1100,t16bit_uint),
      new reg_description("Module1 AI2 (uA or mV)",1101,t16bit_uint),
      new reg_description("Module1 AI3 (uA or mV)",1102,t16bit_uint),
      new reg_description("Module1 AI4 (uA or mV)",1103,t16bit_uint),
      new reg_description("Module1 AI5 (uA or mV)",1104,t16bit_uint),
      new reg_description("Module1 AI6 (uA or mV)",1105,t16bit_uint),
      new reg_description("Module1 AI7 (uA or mV)",1106,t16bit_uint),
      new reg_description("Module1 AI8 (uA or mV)",1107,t16bit_uint),
      new reg_description("Module1 DI1 State",1108,t16bit_uint),
      new reg_description("Module1 DI2 State",1109,t16bit_uint),
      new reg_description("Module1 DI3 State",1110,t16bit_uint),
      new reg_description("Module1 DI4 State",1111,t16bit_uint),
      new reg_description("Module1 DI5 State",1112,t16bit_uint),
      new reg_description("Module1 DI6 State",1113,t16bit_uint),
      new reg_description("Module1 Relay1 State",1114,t16bit_uint),
      new reg_description("Module1 Relay2 State",1115,t16bit_uint),
      new reg_description("Module1 Relay3 State",1116,t16bit_uint),
      new reg_description("Module1 Relay4 State",1117,t16bit_uint),
      new reg_description("Module1 AI1 Scaled",1118,t32bit_float),
      new reg_description("Module1 AI2 Scaled",1120,t32bit_float),
      new reg_description("Module1 AI3 Scaled",1122,t32bit_float),
      new reg_description("Module1 AI4 Scaled",1124,t32bit_float),
      new reg_description("Module1 AI5 Scaled",1126,t32bit_float),
      new reg_description("Module1 AI6 Scaled",1128,t32bit_float),
      new reg_description("Module1 AI7 Scaled",1130,t32bit_float),
      new reg_description("Module1 AI8 Scaled",1132,t32bit_float),
      new reg_description("Module1 DI1 Counts",1134,t32bit_uint),
      new reg_description("Module1 DI2 Counts",1136,t32bit_uint),
      new reg_description("Module1 DI3 Counts",1138,t32bit_uint),
      new reg_description("Module1 DI4 Counts",1140,t32bit_uint),
      new reg_description("Module1 DI5 Counts",1142,t32bit_uint),
      new reg_description("Module1 DI6 Counts",1144,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1146,t16bit_uint),

      new reg_description("Relay1 Coil",201,t16bit_uint),
      new reg_description("Relay2 Coil",202,t16bit_uint),
      new reg_description("Relay3 Coil",203,t16bit_uint),
      new reg_description("Relay4 Coil",204,t16bit_uint),
      new reg_description("Relay1 Pulse",221,t16bit_uint),
      new reg_description("Relay2 Pulse",222,t16bit_uint),
      new reg_description("Relay3 Pulse",223,t16bit_uint),
      new reg_description("Relay4 Pulse",224,t16bit_uint),

      new reg_description("Module2 AI1 (uA or mV)",1200,t16bit_uint),
      new reg_description("Module2 AI2 (uA or mV)",1201,t16bit_uint),
      new reg_description("Module2 AI3 (uA or mV)",1202,t16bit_uint),
      new reg_description("Module2 AI4 (uA or mV)",1203,t16bit_uint),
      new reg_description("Module2 AI5 (uA or mV)",1204,t16bit_uint),
      new reg_description("Module2 AI6 (uA or mV)",1205,t16bit_uint),
      new reg_description("Module2 AI7 (uA or mV)",1206,t16bit_uint),
      new reg_description("Module2 AI8 (uA or mV)",1207,t16bit_uint),
      new reg_description("Module2 DI1 State",1208,t16bit_uint),
      new reg_description("Module2 DI2 State",1209,t16bit_uint),
      new reg_description("Module2 DI3 State",1210,t16bit_uint),
      new reg_description("Module2 DI4 State",1211,t16bit_uint),
      new reg_description("Module2 DI5 State",1212,t16bit_uint),
      new reg_description("Module2 DI6 State",1213,t16bit_uint),
      new reg_description("Module2 Relay1 State",1214,t16bit_uint),
      new reg_description("Module2 Relay2 State",1215,t16bit_uint),
      new reg_description("Module2 Relay3 State",1216,t16bit_uint),
      new reg_description("Module2 Relay4 State",1217,t16bit_uint),
      new reg_description("Module2 AI1 Scaled",1218,t32bit_float),
      new reg_description("Module2 AI2 Scaled",1220,t32bit_float),
      new reg_description("Module2 AI3 Scaled",1222,t32bit_float),
      new reg_description("Module2 AI4 Scaled",1224,t32bit_float),
      new reg_description("Module2 AI5 Scaled",1226,t32bit_float),
      new reg_description("Module2 AI6 Scaled",1228,t32bit_float),
      new reg_description("Module2 AI7 Scaled",1230,t32bit_float),
      new reg_description("Module2 AI8 Scaled",1232,t32bit_float),
      new reg_description("Module2 DI1 Counts",1234,t32bit_uint),
      new reg_description("Module2 DI2 Counts",1236,t32bit_uint),
      new reg_description("Module2 DI3 Counts",1238,t32bit_uint),
      new reg_description("Module2 DI4 Counts",1240,t32bit_uint),
      new reg_description("Module2 DI5 Counts",1242,t32bit_uint),
      new reg_description("Module2 DI6 Counts",1244,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1246,t16bit_uint),

      new reg_description("Relay1 Coil",301,t16bit_uint),
      new reg_description("Relay2 Coil",302,t16bit_uint),
      new reg_description("Relay3 Coil",303,t16bit_uint),
      new reg_description("Relay4 Coil",304,t16bit_uint),
      new reg_description("Relay1 Pulse",321,t16bit_uint),
      new reg_description("Relay2 Pulse",322,t16bit_uint),
      new reg_description("Relay3 Pulse",323,t16bit_uint),
      new reg_description("Relay4 Pulse",324,t16bit_uint),

      new reg_description("Module3 AI1 (uA or mV)",1300,t16bit_uint),
      new reg_description("Module3 AI2 (uA or mV)",1301,t16bit_uint),
      new reg_description("Module3 AI3 (uA or mV)",1302,t16bit_uint),
      new reg_description("Module3 AI4 (uA or mV)",1303,t16bit_uint),
      new reg_description("Module3 AI5 (uA or mV)",1304,t16bit_uint),
      new reg_description("Module3 AI6 (uA or mV)",1305,t16bit_uint),
      new reg_description("Module3 AI7 (uA or mV)",1306,t16bit_uint),
      new reg_description("Module3 AI8 (uA or mV)",1307,t16bit_uint),
      new reg_description("Module3 DI1 State",1308,t16bit_uint),
      new reg_description("Module3 DI2 State",1309,t16bit_uint),
      new reg_description("Module3 DI3 State",1310,t16bit_uint),
      new reg_description("Module3 DI4 State",1311,t16bit_uint),
      new reg_description("Module3 DI5 State",1312,t16bit_uint),
      new reg_description("Module3 DI6 State",1313,t16bit_uint),
      new reg_description("Module3 Relay1 State",1314,t16bit_uint),
      new reg_description("Module3 Relay2 State",1315,t16bit_uint),
      new reg_description("Module3 Relay3 State",1316,t16bit_uint),
      new reg_description("Module3 Relay4 State",1317,t16bit_uint),
      new reg_description("Module3 AI1 Scaled",1318,t32bit_float),
      new reg_description("Module3 AI2 Scaled",1320,t32bit_float),
      new reg_description("Module3 AI3 Scaled",1322,t32bit_float),
      new reg_description("Module3 AI4 Scaled",1324,t32bit_float),
      new reg_description("Module3 AI5 Scaled",1326,t32bit_float),
      new reg_description("Module3 AI6 Scaled",1328,t32bit_float),
      new reg_description("Module3 AI7 Scaled",1330,t32bit_float),
      new reg_description("Module3 AI8 Scaled",1332,t32bit_float),
      new reg_description("Module3 DI1 Counts",1334,t32bit_uint),
      new reg_description("Module3 DI2 Counts",1336,t32bit_uint),
      new reg_description("Module3 DI3 Counts",1338,t32bit_uint),
      new reg_description("Module3 DI4 Counts",1340,t32bit_uint),
      new reg_description("Module3 DI5 Counts",1342,t32bit_uint),
      new reg_description("Module3 DI6 Counts",1344,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1346,t16bit_uint),

      new reg_description("Relay1 Coil",401,t16bit_uint),
      new reg_description("Relay2 Coil",402,t16bit_uint),
      new reg_description("Relay3 Coil",403,t16bit_uint),
      new reg_description("Relay4 Coil",404,t16bit_uint),
      new reg_description("Relay1 Pulse",421,t16bit_uint),
      new reg_description("Relay2 Pulse",422,t16bit_uint),
      new reg_description("Relay3 Pulse",423,t16bit_uint),
      new reg_description("Relay4 Pulse",424,t16bit_uint),

      new reg_description("Module4 AI1 (uA or mV)",1400,t16bit_uint),
      new reg_description("Module4 AI2 (uA or mV)",1401,t16bit_uint),
      new reg_description("Module4 AI3 (uA or mV)",1402,t16bit_uint),
      new reg_description("Module4 AI4 (uA or mV)",1403,t16bit_uint),
      new reg_description("Module4 AI5 (uA or mV)",1404,t16bit_uint),
      new reg_description("Module4 AI6 (uA or mV)",1405,t16bit_uint),
      new reg_description("Module4 AI7 (uA or mV)",1406,t16bit_uint),
      new reg_description("Module4 AI8 (uA or mV)",1407,t16bit_uint),
      new reg_description("Module4 DI1 State",1408,t16bit_uint),
      new reg_description("Module4 DI2 State",1409,t16bit_uint),
      new reg_description("Module4 DI3 State",1410,t16bit_uint),
      new reg_description("Module4 DI4 State",1411,t16bit_uint),
      new reg_description("Module4 DI5 State",1412,t16bit_uint),
      new reg_description("Module4 DI6 State",1413,t16bit_uint),
      new reg_description("Module4 Relay1 State",1414,t16bit_uint),
      new reg_description("Module4 Relay2 State",1415,t16bit_uint),
      new reg_description("Module4 Relay3 State",1416,t16bit_uint),
      new reg_description("Module4 Relay4 State",1417,t16bit_uint),
      new reg_description("Module4 AI1 Scaled",1418,t32bit_float),
      new reg_description("Module4 AI2 Scaled",1420,t32bit_float),
      new reg_description("Module4 AI3 Scaled",1422,t32bit_float),
      new reg_description("Module4 AI4 Scaled",1424,t32bit_float),
      new reg_description("Module4 AI5 Scaled",1426,t32bit_float),
      new reg_description("Module4 AI6 Scaled",1428,t32bit_float),
      new reg_description("Module4 AI7 Scaled",1430,t32bit_float),
      new reg_description("Module4 AI8 Scaled",1432,t32bit_float),
      new reg_description("Module4 DI1 Counts",1434,t32bit_uint),
      new reg_description("Module4 DI2 Counts",1436,t32bit_uint),
      new reg_description("Module4 DI3 Counts",1438,t32bit_uint),
      new reg_description("Module4 DI4 Counts",1440,t32bit_uint),
      new reg_description("Module4 DI5 Counts",1442,t32bit_uint),
      new reg_description("Module4 DI6 Counts",1444,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1446,t16bit_uint),

      new reg_description("Relay1 Coil",501,t16bit_uint),
      new reg_description("Relay2 Coil",502,t16bit_uint),
      new reg_description("Relay3 Coil",503,t16bit_uint),
      new reg_description("Relay4 Coil",504,t16bit_uint),
      new reg_description("Relay1 Pulse",521,t16bit_uint),
      new reg_description("Relay2 Pulse",522,t16bit_uint),
      new reg_description("Relay3 Pulse",523,t16bit_uint),
      new reg_description("Relay4 Pulse",524,t16bit_uint),
      
      new reg_description("Module5 AI1 (uA or mV)",1500,t16bit_uint),
      new reg_description("Module5 AI2 (uA or mV)",1501,t16bit_uint),
      new reg_description("Module5 AI3 (uA or mV)",1502,t16bit_uint),
      new reg_description("Module5 AI4 (uA or mV)",1503,t16bit_uint),
      new reg_description("Module5 AI5 (uA or mV)",1504,t16bit_uint),
      new reg_description("Module5 AI6 (uA or mV)",1505,t16bit_uint),
      new reg_description("Module5 AI7 (uA or mV)",1506,t16bit_uint),
      new reg_description("Module5 AI8 (uA or mV)",1507,t16bit_uint),
      new reg_description("Module5 DI1 State",1508,t16bit_uint),
      new reg_description("Module5 DI2 State",1509,t16bit_uint),
      new reg_description("Module5 DI3 State",1510,t16bit_uint),
      new reg_description("Module5 DI4 State",1511,t16bit_uint),
      new reg_description("Module5 DI5 State",1512,t16bit_uint),
      new reg_description("Module5 DI6 State",1513,t16bit_uint),
      new reg_description("Module5 Relay1 State",1514,t16bit_uint),
      new reg_description("Module5 Relay2 State",1515,t16bit_uint),
      new reg_description("Module5 Relay3 State",1516,t16bit_uint),
      new reg_description("Module5 Relay4 State",1517,t16bit_uint),
      new reg_description("Module5 AI1 Scaled",1518,t32bit_float),
      new reg_description("Module5 AI2 Scaled",1520,t32bit_float),
      new reg_description("Module5 AI3 Scaled",1522,t32bit_float),
      new reg_description("Module5 AI4 Scaled",1524,t32bit_float),
      new reg_description("Module5 AI5 Scaled",1526,t32bit_float),
      new reg_description("Module5 AI6 Scaled",1528,t32bit_float),
      new reg_description("Module5 AI7 Scaled",1530,t32bit_float),
      new reg_description("Module5 AI8 Scaled",1532,t32bit_float),
      new reg_description("Module5 DI1 Counts",1534,t32bit_uint),
      new reg_description("Module5 DI2 Counts",1536,t32bit_uint),
      new reg_description("Module5 DI3 Counts",1538,t32bit_uint),
      new reg_description("Module5 DI4 Counts",1540,t32bit_uint),
      new reg_description("Module5 DI5 Counts",1542,t32bit_uint),
      new reg_description("Module5 DI6 Counts",1544,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1546,t16bit_uint),

      new reg_description("Relay1 Coil",601,t16bit_uint),
      new reg_description("Relay2 Coil",602,t16bit_uint),
      new reg_description("Relay3 Coil",603,t16bit_uint),
      new reg_description("Relay4 Coil",604,t16bit_uint),
      new reg_description("Relay1 Pulse",621,t16bit_uint),
      new reg_description("Relay2 Pulse",622,t16bit_uint),
      new reg_description("Relay3 Pulse",623,t16bit_uint),
      new reg_description("Relay4 Pulse",624,t16bit_uint),

      new reg_description("Module6 AI1 (uA or mV)",1600,t16bit_uint),
      new reg_description("Module6 AI2 (uA or mV)",1601,t16bit_uint),
      new reg_description("Module6 AI3 (uA or mV)",1602,t16bit_uint),
      new reg_description("Module6 AI4 (uA or mV)",1603,t16bit_uint),
      new reg_description("Module6 AI5 (uA or mV)",1604,t16bit_uint),
      new reg_description("Module6 AI6 (uA or mV)",1605,t16bit_uint),
      new reg_description("Module6 AI7 (uA or mV)",1606,t16bit_uint),
      new reg_description("Module6 AI8 (uA or mV)",1607,t16bit_uint),
      new reg_description("Module6 DI1 State",1608,t16bit_uint),
      new reg_description("Module6 DI2 State",1609,t16bit_uint),
      new reg_description("Module6 DI3 State",1610,t16bit_uint),
      new reg_description("Module6 DI4 State",1611,t16bit_uint),
      new reg_description("Module6 DI5 State",1612,t16bit_uint),
      new reg_description("Module6 DI6 State",1613,t16bit_uint),
      new reg_description("Module6 Relay1 State",1614,t16bit_uint),
      new reg_description("Module6 Relay2 State",1615,t16bit_uint),
      new reg_description("Module6 Relay3 State",1616,t16bit_uint),
      new reg_description("Module6 Relay4 State",1617,t16bit_uint),
      new reg_description("Module6 AI1 Scaled",1618,t32bit_float),
      new reg_description("Module6 AI2 Scaled",1620,t32bit_float),
      new reg_description("Module6 AI3 Scaled",1622,t32bit_float),
      new reg_description("Module6 AI4 Scaled",1624,t32bit_float),
      new reg_description("Module6 AI5 Scaled",1626,t32bit_float),
      new reg_description("Module6 AI6 Scaled",1628,t32bit_float),
      new reg_description("Module6 AI7 Scaled",1630,t32bit_float),
      new reg_description("Module6 AI8 Scaled",1632,t32bit_float),
      new reg_description("Module6 DI1 Counts",1634,t32bit_uint),
      new reg_description("Module6 DI2 Counts",1636,t32bit_uint),
      new reg_description("Module6 DI3 Counts",1638,t32bit_uint),
      new reg_description("Module6 DI4 Counts",1640,t32bit_uint),
      new reg_description("Module6 DI5 Counts",1642,t32bit_uint),
      new reg_description("Module6 DI6 Counts",1644,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1646,t16bit_uint),

      new reg_description("Relay1 Coil",701,t16bit_uint),
      new reg_description("Relay2 Coil",702,t16bit_uint),
      new reg_description("Relay3 Coil",703,t16bit_uint),
      new reg_description("Relay4 Coil",704,t16bit_uint),
      new reg_description("Relay1 Pulse",721,t16bit_uint),
      new reg_description("Relay2 Pulse",722,t16bit_uint),
      new reg_description("Relay3 Pulse",723,t16bit_uint),
      new reg_description("Relay4 Pulse",724,t16bit_uint),
      
      new reg_description("Module7 AI1 (uA or mV)",1700,t16bit_uint),
      new reg_description("Module7 AI2 (uA or mV)",1701,t16bit_uint),
      new reg_description("Module7 AI3 (uA or mV)",1702,t16bit_uint),
      new reg_description("Module7 AI4 (uA or mV)",1703,t16bit_uint),
      new reg_description("Module7 AI5 (uA or mV)",1704,t16bit_uint),
      new reg_description("Module7 AI6 (uA or mV)",1705,t16bit_uint),
      new reg_description("Module7 AI7 (uA or mV)",1706,t16bit_uint),
      new reg_description("Module7 AI8 (uA or mV)",1707,t16bit_uint),
      new reg_description("Module7 DI1 State",1708,t16bit_uint),
      new reg_description("Module7 DI2 State",1709,t16bit_uint),
      new reg_description("Module7 DI3 State",1710,t16bit_uint),
      new reg_description("Module7 DI4 State",1711,t16bit_uint),
      new reg_description("Module7 DI5 State",1712,t16bit_uint),
      new reg_description("Module7 DI6 State",1713,t16bit_uint),
      new reg_description("Module7 Relay1 State",1714,t16bit_uint),
      new reg_description("Module7 Relay2 State",1715,t16bit_uint),
      new reg_description("Module7 Relay3 State",1716,t16bit_uint),
      new reg_description("Module7 Relay4 State",1717,t16bit_uint),
      new reg_description("Module7 AI1 Scaled",1718,t32bit_float),
      new reg_description("Module7 AI2 Scaled",1720,t32bit_float),
      new reg_description("Module7 AI3 Scaled",1722,t32bit_float),
      new reg_description("Module7 AI4 Scaled",1724,t32bit_float),
      new reg_description("Module7 AI5 Scaled",1726,t32bit_float),
      new reg_description("Module7 AI6 Scaled",1728,t32bit_float),
      new reg_description("Module7 AI7 Scaled",1730,t32bit_float),
      new reg_description("Module7 AI8 Scaled",1732,t32bit_float),
      new reg_description("Module7 DI1 Counts",1734,t32bit_uint),
      new reg_description("Module7 DI2 Counts",1736,t32bit_uint),
      new reg_description("Module7 DI3 Counts",1738,t32bit_uint),
      new reg_description("Module7 DI4 Counts",1740,t32bit_uint),
      new reg_description("Module7 DI5 Counts",1742,t32bit_uint),
      new reg_description("Module7 DI6 Counts",1744,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1746,t16bit_uint),

      new reg_description("Relay1 Coil",801,t16bit_uint),
      new reg_description("Relay2 Coil",802,t16bit_uint),
      new reg_description("Relay3 Coil",803,t16bit_uint),
      new reg_description("Relay4 Coil",804,t16bit_uint),
      new reg_description("Relay1 Pulse",821,t16bit_uint),
      new reg_description("Relay2 Pulse",822,t16bit_uint),
      new reg_description("Relay3 Pulse",823,t16bit_uint),
      new reg_description("Relay4 Pulse",824,t16bit_uint),

      new reg_description("Module8 AI1 (uA or mV)",1800,t16bit_uint),
      new reg_description("Module8 AI2 (uA or mV)",1801,t16bit_uint),
      new reg_description("Module8 AI3 (uA or mV)",1802,t16bit_uint),
      new reg_description("Module8 AI4 (uA or mV)",1803,t16bit_uint),
      new reg_description("Module8 AI5 (uA or mV)",1804,t16bit_uint),
      new reg_description("Module8 AI6 (uA or mV)",1805,t16bit_uint),
      new reg_description("Module8 AI7 (uA or mV)",1806,t16bit_uint),
      new reg_description("Module8 AI8 (uA or mV)",1807,t16bit_uint),
      new reg_description("Module8 DI1 State",1808,t16bit_uint),
      new reg_description("Module8 DI2 State",1809,t16bit_uint),
      new reg_description("Module8 DI3 State",1810,t16bit_uint),
      new reg_description("Module8 DI4 State",1811,t16bit_uint),
      new reg_description("Module8 DI5 State",1812,t16bit_uint),
      new reg_description("Module8 DI6 State",1813,t16bit_uint),
      new reg_description("Module8 Relay1 State",1814,t16bit_uint),
      new reg_description("Module8 Relay2 State",1815,t16bit_uint),
      new reg_description("Module8 Relay3 State",1816,t16bit_uint),
      new reg_description("Module8 Relay4 State",1817,t16bit_uint),
      new reg_description("Module8 AI1 Scaled",1818,t32bit_float),
      new reg_description("Module8 AI2 Scaled",1820,t32bit_float),
      new reg_description("Module8 AI3 Scaled",1822,t32bit_float),
      new reg_description("Module8 AI4 Scaled",1824,t32bit_float),
      new reg_description("Module8 AI5 Scaled",1826,t32bit_float),
      new reg_description("Module8 AI6 Scaled",1828,t32bit_float),
      new reg_description("Module8 AI7 Scaled",1830,t32bit_float),
      new reg_description("Module8 AI8 Scaled",1832,t32bit_float),
      new reg_description("Module8 DI1 Counts",1834,t32bit_uint),
      new reg_description("Module8 DI2 Counts",1836,t32bit_uint),
      new reg_description("Module8 DI3 Counts",1838,t32bit_uint),
      new reg_description("Module8 DI4 Counts",1840,t32bit_uint),
      new reg_description("Module8 DI5 Counts",1842,t32bit_uint),
      new reg_description("Module8 DI6 Counts",1844,t32bit_uint),
      new reg_description("Supply Voltage (mV)",1846,t16bit_uint),

      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Coils at 101-102 and pulses at 121-122, then sixteen single registers at 1100 to 1115. Four
    /// floats follow at 1116 to 1123, two 32-bit counts at 1124-1125 and 1126-1127, and six single
    /// registers at 1128 to 1133. In the shared block, 65532 is labelled Supply Voltage instead of
    /// Battery Voltage, and 65523 is left out.
    /// </summary>
    static reg_description[] WIRELESS_IO_MODULE = new reg_description[]
    {
      new reg_description("Relay1 Coil",101,t16bit_uint),
      new reg_description("Relay2 Coil",102,t16bit_uint),
      new reg_description("Relay1 Pulse",121,t16bit_uint),
      new reg_description("Relay2 Pulse",122,t16bit_uint),
      new reg_description("AnalogInput1 (uA)",1100,t16bit_uint),
      new reg_description("AnalogInput2 (uA)",1101,t16bit_uint),
      new reg_description("AnalogInput3 (uA)",1102,t16bit_uint),
      new reg_description("AnalogInput4 (uA)",1103,t16bit_uint),
      new reg_description("AnalogInput1 (mV)",1104,t16bit_uint),
      new reg_description("AnalogInput2 (mV)",1105,t16bit_uint),
      new reg_description("AnalogInput3 (mV)",1106,t16bit_uint),
      new reg_description("AnalogInput4 (mV)",1107,t16bit_uint),
      new reg_description("AnalogOutput1 (uA)",1108,t16bit_uint),
      new reg_description("AnalogOutput2 (uA)",1109,t16bit_uint),
      new reg_description("AnalogOutput3 (uA)",1110,t16bit_uint),
      new reg_description("AnalogOutput4 (uA)",1111,t16bit_uint),
      new reg_description("DigitalInput1 State",1112,t16bit_uint),
      new reg_description("DigitalInput2 State",1113,t16bit_uint),
      new reg_description("Relay1 State",1114,t16bit_uint),
      new reg_description("Relay2 State",1115,t16bit_uint),
      new reg_description("AnalogInput1 Scaled",1116,t32bit_float),
      new reg_description("AnalogInput2 Scaled",1118,t32bit_float),
      new reg_description("AnalogInput3 Scaled",1120,t32bit_float),
      new reg_description("AnalogInput4 Scaled",1122,t32bit_float),
      new reg_description("DigitalInput1 Counts",1124,t32bit_uint),
      new reg_description("DigitalInput2 Counts",1126,t32bit_uint),
      new reg_description("DI1 Avg. Freq (Hz x10)",1128,t16bit_uint),
      new reg_description("DI1 Inst. Freq (Hz x10)",1129,t16bit_uint),
      new reg_description("DI1 Counts/Min (x10)",1130,t16bit_uint),
      new reg_description("DI2 Avg. Freq (Hz x10)",1131,t16bit_uint),
      new reg_description("DI2 Inst. Freq (Hz x10)",1132,t16bit_uint),
      new reg_description("DI2 Counts/Min (x10)",1133,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Supply Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// The same coil and pulse addresses as WIRELESS_IO_MODULE but a shorter data block. Five
    /// single registers at 1100 to 1104 come first. The float at 1105 covers 1105-1106, and the
    /// counts at 1107 and 1109 cover 1107 to 1110, which leaves the six frequency registers at 1111
    /// to 1116. The shared block matches WIRELESS_IO_MODULE's, with Supply Voltage at 65532.
    /// </summary>
    static reg_description[] WIOM_MINI_A = new reg_description[]
    {
      new reg_description("Relay1 Coil",101,t16bit_uint),
      new reg_description("Relay2 Coil",102,t16bit_uint),
      new reg_description("Relay1 Pulse",121,t16bit_uint),
      new reg_description("Relay2 Pulse",122,t16bit_uint),
      new reg_description("AnalogInput1 (mV)",1100,t16bit_uint),
      new reg_description("DigitalInput1 State",1101,t16bit_uint),
      new reg_description("DigitalInput2 State",1102,t16bit_uint),
      new reg_description("Relay1 State",1103,t16bit_uint),
      new reg_description("Relay2 State",1104,t16bit_uint),
      new reg_description("AnalogInput1 Scaled",1105,t32bit_float),
      new reg_description("DigitalInput1 Counts",1107,t32bit_uint),
      new reg_description("DigitalInput2 Counts",1109,t32bit_uint),
      new reg_description("DI1 Avg. Freq (Hz x10)",1111,t16bit_uint),
      new reg_description("DI1 Inst. Freq (Hz x10)",1112,t16bit_uint),
      new reg_description("DI1 Counts/Min (x10)",1113,t16bit_uint),
      new reg_description("DI2 Avg. Freq (Hz x10)",1114,t16bit_uint),
      new reg_description("DI2 Inst. Freq (Hz x10)",1115,t16bit_uint),
      new reg_description("DI2 Counts/Min (x10)",1116,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Supply Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Two channels with identical layouts at bases 1100 and 1200. Offsets 0 to 11 are single
    /// registers, with the temperature at offset 9 signed. Offsets 12 to 21 hold five floats. Pump
    /// current and input state sit at offsets 22 and 23. Example: CIC 2 Volume Pumped last Period
    /// is at 1200 + 20 and covers 1220 and 1221. The shared block leaves out 65523.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_OIL = new reg_description[]
    {
      new reg_description("CIC 1 Operation Mode",1100,t16bit_uint),
      new reg_description("CIC 1 Pump On Time (sec)",1101,t16bit_uint),
      new reg_description("CIC 1 Pump On Interval (sec)",1102,t16bit_uint),
      new reg_description("CIC 1 Production Rate (bbl/hr)",1103,t16bit_uint),
      new reg_description("CIC 1 Dosing Amount (ppm)",1104,t16bit_uint),
      new reg_description("CIC 1 Error Status Bits",1105,t16bit_uint),
      new reg_description("CIC 1 Auto Pump On Time (sec*10)",1106,t16bit_uint),
      new reg_description("CIC 1 Auto Pump On Interval (sec*10)",1107,t16bit_uint),
      new reg_description("CIC 1 Hours Since Calibration",1108,t16bit_uint),
      new reg_description("CIC 1 Internal Temperature (degC)",1109,t16bit_int),
      new reg_description("CIC 1 Analog Input (uA)",1110,t16bit_uint),
      new reg_description("CIC 1 Analog Input (mV)",1111,t16bit_uint),
      new reg_description("CIC 1 Depth of Fluid (inches)",1112,t32bit_float),
      new reg_description("CIC 1 Analog Input Scaled (in. H2O)",1114,t32bit_float),
      new reg_description("CIC 1 Volume of Fluid in Tank (gal)",1116,t32bit_float),
      new reg_description("CIC 1 Volume Pumped this Period",1118,t32bit_float),
      new reg_description("CIC 1 Volume Pumped last Period",1120,t32bit_float),
      new reg_description("CIC 1 Pump Current (mA)",1122,t16bit_uint),
      new reg_description("CIC 1 Digital Input State",1123,t16bit_uint),
      new reg_description("CIC 2 Operation Mode",1200,t16bit_uint),
      new reg_description("CIC 2 Pump On Time (sec)",1201,t16bit_uint),
      new reg_description("CIC 2 Pump On Interval (sec)",1202,t16bit_uint),
      new reg_description("CIC 2 Production Rate (bbl/hr)",1203,t16bit_uint),
      new reg_description("CIC 2 Dosing Amount (ppm)",1204,t16bit_uint),
      new reg_description("CIC 2 Error Status Bits",1205,t16bit_uint),
      new reg_description("CIC 2 Auto Pump On Time (sec*10)",1206,t16bit_uint),
      new reg_description("CIC 2 Auto Pump On Interval (sec*10)",1207,t16bit_uint),
      new reg_description("CIC 2 Hours Since Calibration",1208,t16bit_uint),
      new reg_description("CIC 2 Internal Temperature (degC)",1209,t16bit_int),
      new reg_description("CIC 2 Analog Input (uA)",1210,t16bit_uint),
      new reg_description("CIC 2 Analog Input (mV)",1211,t16bit_uint),
      new reg_description("CIC 2 Depth of Fluid (inches)",1212,t32bit_float),
      new reg_description("CIC 2 Analog Input Scaled (in. H2O)",1214,t32bit_float),
      new reg_description("CIC 2 Volume of Fluid in Tank (gal)",1216,t32bit_float),
      new reg_description("CIC 2 Volume Pumped this Period",1218,t32bit_float),
      new reg_description("CIC 2 Volume Pumped last Period",1220,t32bit_float),
      new reg_description("CIC 2 Pump Current (mA)",1222,t16bit_uint),
      new reg_description("CIC 2 Digital Input State",1223,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Shared inputs at 1000 to 1007. The temperature at 1001 is signed, and two floats cover
    /// 1004-1005 and 1006-1007. Four channels follow, channel c at base 1000 + 100c, with six
    /// single registers at offsets 0 to 5 and five floats at offsets 6, 8, 10, 12 and 14. Example:
    /// CIC 3 Volume Pumped last Period is at 1300 + 12 = 1312 and covers 1312-1313.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_HYDRA_MAP = new reg_description[]
    {
      new reg_description("Operation Mode",1000,t16bit_uint),
      new reg_description("Ambient Temperature",1001,t16bit_int),
      new reg_description("Analog Input Current (uA)",1002,t16bit_uint),
      new reg_description("Analog Input Voltage (mV)",1003,t16bit_uint),
      new reg_description("Analog Input Scaled Value",1004,t32bit_float),
      new reg_description("Depth of Fluid (inches)",1006,t32bit_float),
      new reg_description("CIC 1 Pump On Time (sec)",1100,t16bit_uint),
      new reg_description("CIC 1 Production Rate (bbl/hr)",1101,t16bit_uint),
      new reg_description("CIC 1 Dosing Amount (ppm)",1102,t16bit_uint),
      new reg_description("CIC 1 Error Status Bits",1103,t16bit_uint),
      new reg_description("CIC 1 Auto Pump On Time (sec*10)",1104,t16bit_uint),
      new reg_description("CIC 1 Pump Current (mA)",1105,t16bit_uint),
      new reg_description("CIC 1 Dosing Amount (qt/hr)",1106,t32bit_float),
      new reg_description("CIC 1 Pump Constant (qt/hr)",1108,t32bit_float),
      new reg_description("CIC 1 Volume Pumped this Period (qt)",1110,t32bit_float),
      new reg_description("CIC 1 Volume Pumped last Period (qt)",1112,t32bit_float),
      new reg_description("CIC 1 Dosing Amount (qt/day)",1114,t32bit_float),
      new reg_description("CIC 2 Pump On Time (sec)",1200,t16bit_uint),
      new reg_description("CIC 2 Production Rate (bbl/hr)",1201,t16bit_uint),
      new reg_description("CIC 2 Dosing Amount (ppm)",1202,t16bit_uint),
      new reg_description("CIC 2 Error Status Bits",1203,t16bit_uint),
      new reg_description("CIC 2 Auto Pump On Time (sec*10)",1204,t16bit_uint),
      new reg_description("CIC 2 Pump Current (mA)",1205,t16bit_uint),
      new reg_description("CIC 2 Dosing Amount (qt/hr)",1206,t32bit_float),
      new reg_description("CIC 2 Pump Constant (qt/hr)",1208,t32bit_float),
      new reg_description("CIC 2 Volume Pumped this Period (qt)",1210,t32bit_float),
      new reg_description("CIC 2 Volume Pumped last Period (qt)",1212,t32bit_float),
      new reg_description("CIC 2 Dosing Amount (qt/day)",1214,t32bit_float),
      new reg_description("CIC 3 Pump On Time (sec)",1300,t16bit_uint),
      new reg_description("CIC 3 Production Rate (bbl/hr)",1301,t16bit_uint),
      new reg_description("CIC 3 Dosing Amount (ppm)",1302,t16bit_uint),
      new reg_description("CIC 3 Error Status Bits",1303,t16bit_uint),
      new reg_description("CIC 3 Auto Pump On Time (sec*10)",1304,t16bit_uint),
      new reg_description("CIC 3 Pump Current (mA)",1305,t16bit_uint),
      new reg_description("CIC 3 Dosing Amount (qt/hr)",1306,t32bit_float),
      new reg_description("CIC 3 Pump Constant (qt/hr)",1308,t32bit_float),
      new reg_description("CIC 3 Volume Pumped this Period (qt)",1310,t32bit_float),
      new reg_description("CIC 3 Volume Pumped last Period (qt)",1312,t32bit_float),
      new reg_description("CIC 3 Dosing Amount (qt/day)",1314,t32bit_float),
      new reg_description("CIC 4 Pump On Time (sec)",1400,t16bit_uint),
      new reg_description("CIC 4 Production Rate (bbl/hr)",1401,t16bit_uint),
      new reg_description("CIC 4 Dosing Amount (ppm)",1402,t16bit_uint),
      new reg_description("CIC 4 Error Status Bits",1403,t16bit_uint),
      new reg_description("CIC 4 Auto Pump On Time (sec*10)",1404,t16bit_uint),
      new reg_description("CIC 4 Pump Current (mA)",1405,t16bit_uint),
      new reg_description("CIC 4 Dosing Amount (qt/hr)",1406,t32bit_float),
      new reg_description("CIC 4 Pump Constant (qt/hr)",1408,t32bit_float),
      new reg_description("CIC 4 Volume Pumped this Period (qt)",1410,t32bit_float),
      new reg_description("CIC 4 Volume Pumped last Period (qt)",1412,t32bit_float),
      new reg_description("CIC 4 Dosing Amount (qt/day)",1414,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Repeats CHEMICAL_INJECTION_CONTROLLER_HYDRA for the shared inputs and channels 1 to 4, and
    /// adds channels 5 and 6 with the same per-channel offsets. Channels 5 and 6 start at 1600 and
    /// 1700, not at 1500, so no entry falls in 1500 to 1599. Example: CIC 6 Pump Constant is at
    /// 1700 + 8 = 1708 and covers 1708-1709.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_HYDRA_V2_MAP = new reg_description[]
    {
      new reg_description("Operation Mode",1000,t16bit_uint),
      new reg_description("Ambient Temperature",1001,t16bit_int),
      new reg_description("Analog Input Current (uA)",1002,t16bit_uint),
      new reg_description("Analog Input Voltage (mV)",1003,t16bit_uint),
      new reg_description("Analog Input Scaled Value",1004,t32bit_float),
      new reg_description("Depth of Fluid (inches)",1006,t32bit_float),
      new reg_description("CIC 1 Pump On Time (sec)",1100,t16bit_uint),
      new reg_description("CIC 1 Production Rate (bbl/hr)",1101,t16bit_uint),
      new reg_description("CIC 1 Dosing Amount (ppm)",1102,t16bit_uint),
      new reg_description("CIC 1 Error Status Bits",1103,t16bit_uint),
      new reg_description("CIC 1 Auto Pump On Time (sec*10)",1104,t16bit_uint),
      new reg_description("CIC 1 Pump Current (mA)",1105,t16bit_uint),
      new reg_description("CIC 1 Dosing Amount (qt/hr)",1106,t32bit_float),
      new reg_description("CIC 1 Pump Constant (qt/hr)",1108,t32bit_float),
      new reg_description("CIC 1 Volume Pumped this Period (qt)",1110,t32bit_float),
      new reg_description("CIC 1 Volume Pumped last Period (qt)",1112,t32bit_float),
      new reg_description("CIC 1 Dosing Amount (qt/day)",1114,t32bit_float),
      new reg_description("CIC 2 Pump On Time (sec)",1200,t16bit_uint),
      new reg_description("CIC 2 Production Rate (bbl/hr)",1201,t16bit_uint),
      new reg_description("CIC 2 Dosing Amount (ppm)",1202,t16bit_uint),
      new reg_description("CIC 2 Error Status Bits",1203,t16bit_uint),
      new reg_description("CIC 2 Auto Pump On Time (sec*10)",1204,t16bit_uint),
      new reg_description("CIC 2 Pump Current (mA)",1205,t16bit_uint),
      new reg_description("CIC 2 Dosing Amount (qt/hr)",1206,t32bit_float),
      new reg_description("CIC 2 Pump Constant (qt/hr)",1208,t32bit_float),
      new reg_description("CIC 2 Volume Pumped this Period (qt)",1210,t32bit_float),
      new reg_description("CIC 2 Volume Pumped last Period (qt)",1212,t32bit_float),
      new reg_description("CIC 2 Dosing Amount (qt/day)",1214,t32bit_float),
      new reg_description("CIC 3 Pump On Time (sec)",1300,t16bit_uint),
      new reg_description("CIC 3 Production Rate (bbl/hr)",1301,t16bit_uint),
      new reg_description("CIC 3 Dosing Amount (ppm)",1302,t16bit_uint),
      new reg_description("CIC 3 Error Status Bits",1303,t16bit_uint),
      new reg_description("CIC 3 Auto Pump On Time (sec*10)",1304,t16bit_uint),
      new reg_description("CIC 3 Pump Current (mA)",1305,t16bit_uint),
      new reg_description("CIC 3 Dosing Amount (qt/hr)",1306,t32bit_float),
      new reg_description("CIC 3 Pump Constant (qt/hr)",1308,t32bit_float),
      new reg_description("CIC 3 Volume Pumped this Period (qt)",1310,t32bit_float),
      new reg_description("CIC 3 Volume Pumped last Period (qt)",1312,t32bit_float),
      new reg_description("CIC 3 Dosing Amount (qt/day)",1314,t32bit_float),
      new reg_description("CIC 4 Pump On Time (sec)",1400,t16bit_uint),
      new reg_description("CIC 4 Production Rate (bbl/hr)",1401,t16bit_uint),
      new reg_description("CIC 4 Dosing Amount (ppm)",1402,t16bit_uint),
      new reg_description("CIC 4 Error Status Bits",1403,t16bit_uint),
      new reg_description("CIC 4 Auto Pump On Time (sec*10)",1404,t16bit_uint),
      new reg_description("CIC 4 Pump Current (mA)",1405,t16bit_uint),
      new reg_description("CIC 4 Dosing Amount (qt/hr)",1406,t32bit_float),
      new reg_description("CIC 4 Pump Constant (qt/hr)",1408,t32bit_float),
      new reg_description("CIC 4 Volume Pumped this Period (qt)",1410,t32bit_float),
      new reg_description("CIC 4 Volume Pumped last Period (qt)",1412,t32bit_float),
      new reg_description("CIC 4 Dosing Amount (qt/day)",1414,t32bit_float),
      new reg_description("CIC 5 Pump On Time (sec)",1600,t16bit_uint),
      new reg_description("CIC 5 Production Rate (bbl/hr)",1601,t16bit_uint),
      new reg_description("CIC 5 Dosing Amount (ppm)",1602,t16bit_uint),
      new reg_description("CIC 5 Error Status Bits",1603,t16bit_uint),
      new reg_description("CIC 5 Auto Pump On Time (sec*10)",1604,t16bit_uint),
      new reg_description("CIC 5 Pump Current (mA)",1605,t16bit_uint),
      new reg_description("CIC 5 Dosing Amount (qt/hr)",1606,t32bit_float),
      new reg_description("CIC 5 Pump Constant (qt/hr)",1608,t32bit_float),
      new reg_description("CIC 5 Volume Pumped this Period (qt)",1610,t32bit_float),
      new reg_description("CIC 5 Volume Pumped last Period (qt)",1612,t32bit_float),
      new reg_description("CIC 5 Dosing Amount (qt/day)",1614,t32bit_float),
      new reg_description("CIC 6 Pump On Time (sec)",1700,t16bit_uint),
      new reg_description("CIC 6 Production Rate (bbl/hr)",1701,t16bit_uint),
      new reg_description("CIC 6 Dosing Amount (ppm)",1702,t16bit_uint),
      new reg_description("CIC 6 Error Status Bits",1703,t16bit_uint),
      new reg_description("CIC 6 Auto Pump On Time (sec*10)",1704,t16bit_uint),
      new reg_description("CIC 6 Pump Current (mA)",1705,t16bit_uint),
      new reg_description("CIC 6 Dosing Amount (qt/hr)",1706,t32bit_float),
      new reg_description("CIC 6 Pump Constant (qt/hr)",1708,t32bit_float),
      new reg_description("CIC 6 Volume Pumped this Period (qt)",1710,t32bit_float),
      new reg_description("CIC 6 Volume Pumped last Period (qt)",1712,t32bit_float),
      new reg_description("CIC 6 Dosing Amount (qt/day)",1714,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Single registers at 1100 to 1112, with the signed temperature at 1109. A 32-bit count at
    /// 1113-1114 shifts the floats that follow onto odd addresses: six floats from 1115 run through
    /// 1126. Two single registers follow at 1127 and 1128, and a last float covers 1129 and 1130.
    /// The shared block leaves out 65523.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_V2 = new reg_description[]
    {
      new reg_description("Operation Mode",1100,t16bit_uint),
      new reg_description("Pump On Time (sec)",1101,t16bit_uint),
      new reg_description("Pump On Interval (sec)",1102,t16bit_uint),
      new reg_description("Production Rate (bbl/hr)",1103,t16bit_uint),
      new reg_description("Dosing Amount (ppm)",1104,t16bit_uint),
      new reg_description("Error Status Bits",1105,t16bit_uint),
      new reg_description("Auto Pump On Time (sec*10)",1106,t16bit_uint),
      new reg_description("Auto Pump On Interval (sec*10)",1107,t16bit_uint),
      new reg_description("Hours Since Calibration",1108,t16bit_uint),
      new reg_description("Temperature (degC*10)",1109,t16bit_int),
      new reg_description("Analog Input (mV)",1110,t16bit_uint),
      new reg_description("Pump Current (mA)",1111,t16bit_uint),
      new reg_description("Digital Input State",1112,t16bit_uint),
      new reg_description("Digital Input Counts",1113,t32bit_uint),
      new reg_description("Dosing Amount (qt/hr)",1115,t32bit_float),
      new reg_description("Analog Input Scaled (in. H2O)",1117,t32bit_float),
      new reg_description("Depth of Fluid (inches)",1119,t32bit_float),
      new reg_description("Volume Pumped this Period",1121,t32bit_float),
      new reg_description("Volume Pumped last Period",1123,t32bit_float),	
      new reg_description("Dosing Amount (qt/day)",1125,t32bit_float),
      new reg_description("Use 'mscfd' Units",1127,t16bit_uint),
      new reg_description("Calculated PPM",1128,t16bit_uint),
      new reg_description("Calc. Dosing Amount (qt/day)",1129,t32bit_float),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Single registers at 1100 to 1111, with the signed temperature at 1108. Ten floats at the
    /// even addresses 1112 through 1130 occupy 1112 to 1131, and one single register follows at
    /// 1132. CHEMICAL_INJECTION_CONTROLLER_V3_LITE uses the same addresses and types.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_V3 = new reg_description[]
    {
      new reg_description("Operation Mode",1100,t16bit_uint),
      new reg_description("SET Pump On Time (sec*10)",1101,t16bit_uint),
      new reg_description("SET Pump On Interval (sec*10)",1102,t16bit_uint),
      new reg_description("Master Volume",1103,t16bit_uint),
      new reg_description("SET Timebase",1104,t16bit_uint),
      new reg_description("Error Status Bits",1105,t16bit_uint),
      new reg_description("Pump On Time (sec*10)",1106,t16bit_uint),
      new reg_description("Pump On Interval (sec*10)",1107,t16bit_uint),
      new reg_description("Temperature (degF*10)",1108,t16bit_int),
      new reg_description("Analog Input (mV)",1109,t16bit_uint),
      new reg_description("Pump Current (mA)",1110,t16bit_uint),
      new reg_description("Reserved",1111,t16bit_uint),
      new reg_description("Pump Constant (qt/hr)",1112,t32bit_float),
      new reg_description("SET Dosing Amount (qt/day)",1114,t32bit_float),
      new reg_description("Analog Input Scaled (in. H2O)",1116,t32bit_float),
      new reg_description("Depth of Fluid (inches)",1118,t32bit_float),
      new reg_description("Volume Pumped this Period (qt)",1120,t32bit_float),
      new reg_description("Volume Pumped last Period (qt)",1122,t32bit_float),	
      new reg_description("Dosing Amount (qt/day)",1124,t32bit_float),
      new reg_description("Calculated Dosing Amount (qt/day)",1126,t32bit_float),
      new reg_description("SET Quarts per Unit Volume",1128,t32bit_float),
      new reg_description("High Temp Shutoff (degF)",1130,t32bit_float),
      new reg_description("Average Pump Current (mA)",1132,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Identical in address, type and order to CHEMICAL_INJECTION_CONTROLLER_V3. Only the
    /// description at 1112 differs, giving the pump constant per day instead of per hour. The value
    /// read there is the same float in either map. Device number 98 gets this table and 28 gets the
    /// other.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_V3_LITE = new reg_description[]
    {
      new reg_description("Operation Mode",1100,t16bit_uint),
      new reg_description("SET Pump On Time (sec*10)",1101,t16bit_uint),
      new reg_description("SET Pump On Interval (sec*10)",1102,t16bit_uint),
      new reg_description("Master Volume",1103,t16bit_uint),
      new reg_description("SET Timebase",1104,t16bit_uint),
      new reg_description("Error Status Bits",1105,t16bit_uint),
      new reg_description("Pump On Time (sec*10)",1106,t16bit_uint),
      new reg_description("Pump On Interval (sec*10)",1107,t16bit_uint),
      new reg_description("Temperature (degF*10)",1108,t16bit_int),
      new reg_description("Analog Input (mV)",1109,t16bit_uint),
      new reg_description("Pump Current (mA)",1110,t16bit_uint),
      new reg_description("Reserved",1111,t16bit_uint),
      new reg_description("Pump Constant (qt/day)",1112,t32bit_float),
      new reg_description("SET Dosing Amount (qt/day)",1114,t32bit_float),
      new reg_description("Analog Input Scaled (in. H2O)",1116,t32bit_float),
      new reg_description("Depth of Fluid (inches)",1118,t32bit_float),
      new reg_description("Volume Pumped this Period (qt)",1120,t32bit_float),
      new reg_description("Volume Pumped last Period (qt)",1122,t32bit_float),	
      new reg_description("Dosing Amount (qt/day)",1124,t32bit_float),
      new reg_description("Calculated Dosing Amount (qt/day)",1126,t32bit_float),
      new reg_description("SET Quarts per Unit Volume",1128,t32bit_float),
      new reg_description("High Temp Shutoff (degF)",1130,t32bit_float),
      new reg_description("Average Pump Current (mA)",1132,t16bit_uint),
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// The only table here with signed values wider than one register. Digital Input Counts is
    /// t32bit_int at 1102 and covers 1102-1103, and Valve State at 1101 is a signed single
    /// register. Four floats from 1104 cover 1104 to 1111. The shared block leaves out 65523.
    /// </summary>
    static reg_description[] CHEMICAL_INJECTION_CONTROLLER_SP = new reg_description[]
    {
      new reg_description("Operation Mode",1100,t16bit_uint),
      new reg_description("Valve State",1101,t16bit_int),
      new reg_description("Digital Input Counts",1102,t32bit_int),
      new reg_description("Programmed K Factor",1104,t32bit_float),
      new reg_description("Sample Amount (cc)",1106,t32bit_float),
      new reg_description("Volume Pumped this Period",1108,t32bit_float),
      new reg_description("Volume Pumped last Period",1110,t32bit_float),			
      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Fifteen HART devices, each giving four floats and no identity registers. Variable k (0 for
    /// primary through 3 for quaternary) of device d sits at 2000 + 8 × (d − 1) + 2k. Example:
    /// HART10 Tertiary Variable is at 2000 + 72 + 4 = 2076. The 60 floats fill 2000 to 2119, and
    /// the status register follows at 2120.
    /// </summary>
    static reg_description[] HART_STICK = new reg_description[]
    {
      new reg_description("HART1:Primary Variable",2000,t32bit_float),
      new reg_description("HART1:Secondary Variable",2002,t32bit_float),
      new reg_description("HART1:Tertiary Variable",2004,t32bit_float),
      new reg_description("HART1:Quaternary Variable",2006,t32bit_float),
      new reg_description("HART2:Primary Variable",2008,t32bit_float),
      new reg_description("HART2:Secondary Variable",2010,t32bit_float),
      new reg_description("HART2:Tertiary Variable",2012,t32bit_float),
      new reg_description("HART2:Quaternary Variable",2014,t32bit_float),
      new reg_description("HART3:Primary Variable",2016,t32bit_float),
      new reg_description("HART3:Secondary Variable",2018,t32bit_float),
      new reg_description("HART3:Tertiary Variable",2020,t32bit_float),
      new reg_description("HART3:Quaternary Variable",2022,t32bit_float),
      new reg_description("HART4:Primary Variable",2024,t32bit_float),
      new reg_description("HART4:Secondary Variable",2026,t32bit_float),
      new reg_description("HART4:Tertiary Variable",2028,t32bit_float),
      new reg_description("HART4:Quaternary Variable",2030,t32bit_float),
      new reg_description("HART5:Primary Variable",2032,t32bit_float),
      new reg_description("HART5:Secondary Variable",2034,t32bit_float),
      new reg_description("HART5:Tertiary Variable",2036,t32bit_float),
      new reg_description("HART5:Quaternary Variable",2038,t32bit_float),
      new reg_description("HART6:Primary Variable",2040,t32bit_float),
      new reg_description("HART6:Secondary Variable",2042,t32bit_float),
      new reg_description("HART6:Tertiary Variable",2044,t32bit_float),
      new reg_description("HART6:Quaternary Variable",2046,t32bit_float),
      new reg_description("HART7:Primary Variable",2048,t32bit_float),
      new reg_description("HART7:Secondary Variable",2050,t32bit_float),
      new reg_description("HART7:Tertiary Variable",2052,t32bit_float),
      new reg_description("HART7:Quaternary Variable",2054,t32bit_float),
      new reg_description("HART8:Primary Variable",2056,t32bit_float),
      new reg_description("HART8:Secondary Variable",2058,t32bit_float),
      new reg_description("HART8:Tertiary Variable",2060,t32bit_float),
      new reg_description("HART8:Quaternary Variable",2062,t32bit_float),
      new reg_description("HART9:Primary Variable",2064,t32bit_float),
      new reg_description("HART9:Secondary Variable",2066,t32bit_float),
      new reg_description("HART9:Tertiary Variable",2068,t32bit_float),
      new reg_description("HART9:Quaternary Variable",2070,t32bit_float),
      new reg_description("HART10:Primary Variable",2072,t32bit_float),
      new reg_description("HART10:Secondary Variable",2074,t32bit_float),
      new reg_description("HART10:Tertiary Variable",2076,t32bit_float),
      new reg_description("HART10:Quaternary Variable",2078,t32bit_float),
      new reg_description("HART11:Primary Variable",2080,t32bit_float),
      new reg_description("HART11:Secondary Variable",2082,t32bit_float),
      new reg_description("HART11:Tertiary Variable",2084,t32bit_float),
      new reg_description("HART11:Quaternary Variable",2086,t32bit_float),
      new reg_description("HART12:Primary Variable",2088,t32bit_float),
      new reg_description("HART12:Secondary Variable",2090,t32bit_float),
      new reg_description("HART12:Tertiary Variable",2092,t32bit_float),
      new reg_description("HART12:Quaternary Variable",2094,t32bit_float),
      new reg_description("HART13:Primary Variable",2096,t32bit_float),
      new reg_description("HART13:Secondary Variable",2098,t32bit_float),
      new reg_description("HART13:Tertiary Variable",2100,t32bit_float),
      new reg_description("HART13:Quaternary Variable",2102,t32bit_float),
      new reg_description("HART14:Primary Variable",2104,t32bit_float),
      new reg_description("HART14:Secondary Variable",2106,t32bit_float),
      new reg_description("HART14:Tertiary Variable",2108,t32bit_float),
      new reg_description("HART14:Quaternary Variable",2110,t32bit_float),
      new reg_description("HART15:Primary Variable",2112,t32bit_float),
      new reg_description("HART15:Secondary Variable",2114,t32bit_float),
      new reg_description("HART15:Tertiary Variable",2116,t32bit_float),
      new reg_description("HART15:Quaternary Variable",2118,t32bit_float),
      new reg_description("HART Device Status Register",2120,t16bit_uint),

      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// One loop-current register at 3001, then sixteen HART devices numbered 0 to 15, each at base
    /// 4000 + 100d. Each block has five single registers, four floats at offsets 5, 7, 9 and 11,
    /// and its own status register at offset 13. Addresses from offset 14 to 99 of each block have
    /// no entries. Example: HART12 Secondary Variable is at 5200 + 7 = 5207. The full shared block
    /// ends the map.
    /// </summary>
    static reg_description[] LINK_SCOUT = new reg_description[]
    {
      new reg_description("Loop Current (uA)",3001,t16bit_uint),
      new reg_description("HART0:Mfg ID/Dev. Type",4000,t16bit_uint),
      new reg_description("HART0:Dev. ID(high word)",4001,t16bit_uint),
      new reg_description("HART0:Dev. ID(low word)",4002,t16bit_uint),
      new reg_description("HART0:PV Units/SV Units",4003,t16bit_uint),
      new reg_description("HART0:TV Units/QV Units",4004,t16bit_uint),
      new reg_description("HART0:Primary Variable",4005,t32bit_float),
      new reg_description("HART0:Secondary Variable",4007,t32bit_float),
      new reg_description("HART0:Tertiary Variable",4009,t32bit_float),
      new reg_description("HART0:Quaternary Variable",4011,t32bit_float),
      new reg_description("HART0:Device Status Register",4013,t16bit_uint),
      new reg_description("HART1:Mfg ID/Dev. Type",4100,t16bit_uint),
      new reg_description("HART1:Dev. ID(high word)",4101,t16bit_uint),
      new reg_description("HART1:Dev. ID(low word)",4102,t16bit_uint),
      new reg_description("HART1:PV Units/SV Units",4103,t16bit_uint),
      new reg_description("HART1:TV Units/QV Units",4104,t16bit_uint),
      new reg_description("HART1:Primary Variable",4105,t32bit_float),
      new reg_description("HART1:Secondary Variable",4107,t32bit_float),
      new reg_description("HART1:Tertiary Variable",4109,t32bit_float),
      new reg_description("HART1:Quaternary Variable",4111,t32bit_float),
      new reg_description("HART1:Device Status Register",4113,t16bit_uint),
      new reg_description("HART2:Mfg ID/Dev. Type",4200,t16bit_uint),
      new reg_description("HART2:Dev. ID(high word)",4201,t16bit_uint),
      new reg_description("HART2:Dev. ID(low word)",4202,t16bit_uint),
      new reg_description("HART2:PV Units/SV Units",4203,t16bit_uint),
      new reg_description("HART2:TV Units/QV Units",4204,t16bit_uint),
      new reg_description("HART2:Primary Variable",4205,t32bit_float),
      new reg_description("HART2:Secondary Variable",4207,t32bit_float),
      new reg_description("HART2:Tertiary Variable",4209,t32bit_float),
      new reg_description("HART2:Quaternary Variable",4211,t32bit_float),
      new reg_description("HART2:Device Status Register",4213,t16bit_uint),
      new reg_description("HART3:Mfg ID/Dev. Type",4300,t16bit_uint),
      new reg_description("HART3:Dev. ID(high word)",4301,t16bit_uint),
      new reg_description("HART3:Dev. ID(low word)",4302,t16bit_uint),
      new reg_description("HART3:PV Units/SV Units",4303,t16bit_uint),
      new reg_description("HART3:TV Units/QV Units",4304,t16bit_uint),
      new reg_description("HART3:Primary Variable",4305,t32bit_float),
      new reg_description("HART3:Secondary Variable",4307,t32bit_float),
      new reg_description("HART3:Tertiary Variable",4309,t32bit_float),
      new reg_description("HART3:Quaternary Variable",4311,t32bit_float),
      new reg_description("HART3:Device Status Register",4313,t16bit_uint),
      new reg_description("HART4:Mfg ID/Dev. Type",4400,t16bit_uint),
      new reg_description("HART4:Dev. ID(high word)",4401,t16bit_uint),
      new reg_description("HART4:Dev. ID(low word)",4402,t16bit_uint),
      new reg_description("HART4:PV Units/SV Units",4403,t16bit_uint),
      new reg_description("HART4:TV Units/QV Units",4404,t16bit_uint),
      new reg_description("HART4:Primary Variable",4405,t32bit_float),
      new reg_description("HART4:Secondary Variable",4407,t32bit_float),
      new reg_description("HART4:Tertiary Variable",4409,t32bit_float),
      new reg_description("HART4:Quaternary Variable",4411,t32bit_float),
      new reg_description("HART4:Device Status Register",4413,t16bit_uint),
      new reg_description("HART5:Mfg ID/Dev. Type",4500,t16bit_uint),
      new reg_description("HART5:Dev. ID(high word)",4501,t16bit_uint),
      new reg_description("HART5:Dev. ID(low word)",4502,t16bit_uint),
      new reg_description("HART5:PV Units/SV Units",4503,t16bit_uint),
      new reg_description("HART5:TV Units/QV Units",4504,t16bit_uint),
      new reg_description("HART5:Primary Variable",4505,t32bit_float),
      new reg_description("HART5:Secondary Variable",4507,t32bit_float),
      new reg_description("HART5:Tertiary Variable",4509,t32bit_float),
      new reg_description("HART5:Quaternary Variable",4511,t32bit_float),
      new reg_description("HART5:Device Status Register",4513,t16bit_uint),
      new reg_description("HART6:Mfg ID/Dev. Type",4600,t16bit_uint),
      new reg_description("HART6:Dev. ID(high word)",4601,t16bit_uint),
      new reg_description("HART6:Dev. ID(low word)",4602,t16bit_uint),
      new reg_description("HART6:PV Units/SV Units",4603,t16bit_uint),
      new reg_description("HART6:TV Units/QV Units",4604,t16bit_uint),
      new reg_description("HART6:Primary Variable",4605,t32bit_float),
      new reg_description("HART6:Secondary Variable",4607,t32bit_float),
      new reg_description("HART6:Tertiary Variable",4609,t32bit_float),
      new reg_description("HART6:Quaternary Variable",4611,t32bit_float),
      new reg_description("HART6:Device Status Register",4613,t16bit_uint),
      new reg_description("HART7:Mfg ID/Dev. Type",4700,t16bit_uint),
      new reg_description("HART7:Dev. ID(high word)",4701,t16bit_uint),
      new reg_description("HART7:Dev. ID(low word)",4702,t16bit_uint),
      new reg_description("HART7:PV Units/SV Units",4703,t16bit_uint),
      new reg_description("HART7:TV Units/QV Units",4704,t16bit_uint),
      new reg_description("HART7:Primary Variable",4705,t32bit_float),
      new reg_description("HART7:Secondary Variable",4707,t32bit_float),
      new reg_description("HART7:Tertiary Variable",4709,t32bit_float),
      new reg_description("HART7:Quaternary Variable",4711,t32bit_float),
      new reg_description("HART7:Device Status Register",4713,t16bit_uint),
      new reg_description("HART8:Mfg ID/Dev. Type",4800,t16bit_uint),
      new reg_description("HART8:Dev. ID(high word)",4801,t16bit_uint),
      new reg_description("HART8:Dev. ID(low word)",4802,t16bit_uint),
      new reg_description("HART8:PV Units/SV Units",4803,t16bit_uint),
      new reg_description("HART8:TV Units/QV Units",4804,t16bit_uint),
      new reg_description("HART8:Primary Variable",4805,t32bit_float),
      new reg_description("HART8:Secondary Variable",4807,t32bit_float),
      new reg_description("HART8:Tertiary Variable",4809,t32bit_float),
      new reg_description("HART8:Quaternary Variable",4811,t32bit_float),
      new reg_description("HART8:Device Status Register",4813,t16bit_uint),
      new reg_description("HART9:Mfg ID/Dev. Type",4900,t16bit_uint),
      new reg_description("HART9:Dev. ID(high word)",4901,t16bit_uint),
      new reg_description("HART9:Dev. ID(low word)",4902,t16bit_uint),
      new reg_description("HART9:PV Units/SV Units",4903,t16bit_uint),
      new reg_description("HART9:TV Units/QV Units",4904,t16bit_uint),
      new reg_description("HART9:Primary Variable",4905,t32bit_float),
      new reg_description("HART9:Secondary Variable",4907,t32bit_float),
      new reg_description("HART9:Tertiary Variable",4909,t32bit_float),
      new reg_description("HART9:Quaternary Variable",4911,t32bit_float),
      new reg_description("HART9:Device Status Register",4913,t16bit_uint),
      new reg_description("HART10:Mfg ID/Dev. Type",5000,t16bit_uint),
      new reg_description("HART10:Dev. ID(high word)",5001,t16bit_uint),
      new reg_description("HART10:Dev. ID(low word)",5002,t16bit_uint),
      new reg_description("HART10:PV Units/SV Units",5003,t16bit_uint),
      new reg_description("HART10:TV Units/QV Units",5004,t16bit_uint),
      new reg_description("HART10:Primary Variable",5005,t32bit_float),
      new reg_description("HART10:Secondary Variable",5007,t32bit_float),
      new reg_description("HART10:Tertiary Variable",5009,t32bit_float),
      new reg_description("HART10:Quaternary Variable",5011,t32bit_float),
      new reg_description("HART10:Device Status Register",5013,t16bit_uint),
      new reg_description("HART11:Mfg ID/Dev. Type",5100,t16bit_uint),
      new reg_description("HART11:Dev. ID(high word)",5101,t16bit_uint),
      new reg_description("HART11:Dev. ID(low word)",5102,t16bit_uint),
      new reg_description("HART11:PV Units/SV Units",5103,t16bit_uint),
      new reg_description("HART11:TV Units/QV Units",5104,t16bit_uint),
      new reg_description("HART11:Primary Variable",5105,t32bit_float),
      new reg_description("HART11:Secondary Variable",5107,t32bit_float),
      new reg_description("HART11:Tertiary Variable",5109,t32bit_float),
      new reg_description("HART11:Quaternary Variable",5111,t32bit_float),
      new reg_description("HART11:Device Status Register",5113,t16bit_uint),
      new reg_description("HART12:Mfg ID/Dev. Type",5200,t16bit_uint),
      new reg_description("HART12:Dev. ID(high word)",5201,t16bit_uint),
      new reg_description("HART12:Dev. ID(low word)",5202,t16bit_uint),
      new reg_description("HART12:PV Units/SV Units",5203,t16bit_uint),
      new reg_description("HART12:TV Units/QV Units",5204,t16bit_uint),
      new reg_description("HART12:Primary Variable",5205,t32bit_float),
      new reg_description("HART12:Secondary Variable",5207,t32bit_float),
      new reg_description("HART12:Tertiary Variable",5209,t32bit_float),
      new reg_description("HART12:Quaternary Variable",5211,t32bit_float),
      new reg_description("HART12:Device Status Register",5213,t16bit_uint),
      new reg_description("HART13:Mfg ID/Dev. Type",5300,t16bit_uint),
      new reg_description("HART13:Dev. ID(high word)",5301,t16bit_uint),
      new reg_description("HART13:Dev. ID(low word)",5302,t16bit_uint),
      new reg_description("HART13:PV Units/SV Units",5303,t16bit_uint),
      new reg_description("HART13:TV Units/QV Units",5304,t16bit_uint),
      new reg_description("HART13:Primary Variable",5305,t32bit_float),
      new reg_description("HART13:Secondary Variable",5307,t32bit_float),
      new reg_description("HART13:Tertiary Variable",5309,t32bit_float),
      new reg_description("HART13:Quaternary Variable",5311,t32bit_float),
      new reg_description("HART13:Device Status Register",5313,t16bit_uint),
      new reg_description("HART14:Mfg ID/Dev. Type",5400,t16bit_uint),
      new reg_description("HART14:Dev. ID(high word)",5401,t16bit_uint),
      new reg_description("HART14:Dev. ID(low word)",5402,t16bit_uint),
      new reg_description("HART14:PV Units/SV Units",5403,t16bit_uint),
      new reg_description("HART14:TV Units/QV Units",5404,t16bit_uint),
      new reg_description("HART14:Primary Variable",5405,t32bit_float),
      new reg_description("HART14:Secondary Variable",5407,t32bit_float),
      new reg_description("HART14:Tertiary Variable",5409,t32bit_float),
      new reg_description("HART14:Quaternary Variable",5411,t32bit_float),
      new reg_description("HART14:Device Status Register",5413,t16bit_uint),
      new reg_description("HART15:Mfg ID/Dev. Type",5500,t16bit_uint),
      new reg_description("HART15:Dev. ID(high word)",5501,t16bit_uint),
      new reg_description("HART15:Dev. ID(low word)",5502,t16bit_uint),
      new reg_description("HART15:PV Units/SV Units",5503,t16bit_uint),
      new reg_description("HART15:TV Units/QV Units",5504,t16bit_uint),
      new reg_description("HART15:Primary Variable",5505,t32bit_float),
      new reg_description("HART15:Secondary Variable",5507,t32bit_float),
      new reg_description("HART15:Tertiary Variable",5509,t32bit_float),
      new reg_description("HART15:Quaternary Variable",5511,t32bit_float),
      new reg_description("HART15:Device Status Register",5513,t16bit_uint),

      new reg_description("Checkin Interval (sec)",65522,t16bit_uint),
      new reg_description("Low Battery Alarm",65523,t16bit_uint),
      new reg_description("Mainboard FW Version Major",65524,t16bit_uint),
      new reg_description("Mainboard FW Version Minor",65525,t16bit_uint),
      new reg_description("Radio FW Version Major",65526,t16bit_uint),
      new reg_description("Radio FW Version Minor",65527,t16bit_uint),
      new reg_description("Radio Address",65528,t32bit_uint),
      new reg_description("Modbus ID",65530,t16bit_uint),
      new reg_description("RSSI (dBm)",65531,t16bit_int),
      new reg_description("Battery Voltage (mV)",65532,t16bit_uint),
      new reg_description("TTL (min)",65533,t16bit_uint),
      new reg_description("Number of Registers",65534,t16bit_uint),
      new reg_description("Device Type",65535,t16bit_uint)
    };

    /// <summary>
    /// Public, like SENTINEL_HART, and returned for device number 247. It has no entries in 65522
    /// to 65535. Relay r of digital output module m sits at 130 + 12 × (m − 1) + r, so module 2
    /// relay 5 is at 147. Most relay and pulse entries between 101 and 154 reappear 1000 higher
    /// under the same descriptions, so description text alone does not pick one address. Gateway
    /// Radio Address covers 2000-2001. Sixteen active-device registers run 2009 to 2024, and the
    /// two seconds counters are 32-bit at 2041-2042 and 2043-2044.
    /// </summary>
    public static reg_description[] GATEWAY_MAP = new reg_description[]
    {
      new reg_description("Analog/Relay Ouput Module 1 Relay 1",101,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 2",102,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 1",103,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 2",104,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 1 Pulse",121,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 2 Pulse",122,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 1 Pulse",123,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 2 Pulse",124,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 1",131,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 2",132,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 3",133,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 4",134,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 5",135,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 6",136,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 7",137,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 8",138,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 9",139,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 10",140,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 11",141,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 12",142,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 1",143,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 2",144,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 3",145,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 4",146,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 5",147,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 6",148,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 7",149,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 8",150,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 9",151,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 10",152,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 11",153,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 12",154,t16bit_uint),
      new reg_description("Gateway Reboot",1000,t16bit_uint),
      new reg_description("Gateway Radio Reboot",1001,t16bit_uint),
      new reg_description("Reset Gateway Counters",1002,t16bit_uint),
      new reg_description("Radio Network",1003,t16bit_uint),
      new reg_description("Radio Network Group",1004,t16bit_uint),
      new reg_description("Radio Corporate ID",1005,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 1",1101,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 2",1102,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 1",1103,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 2",1104,t16bit_uint),
      new reg_description("Digital Output 1 Pulse",1119,t16bit_uint),
      new reg_description("Digital Output 2 Pulse",1120,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 1 Pulse",1121,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 1 Relay 2 Pulse",1122,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 1 Pulse",1123,t16bit_uint),
      new reg_description("Analog/Relay Ouput Module 2 Relay 2 Pulse",1124,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 1",1131,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 2",1132,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 3",1133,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 4",1134,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 5",1135,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 6",1136,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 7",1137,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 8",1138,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 9",1139,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 10",1140,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 11",1141,t16bit_uint),
      new reg_description("Digital Ouput Module 1 Relay 12",1142,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 1",1143,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 2",1144,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 3",1145,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 4",1146,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 5",1147,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 6",1148,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 7",1149,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 8",1150,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 9",1151,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 10",1152,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 11",1153,t16bit_uint),
      new reg_description("Digital Ouput Module 2 Relay 12",1154,t16bit_uint),
      new reg_description("Gateway Radio Address",2000,t32bit_uint),
      new reg_description("Radio Firmware Ver Major",2002,t16bit_uint),
      new reg_description("Radio Firmware Ver Major",2003,t16bit_uint),
      new reg_description("Firmware Ver Major",2004,t16bit_uint),
      new reg_description("Firmware Ver Minor",2005,t16bit_uint),
      new reg_description("# of Modbus Entries in Use",2006,t16bit_uint),
      new reg_description("# of Registers in Use",2007,t16bit_uint),
      new reg_description("# of Registers Free",2008,t16bit_uint),
      new reg_description("Active MB Device 15 - 1",2009,t16bit_uint),
      new reg_description("Active MB Device 31 - 16",2010,t16bit_uint),
      new reg_description("Active MB Device 47 - 32",2011,t16bit_uint),
      new reg_description("Active MB Device 63 - 48",2012,t16bit_uint),
      new reg_description("Active MB Device 79 - 64",2013,t16bit_uint),
      new reg_description("Active MB Device 95 - 80",2014,t16bit_uint),
      new reg_description("Active MB Device 111 - 96",2015,t16bit_uint),
      new reg_description("Active MB Device 127 - 112",2016,t16bit_uint),
      new reg_description("Active MB Device 143 - 128",2017,t16bit_uint),
      new reg_description("Active MB Device 159 - 144",2018,t16bit_uint),
      new reg_description("Active MB Device 175 - 160",2019,t16bit_uint),
      new reg_description("Active MB Device 191 - 176",2020,t16bit_uint),
      new reg_description("Active MB Device 207 - 192",2021,t16bit_uint),
      new reg_description("Active MB Device 223 - 208",2022,t16bit_uint),
      new reg_description("Active MB Device 239 - 224",2023,t16bit_uint),
      new reg_description("Active MB Device 255 - 240",2024,t16bit_uint),
      new reg_description("Gateway Supply Voltage (mV)",2025,t16bit_uint),
      new reg_description("Radio Packets Receved",2026,t16bit_uint),
      new reg_description("Radio Packets Sent",2027,t16bit_uint),
      new reg_description("RS485 Requests Received",2028,t16bit_uint),
      new reg_description("RS485 Responses Sent",2029,t16bit_uint),
      new reg_description("RS485 Modbus Errors",2030,t16bit_uint),
      new reg_description("RS485 Modbus Exceptions",2031,t16bit_uint),		
      new reg_description("Radio Packets/Minute",2032,t16bit_uint),
      new reg_description("Radio Packets/Minute Alert",2033,t16bit_uint),
      new reg_description("Digital Output 1 State",2034,t16bit_uint),
      new reg_description("Digital Output 2 State",2035,t16bit_uint),
      new reg_description("Digital Input 1 State",2036,t16bit_uint),
      new reg_description("Digital Input 2 State",2037,t16bit_uint),
      new reg_description("Analog Input 1 Voltage (mV)",2038,t16bit_uint),
      new reg_description("Analog Input 2 Voltage (mV)",2039,t16bit_uint),
      new reg_description("Analog Input 3 Voltage (mV)",2040,t16bit_uint),
      new reg_description("Seconds Since Power On",2041,t32bit_uint),
      new reg_description("Seconds Since Last Reboot",2043,t32bit_uint),
      new reg_description("Test Register(2100)",2100,t16bit_uint),
      new reg_description("Test Register(2101)",2101,t16bit_uint),
      new reg_description("Test Register(2102)",2102,t16bit_uint)
    };	
  }
}

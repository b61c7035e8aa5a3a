/*
 * Maps two XML document shapes (build definitions and a parameter schema) onto plain classes for
 * XmlSerializer, and drives Aura boards over USB or MIDI. AuraFactory builds a UsbAura on the port
 * and runs GetBoardId at 1,500,000 baud. If no id comes back it tries again at 115200. It then
 * constructs the board class that matches the id, or returns the probing object itself for id 0 or
 * an unlisted id. Each board constructor fills the inherited supportedCommands map from
 * AuraCommand to command Type, and some also fill presetSchema; commands run through
 * AuraCommandD.execute, which locks on the device. AuraPorts lists MIDI ports forced in by callers
 * ahead of USB ports from the wrapper, and BinaryChunkD reads and writes chunks made of a
 * four-character header, a big-endian length and a payload.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;  

  /// <summary>
  /// Root of a buildDefinitions document: every build element fills the build array and every
  /// parameters element adds one ParameterList.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute("buildDefinitions", Namespace = "", IsNullable = false)]
  public class BuildDefinitions
  {
    [System.Xml.Serialization.XmlElementAttribute("build", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public Build[] build;

    [System.Xml.Serialization.XmlElementAttribute("parameters", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ParameterList[] parameters;
  }

  /// <summary>
  /// One build element; all of its values are attributes and are kept as the text found in the XML.
  /// </summary>
  public class Build
  {
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string parameterSet;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string commandSet;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name;

    /// <summary>
    /// DataType "integer" declares the attribute as xs:integer while the field keeps the raw
    /// string, so boardId, minVersion and numImages must be parsed by whoever reads them.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string boardId;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string minVersion;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string numImages;
  }

  public class ParameterDef
  {
    /// <summary>
    /// ParamName is an enum, so an absent name attribute leaves the enum's default value; use
    /// nameSpecified to tell that case from a real one.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ParamName name;

    /// <summary>
    /// XmlSerializer's Specified pattern: it sets this to true when it reads the name attribute,
    /// and writes name only while this is true; XmlIgnore keeps the flag itself out of the XML.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool nameSpecified;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ParamGroup groupName;

    /// <summary>
    /// Same Specified pattern for groupName: false means the groupName attribute was absent,
    /// whatever value groupName holds.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool groupNameSpecified;
  }

  /// <summary>
  /// One named parameters element holding its parameter entries in document order.
  /// </summary>
  public class ParameterList
  {
    [System.Xml.Serialization.XmlElementAttribute("parameter", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ParameterDef[] parameter;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name;
  }
  /// <summary>
  /// Root of a parameterSchema document, which is a list of group elements, each carrying its own
  /// param entries.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute("parameterSchema", Namespace = "", IsNullable = false)]
  public class ParameterSchema
  {
    [System.Xml.Serialization.XmlElementAttribute("group", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public GroupInfo[] group;
  }

  /// <summary>
  /// A named, numbered group; id is integer text kept as a string, like the other integer
  /// attributes.
  /// </summary>
  public class GroupInfo
  {
    [System.Xml.Serialization.XmlElementAttribute("param", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public ParamInfo[] param;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string id;
  }

  public class ParamInfo
  {
    /// <summary>
    /// Item holds either an EnumElement[] read from an enum element or a ValueRange read from a
    /// range element; the element name picks the type, so check Item's runtime type before casting.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("enum", typeof(EnumElement[]), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlElementAttribute("range", typeof(ValueRange), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public object Item;

    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string id;

    /// <summary>
    /// DefaultValue "1" together with the initializer means a missing size attribute reads as "1",
    /// and a size equal to "1" is left out when the object is written back.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    [System.ComponentModel.DefaultValueAttribute("1")]
    public string size = "1";
  }

  /// <summary>
  /// One named choice of an enum parameter, with its number kept as integer text in val.
  /// </summary>
  public class EnumElement
  {
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string name;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string val;
  }

  /// <summary>
  /// Bounds kept as integer text; nothing here checks that min is not above max.
  /// </summary>
  public class ValueRange
  {
    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string min;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
    public string max;
  }
  namespace Peldevel.Gallery.Devices
  {
    //
    // AuraCommand    The Base command for all Aura Commands
    //
  public abstract class AuraCommandD
  {
    /// <summary>
    /// Lock target for execute, so it must be set before execute runs; a null device makes lock
    /// throw ArgumentNullException before the try, so that error is not wrapped.
    /// </summary>
    protected AuraDeviceD device;
    public byte[] commandResultBuffer;
    public object data;
    /// <summary>
    /// Subclasses put the actual exchange with the board here; execute calls it under the device
    /// lock and converts its failures.
    /// </summary>
    protected abstract object work();

    public virtual object execute()
    {
        // Locking the device object makes commands on the same device instance run one at a time,
        // even when they come from different threads.
        lock (device)
        {
            try
            {
                return work();
            }
            catch (Exception e)
            {
                // Every exception, including an AuraDeviceException thrown by work, is printed and
                // rethrown wrapped in a new AuraDeviceException, so callers of execute only need
                // to catch that one type.
                Console.WriteLine("exception message " + e.Message);
                throw new AuraDeviceException(e);
            }
        }
    }
  }
  
    //
    // AuraDevice     The Base class for all the Aura Board Instances
    //
    public abstract class AuraDeviceD
    {
        //guardedby("this")
        protected System.Collections.IDictionary supportedCommands;
        /// <summary>
        /// Board constructors call presetSchema.Add with a group number and a ParameterDef, so this
        /// must already hold an object when they run.
        /// </summary>
        public Peldevel.Gallery.Devices.Parameters.PresetSchema presetSchema;

        //
        // Reads a property give it a key
        //
        public abstract string DeviceName { get; }

        public abstract int MaxImages { get; }

        public abstract int MaxPresets { get; }

        public abstract AuraConnection.Port Port { get; }

        public abstract int BaudRate { get; }

        //
        // Has a specific command
        //
        public abstract bool hasCommand(AuraCommand commandId);

        //
        // Executes the specified command
        //
        public abstract AuraCommandD createCommand(AuraCommand commandId);

        //
        // Create an image class for the type of board your using
        //
        public abstract Peldevel.Gallery.Devices.BinaryImage.BinaryImageD createImage(Peldevel.Gallery.Devices.BinaryImage.GenericImage image);

        //
        // simple routine for add supported commands to the class
        //
        protected void addCommand(AuraCommand commandName, System.Type commandClass)
        {
        // A later registration replaces an earlier one for the same id; a subclass constructor
        // runs after its base constructor, so it can swap a base command class for its own.
        if (supportedCommands.Contains(commandName))
            supportedCommands[commandName]=commandClass;
        else
            supportedCommands.Add(commandName,commandClass);
        }

        //
        // Creates a list of supported commands objets
        //
        public System.Collections.ICollection listCommands()
        {
            // Gives the AuraCommand keys of the map, not command objects; pass a key to
            // createCommand to get something that can execute.
            return supportedCommands.Keys;
        }
    }

  //
  // A factory class to produce the correct aura object for 
  // the aura board your using
  //
  public class AuraFactory
  {
    //This is the default for the new AuraGen2 build system boards
    private const int defaultBaudRate = 1500000;
    //This is for all the old existing aura boards that exist in the market
    private const int legacyBaudRate = 115200;
    private const int CommTimeout = 2000;

    /// <summary>
    /// These three statics carry the outcome of the last probe from getDeviceBID to the make
    /// methods, and each probe overwrites all of them.
    /// </summary>
    private static uint boardId;
    private static AuraDeviceD genericUsbAura;
    private static bool error = false;

    private AuraFactory()
    {
    }
    private static void log(string s)
    {
    }

    /// <summary>
    /// Runs GetBoardId on the probing device and unboxes the result as a uint; an
    /// AuraDeviceException ends with the same 0xffff value and error flag as a silent unit, so both
    /// cases look alike to the caller.
    /// </summary>
    private static void getBoardId()
    {
      try
      {
        boardId = (uint)genericUsbAura.createCommand(AuraCommand.GetBoardId).execute();
        // The wrapper gives 0xffff when the unit did not answer.
        if (boardId == 0xffff)
          error = true;
      }
      catch (AuraDeviceException)
      {
        log("Error in factory getting board id");
        error = true;
        boardId = 0xffff;
      }
    }

    /// <summary>
    /// Builds a fresh UsbAura at the given rate for each probe and clears error before probing, so
    /// afterwards error describes only this probe and not an earlier one.
    /// </summary>
    private static void getDeviceBID(AuraConnection.Port p, int baud)
    {
      genericUsbAura = new UsbAura(p, baud);
      log("Getting board id");
      error = false;
      try
      {
        getBoardId();
      }
      catch (Exception)
      {
        // Catches failures not handled by getBoardId, including a bad unbox or a constructor
        // failure. The caller retries, and throws if the last probe failed too.
        error = true;
        boardId = 0xffff;
      }    
    }

    public static AuraDeviceD makeAuraUnsafe(AuraConnection.Port p)
    {
      log("Making aura unsafely");

      // MIDI ports skip the board-id probe and the baud rate altogether and get a MidiAura
      // straight away.
      if(p is AuraConnection.MidiPort)
        return new MidiAura(p);
        
      log("Making usb aura");    
      // baudRate tracks the rate of the probe that produced the id, so the board object is built
      // at the same rate the board answered on.
      int baudRate = defaultBaudRate;
      getDeviceBID(p, defaultBaudRate);
      
      // Example: the 1,500,000 probe fails, leaving 0xffff and error set; after 500 ms the 115200
      // probe returns 3, getDeviceBID clears error, and a CloveAura at 115200 is returned. If the
      // first probe gets an id, the legacy rate is never tried.
      if (boardId == 0xffff)
      // try again with 115200 as baud rate
      {
        System.Threading.Thread.Sleep(500);
        baudRate = legacyBaudRate;
        getDeviceBID(p, legacyBaudRate);
      }
     
      // Only the error of the last probe reaches this check, because getDeviceBID clears the flag
      // before each probe; the flag is also cleared here before throwing.
      if (error)
      {
        error = false;
        throw new AuraDeviceException("Error checking board id");
      }
      
      log("boardid gotten correctly");
      log("switching on board id");

      switch (boardId)
      {
        // Id 0 returns the probing UsbAura itself, already open at baudRate, rather than a new
        // object.
        case 0: return genericUsbAura;
        // Look at board dev for complete board ID listings
        // Also Note the overloaded constructors in ChiliAura.cs, CaperAura.cs, and CloveAura.cs

        // caper
        case 1: return new CaperAura(p, baudRate);

        // outback
        case 2: return new ChiliAura(p, baudRate);

        // rogue
        case 3: return new CloveAura(p, baudRate);

        // cayenne
        case 4: return new Cayenne(p, baudRate);

        // viper
        case 8: return new ViperAura(p, baudRate);

        // onboard
        case 6: return new OnboardAura(p, baudRate);

        // aura ic
        case 11: return new AuraIC(p, baudRate);

        // aura ic 2
        case 12: return new AuraIC2(p, baudRate);

        // chili jd
        case 13: return new ChiliJdAura(p, baudRate);

        // onboard 3
        case 14: return new Onboard3(p, baudRate);

        // telravan ic
        case 15: return new TelravanIC(p, baudRate);

        // telravan ic st
        case 19: return new TelravanICST(p, baudRate);

        // aura pro ii
        case 17: return new AuraProII(p, baudRate);

        // f1 knob based knob aura
        case 18: return new F1KnobBasedAura(p, baudRate);

        // f1 aura+
        case 20: return new F1AuraPlus(p, baudRate);

        // f1retro
        case 22: return new F1Retro(p, baudRate);
        
        // Auradrive
        case 33: return new DelayAura(p, baudRate);

        // Aurachorus
        case 34: return new ChorusAura(p, baudRate);

        // Auraecho
        case 35: return new ReverbAura(p, baudRate);
       
        // Fission Bass
        case 38: return new FissionBass(p, baudRate);

        // AuraVT
        case 23: return new AuraVT(p, baudRate);

        // AuraVT Retro
        case 25: return new VTRetro(p, baudRate);

        // AuraVTBlend
        case 24: return new AuraVTBlend(p, baudRate);

        // Modern Tele
        case 26: return new JalvavikModernTele(p, baudRate);

        // Modern Strat
        case 28: return new JalvavikModernStrat(p, baudRate);

        // Modern Tele Ensenada
        case 29: return new JalvavikModernEnsenadaTele(p, baudRate);

        // Modern Jazzmaster
        case 30: return new JalvavikModernJazzmaster(p, baudRate);

        // Modern Jazzmaster Ensenada
        case 31: return new JalvavikModernEnsenadaJazz(p, baudRate);
        
        // AuraVT Enhance
        case 36: return new AuraVTEnhanceMAP(p, baudRate);

        // AuraVT Retro
        case 37: return new AuraVTERetroMAP(p, baudRate);

        // AuraVTBlend
        case 40: return new AuraVTBlendMAP(p, baudRate);

        // An id with no case, such as one newer than this list, also returns the generic probing
        // device.
        default: return genericUsbAura;
      }
    }

    /// <summary>
    /// Same probing, retry and error handling as makeAuraUnsafe, but ids 17 and 38 have no case
    /// here, so those boards come back as the generic probing UsbAura.
    /// </summary>
    public static AuraDeviceD makeNewAura(AuraConnection.Port p)
    {
      log("Making new aura device");

      if(p is AuraConnection.MidiPort)
        return new MidiAura(p);
        
      log("Making usb aura");    
      int baudRate = defaultBaudRate;
      getDeviceBID(p, defaultBaudRate);
      
      if (boardId == 0xffff)
      // try again with 115200 as baud rate
      {
        System.Threading.Thread.Sleep(500);
        baudRate = legacyBaudRate;
        getDeviceBID(p, legacyBaudRate);
      }
     
      if (error)
      {
        error = false;
        throw new AuraDeviceException("Error checking board id");
      }
      
      log("board id gotten correctly");
      log("switching on board id");

      switch (boardId)
      {
        case 0: return genericUsbAura;
        // Look at board dev for complete board ID listings
        // Note the overloaded constructors in ChiliAura.cs, CaperAura.cs, and CloveAura.cs

        // caper
        case 1: return new CaperAura(p, baudRate);

        // outback
        case 2: return new ChiliAura(p, baudRate);

        // rogue
        case 3: return new CloveAura(p, baudRate);

        // cayenne
        case 4: return new Cayenne(p, baudRate);

        // viper
        case 8: return new ViperAura(p, baudRate);
        
        // onboard
        case 6: return new OnboardAura(p, baudRate);

        // aura ic
        case 11: return new AuraIC(p, baudRate);

        // aura ic 2
        case 12: return new AuraIC2(p, baudRate);

        // chili jd
        case 13: return new ChiliJdAura(p, baudRate);

        // onboard 3
        case 14: return new Onboard3(p, baudRate);

        // telravan ic
        case 15: return new TelravanIC(p, baudRate);

        // telravan ic st
        case 19: return new TelravanICST(p, baudRate);

        // f1 knob based knob aura
        case 18: return new F1KnobBasedAura(p, baudRate);

        // f1 aura+
        case 20: return new F1AuraPlus(p, baudRate);

        // f1 retro
        case 22: return new F1Retro(p, baudRate);

        // Auradrive
        case 33: return new DelayAura(p, baudRate);

        // Aurachorus
        case 34: return new ChorusAura(p, baudRate);

        // Auraecho
        case 35: return new ReverbAura(p, baudRate);

        // AuraVT
        case 23: return new AuraVT(p, baudRate);

        // AuraVT Retro
        case 25: return new VTRetro(p, baudRate);

        // AuraVTBlend
        case 24: return new AuraVTBlend(p, baudRate);

        // Modern Tele
        case 26: return new JalvavikModernTele(p, baudRate);

        // Modern Strat
        case 28: return new JalvavikModernStrat(p, baudRate);

        // Modern Tele Ensenada
        case 29: return new JalvavikModernEnsenadaTele(p, baudRate);

        // Modern Jazzmaster
        case 30: return new JalvavikModernJazzmaster(p, baudRate);

        // Modern Jazzmaster Ensenada
        case 31: return new JalvavikModernEnsenadaJazz(p, baudRate);

        // AuraVT Enhance
        case 36: return new AuraVTEnhanceMAP(p, baudRate);

        // AuraVT Retro
        case 37: return new AuraVTERetroMAP(p, baudRate);

        // AuraVTBlend
        case 40: return new AuraVTBlendMAP(p, baudRate);

        default: return genericUsbAura;
      }
    }

    /// <summary>
    /// Waits three seconds before probing a USB port, then hands off to makeAuraUnsafe; a MIDI port
    /// returns at once without the wait.
    /// </summary>
    public static AuraDeviceD makeAura(AuraConnection.Port p) 
    {
      log("Making aura");
      if(p is AuraConnection.MidiPort)
        return new MidiAura(p);
        
      System.Threading.Thread.Sleep(3000);
      return makeAuraUnsafe(p);
    }
  }

  //
  // AuraPorts Static Helper Class
  //
  // Provides information about the ports on 
  // the machine the program is running on
  //
  public abstract class AuraPorts
  {
    // used to get at Win32 sub-system
    private static FTCOMM_Wrapper.Wrapper wrapper = WrapperFactory.GetWrapper();

    /// <summary>
    /// MIDI ports registered through ForceMidiConnect; enumPorts lists them ahead of the USB ports.
    /// </summary>
    private static System.Collections.ArrayList connectedMidiPorts = new System.Collections.ArrayList();
    /// <summary>
    /// Guards connectedMidiPorts and also makes port enumeration and MIDI device listing run one
    /// call at a time.
    /// </summary>
    private static System.Object lockObject = new System.Object();

    public static System.Collections.ArrayList enumPorts()
    {
      lock (lockObject)
      {
        // Example: with one forced MIDI port and a wrapper that names two USB ports, the result
        // holds the MIDI port followed by two UsbPort entries in the wrapper's order.
        System.Collections.ArrayList portList = new System.Collections.ArrayList(connectedMidiPorts);
        
        try
        {
          string[] ports = wrapper.EnumPort();
          foreach (string portName in ports)
          {
            portList.Add(new AuraConnection.UsbPort(portName));
          }
          return portList;
        }
        catch (Exception)
        {
          // Any enumeration failure gives the forced MIDI ports alone, without any USB port.
          return new System.Collections.ArrayList(connectedMidiPorts);
        }
      }
    }
    
    public static string[] enumMidiPorts()
    {
      lock (lockObject)
      {
        try
        {
          // A new Midi object is created on each call, and any failure from it reaches the caller
          // as an AuraDeviceException.
          return (new AuraMidi.Midi().getMidiDevices());
        }
        catch (Exception e)
        {
          throw new AuraDeviceException(e);
        }
      }
    }
    
    // Add to connected list
    public static void ForceMidiConnect(AuraConnection.MidiPort p)
    {
      lock (lockObject)
      {
        // Contains compares with Equals, so a port equal to one already listed is not added a
        // second time.
        if (!connectedMidiPorts.Contains(p)) 
          connectedMidiPorts.Add(p);
      }
    }
    
    // Remove from the connected list so it isn't enumerated
    public static void ForceMidiDisconnect(AuraConnection.MidiPort p)
    {
      lock (lockObject)
      {
        // Removes the first equal entry; if none matches, the list stays as it is.
        connectedMidiPorts.Remove(p);
      }
    }
    
  }

    //
    // BinartChunk        The basic Component of a Binary Image
    //                    Chunks have a FOURCC id on them.
  public abstract class BinaryChunkD
  {
    /// <summary>
    /// header and data are set by fill; size holds the length field fill read, while BinaryValue
    /// writes data.Length instead.
    /// </summary>
    protected string header;
    protected byte[] data;
    protected int size;

    public string Header
    {
      get
      {
        return header;
      }
    }

    public byte[] Data
    {
      get
      {
        return data;
      }
    }

    public BinaryChunkD() 
    {
    }

    public BinaryChunkD(byte[] _data)
    {
    }

    
    /// <summary>
    /// Layout read here: bytes 0 to 3 are the header, bytes 4 to 7 a big-endian length, then that
    /// many payload bytes. Example: 41 42 43 44 00 00 00 02 7F 01 gives header "ABCD", size 2 and
    /// data {7F, 01}; any bytes past the payload are ignored.
    /// </summary>
    public void fill(byte[] chunkData)
    {
      if (chunkData == null) 
        throw new AuraDeviceException();

      // Only the four header bytes are checked up front. A chunk shorter than eight bytes, a
      // length larger than the bytes that follow, or a negative length makes a step below throw,
      // and the catch turns that into an AuraDeviceException.
      if (chunkData.Length < 4) 
        throw new AuraDeviceException();

      // stringify header
      try
      {
        byte[] sa = new byte[4];
        for (int i = 0; i < 4; i++) 
        {
          sa[i] = chunkData[i];
        }

        // The four header bytes are decoded through code page 1252.
        header = bytesToString(sa);

        /* get length */
        size = extractInt32(chunkData, 4);

        data = new byte[size];

        Array.Copy(chunkData, 8, data, 0, size);
      }
      catch (Exception e)
      {
        System.Console.WriteLine ("Error = " + e.Message);
        throw new AuraDeviceException(e);
      }
    }

    public byte[] BinaryValue
    {
      get
      {
        // Rebuilds the layout fill reads: four header bytes, the big-endian length of data, then
        // data. Header must have at least four characters or the first copy throws, and characters
        // past the fourth are dropped. A round trip of the fill example gives back the same ten
        // bytes.
        byte[] buf = new byte[data.Length + 8];

        Array.Copy(stringToBytes(Header), 0, buf, 0 , 4);
        Array.Copy(Int32ToBytes(data.Length), 0, buf, 4, 4);
        Array.Copy(data, 0, buf, 8, data.Length);
                   
        return buf;
      }
    }

  private int stringToInt32(string s)
    {
      return BitConverter.ToInt32(stringToBytes(s), 0);
    }

    private byte[] stringToBytes(string s)
    {
      // Goes through ASCII, so a header character outside ASCII comes out as '?' and not as the
      // byte fill read.
      return Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(s));    
    }

    private string bytesToString(byte[] bArr)
    {
      return new string(Encoding.Unicode.GetChars(Encoding.Convert(Encoding.GetEncoding(1252), Encoding.Unicode, bArr)));
    }

    private byte getIntByte(int i, int n)
    {
      byte[] bytes = BitConverter.GetBytes(n);
      return bytes[i];
    }

    /// <summary>
    /// Example: 2 gives 00 00 00 02, the same big-endian order extractInt32 reads, so the length
    /// fields of fill and BinaryValue match.
    /// </summary>
    private byte[] Int32ToBytes(int n)
    {
      byte[] bytes = BitConverter.GetBytes(n);
      // host order is little endian (hence the reverse)
      Array.Reverse(bytes);
      return bytes;
    }

    /// <summary>
    /// Example: the bytes 00 00 01 00 at offset are reversed to 00 01 00 00 and read as 256.
    /// </summary>
    private int extractInt32(byte[] bytes, int offset)
    {      
      // extract four bytes and return an int (uint)
      byte[] buf = new byte[4];

      Array.Copy(bytes, offset, buf, 0, 4);

      // reverse the bytes since host order is little endian
      Array.Reverse(buf); 

      // little endian (hence the reverse)
      return BitConverter.ToInt32(buf, 0);
    }
  }

  //
  // CayenneAura   The Cayenne Aura Device
  //
  public class Cayenne : UsbAura
  {
    
    public override int MaxImages
        {
            get
            {
                return 128;
            }
        }
    
    public override string DeviceName { get { return "Aura Spectrum"; } }

    /// <summary>
    /// The UsbAura base constructor runs first, so supportedCommands exists by now. initHashtable
    /// is called before the three firmware-specific entries keyed by this device name are added,
    /// and processMap comes last so that it sees them and applies the map to this device's
    /// supportedCommands.
    /// </summary>
    public Cayenne(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      FirmwareCommandMap.getMap().initHashtable();
      FirmwareCommandMap.getMap().addFirmwareSpecificCommand(DeviceName,0x01000300,AuraCommand.ImageChecksum,typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ImageChecksumCommand),true,true);
      FirmwareCommandMap.getMap().addFirmwareSpecificCommand(DeviceName,0x08000000,AuraCommand.GetFirmWareCRC,typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC),true,true);
      FirmwareCommandMap.getMap().addFirmwareSpecificCommand(DeviceName,0x08000001,AuraCommand.UserReset,typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.UserReset),true,true);
      FirmwareCommandMap.getMap().processMap(this,this.supportedCommands);
    }  
  }

  //
  // ChiliJdAura   The Aura ChiliJD Device
  //
  public class ChiliJdAura : UsbAura
  {
    
    public override int MaxImages
        {
            get
            {
                return 16;
            }
        }
    
    public override int MaxPresets { get { return 16; } }

    public override string DeviceName { get { return "ChiliJD"; } }

    /// <summary>
    /// Adds preset send and get, then fills presetSchema in five groups: 0 Common, 1 Aura-tone, 2
    /// Pickup-tone, 3 Compressor with a CompressionEncoder, and 4 the AFB notch entry, the only one
    /// built with 4 as its second argument. AuraIC and AuraIC2 add the same eleven entries.
    /// </summary>
    public ChiliJdAura(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      addCommand(AuraCommand.SendPresets, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendPresetsCommand));
      addCommand(AuraCommand.GetPresets, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetPresetsCommand));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Blend", 1));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.RelPhase", 1));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Level", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Bass", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Mid", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Treble", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Bass", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Mid", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Treble", 1));
      presetSchema.Add(3, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Compressor", 1, new Peldevel.Gallery.Devices.Parameters.ParamEncoder.CompressionEncoder()));
      presetSchema.Add(4, new Peldevel.Gallery.Devices.Parameters.ParameterDef("AFB.Notch Freq", 4));
    }  
  }

  //
  // AuraIC   The Aura IC Device
  //
  public class AuraIC : UsbAura
  {
    
    public override int MaxImages
        {
            get
            {
                return 4;
            }
        }
    
    public override int MaxPresets { get { return 4; } }
    
    public override string DeviceName { get { return "AuraIC"; } }
    
    /// <summary>
    /// Same preset commands and schema as ChiliJdAura; this board reports four images and four
    /// presets.
    /// </summary>
    public AuraIC(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      addCommand(AuraCommand.SendPresets, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendPresetsCommand));
      addCommand(AuraCommand.GetPresets, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetPresetsCommand));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Blend", 1));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.RelPhase", 1));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Level", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Bass", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Mid", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Treble", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Bass", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Mid", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Treble", 1));
      presetSchema.Add(3, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Compressor", 1,new Peldevel.Gallery.Devices.Parameters.ParamEncoder.CompressionEncoder()));
      presetSchema.Add(4, new Peldevel.Gallery.Devices.Parameters.ParameterDef("AFB.Notch Freq", 4));
    }  
  }

  //
  // AuraIC2   The Aura IC2 Device
  //
  public class AuraIC2 : UsbAura
  {
    
    public override int MaxImages
        {
            get
            {
                return 8;
            }
        }
    
    public override int MaxPresets { get { return 4; } }
    
    public override string DeviceName
    { 
        get { return "AuraIC2"; }
    }
    /// <summary>
    /// Eight images and four presets; apart from the two self-test commands taken out below, its
    /// command and schema setup matches AuraIC.
    /// </summary>
    public AuraIC2(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      // ICII does not have the new ram membership tests
      supportedCommands.Remove(AuraCommand.GetSelfTestResult);
      supportedCommands.Remove(AuraCommand.DoSelfTest);

      // The removals above run first and act on the entries the base constructor registered; the
      // adds then follow as in AuraIC.
      addCommand(AuraCommand.SendPresets, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendPresetsCommand));
      addCommand(AuraCommand.GetPresets, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetPresetsCommand));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Blend", 1));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.RelPhase", 1));
      presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Level", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Bass", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Mid", 1));
      presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Treble", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Bass", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Mid", 1));
      presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Treble", 1));
      presetSchema.Add(3, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Compressor", 1, new Peldevel.Gallery.Devices.Parameters.ParamEncoder.CompressionEncoder()));
      presetSchema.Add(4, new Peldevel.Gallery.Devices.Parameters.ParameterDef("AFB.Notch Freq", 4));
    }  
  }

  //
  // AuraVT   The Aura VT Device
  //
  public class AuraVT : UsbAura
  {
    public override int MaxImages
        {
            get
            {
                return 1;
            }
        }

    public override string DeviceName { get { return "AuraVT"; } }
    
    /// <summary>
    /// Registers the VT command set and then queries the board for its version inside the
    /// constructor, so if the board does not answer, construction fails with an AuraDeviceException
    /// that the factory passes on.
    /// </summary>
    public AuraVT(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
      addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
      // GetGlobalParameters and SetGlobalParameters are bound dynamically
      addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
      addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
      addCommand(AuraCommand.CmdSetGlobalParametersVT, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ClassSetGlobalParametersVT));
      addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));
      addCommand(AuraCommand.ImageChecksum, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ImageChecksumCommand));
      addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
      addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));
      addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));
      // if we have a version higher than legacy register GetFirmWareCRCCommand
      if((ulong)createCommand(AuraCommand.GetVersion).execute() > 0x08000001ul)
      {
        // Reached only when the version unboxed as a ulong is strictly greater than 0x08000001; an
        // equal or lower value leaves GetFirmWareCRC unregistered.
        addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
      }
      // SendFirmware is registered whatever the version turns out to be, after the query.
      addCommand(AuraCommand.SendFirmware,typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
    }

    }

  //
  // VT Retro
  //
  public class VTRetro : UsbAura
  {
    public override int MaxImages
        {
            get
            {
                return 2;
            }
        }

    public override string DeviceName { get { return "VTRetro"; } }
    
    /// <summary>
    /// Same registrations and version test as AuraVT, including the version query made while
    /// constructing; only the image count of 2 and the device name differ.
    /// </summary>
    public VTRetro(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
      addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
      // GetGlobalParameters and SetGlobalParameters are bound dynamically
      addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
      addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
      addCommand(AuraCommand.CmdSetGlobalParametersVT, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ClassSetGlobalParametersVT));
      addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));
      addCommand(AuraCommand.ImageChecksum, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ImageChecksumCommand));
      addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
      addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));
      addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));
      // if we have a version higher than legacy register GetFirmWareCRCCommand
      if((ulong)createCommand(AuraCommand.GetVersion).execute() > 0x08000001ul)
      {
        addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
      }
      addCommand(AuraCommand.SendFirmware,typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
    }

    }
  
  //
  // AuraVT Blend
  //
  public class AuraVTBlend : UsbAura
  {
    public override int MaxImages
        {
            get
            {
                return 1;
            }
        }

    public override string DeviceName { get { return "AuraVTBlend"; } }
    
    /// <summary>
    /// Makes no version query, so GetFirmWareCRC is always registered and this constructor sends
    /// nothing to the board; unlike AuraVT it does not add ImageChecksum.
    /// </summary>
    public AuraVTBlend(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
    {
      addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
      addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
      // GetGlobalParameters and SetGlobalParameters are bound dynamically
      addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
      addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
      addCommand(AuraCommand.CmdSetGlobalParametersVT, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ClassSetGlobalParametersVT));
      addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));
      addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
      addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));      
      addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));
      addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
      addCommand(AuraCommand.SendFirmware,typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
    }
  }

}

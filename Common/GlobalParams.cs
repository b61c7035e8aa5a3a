using System.Runtime.InteropServices;

namespace Common {
  //--------------------------------------------------------------------
  // Global params structure
  //--------------------------------------------------------------------
  [StructLayout(LayoutKind.Sequential, Pack=sizeof(byte)*1)]
  public struct GlobalParams {
    // Control bytes
    public byte ctlByte_1;
    public byte ctlByte_2;
    public byte ctlByte_3;
    /// <summary>
    /// With one-byte packing this field sits at offset 3, with no padding before it.
    /// </summary>
    public uint dwDebugTrace; // 32 bits - temp 
    
    // Standard AFB
    public ushort wAfbFreq1;
    public ushort wAfbFreq2;
    public ushort wAfbFreq3;
    
    // Intro AFB
    public ushort wIntroAfbFreq1;
    public ushort wIntroAfbFreq2;
    public ushort wIntroAfbFreq3;
    
    /// <summary>
    /// Layout order and field sizes set the byte image sent to the device, so reordering or
    /// resizing fields changes the wire format.
    /// </summary>
    public byte bAfbNumNotches; // Max. number of notches
    public byte bAfbState;      // Notches on/off
    
    // PreAmp parameters
    public byte bCurImage; // Current active image (not 0 unless there is an image)
	  public byte bBlend;		 // Defines blend between A and B sections of the AuraPure
		
	  //---------------------------------------------------------------------------------------------
    // Pickup knobs: Define the gain for a given range for fairly propotional 
    // distribution between the fadeds
    //---------------------------------------------------------------------------------------------
    public byte bPUBass;
    public byte bPUMid;
    public byte bPUTreble;
    
    // Compressor on/off
    public byte bCompEx;
    
    // Stereo chorus phase
    public byte bPhase;
    
    // Intro/Out parameters.
    public byte bIntroPreset;
		
    //---------------------------------------------------------------------------------------------
    // Virtual tone parameters
    //---------------------------------------------------------------------------------------------
    public byte bVtTone;
    
    //---------------------------------------------------------------------------------------------
    // Default setting for the intro blend value.
    //---------------------------------------------------------------------------------------------
    public byte bIntroBlend1;
    /// <summary>
    /// The three intro blend values pair with the three intro AFB frequencies above.
    /// </summary>
    public byte bIntroBlend2;
    public byte bIntroBlend3;
    
    //---------------------------------------------------------------------------------------------
    // Intro AFB parameters
    //---------------------------------------------------------------------------------------------
    public byte bIntroAfbNumNotches;
    
  } // struct
  
} // namespace

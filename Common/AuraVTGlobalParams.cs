namespace Common {
  /// <summary>
  /// This struct has no StructLayout Pack, so default alignment applies; the fields still total 6
  /// bytes with no gaps.
  /// </summary>
  public struct AuraVTGlobalParams {
    public ushort wAfbFreq;   // Notch position in Hz
    public byte bAfbState;    // Notches on/off
	  public byte bBlend;       // Defines blend between A and B sections of the AuraPure
    
    public byte bCompEx;      // Compressor on/off
    public byte bPadding;     // Padding byte
  } // struct
  
} // namespace

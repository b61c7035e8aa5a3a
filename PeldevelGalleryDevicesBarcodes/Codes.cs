/*
 * Holds the numeric and letter codes used by the barcode code as nested enums, with the abstract
 * class and its protected constructor serving only as their container. The board IDs drive
 * FromBoardId and ToDeviceName. The Models and Flavors values are the character codes of the
 * letters stored in a barcode.
 */
namespace Peldevel.Gallery.Devices.Barcodes
{
  public abstract class Codes
  {
    protected Codes()
    {
    }

    #region Enumerated Types

    /// <summary>
    /// These are numeric board identifiers that FromBoardId and ToDeviceName compare against; gaps
    /// such as 0x07 and 0x1B have no member.
    /// </summary>
    public enum BoardIDs : int
    {
      SoundEngine = 0x00,
      Caper = 0x01,
      Chili = 0x02,
      Clove = 0x03,
      Cayenne = 0x04,
      SugarPack = 0x05,
      Onboard = 0x06,
      Viper = 0x08,
      AuraIC = 0x0B,
      AuraIC2 = 0x0C,
      ChiliJD = 0x0D,
      Onboard3 = 0x0E,
      TelravanIC = 0x0F,
      Pro2 = 0x11,
      F1KnobBasedAura = 0x12,
      TelravanICST = 0x13,
      F1AuraPlus = 0x14,
      F1Retro = 0x16,
      AuraVT = 0x17,
      VTBlend = 0x18,
      VTRetro = 0x19,
      ModernTele = 0x1A,
      ModernStrat = 0x1C,
      ModernEnsenadaTele = 0x1D,
      ModernJazzmaster = 0x1E,
      ModernEnsenadaJazz = 0x1F,
      SoundEngineHD = 0x20,
      Delay = 0x21,
      Chorus = 0x22,
      Reverb = 0x23,
      VTEnhanceMAP = 0x24,
      VTERetroMAP = 0x25,
      FissionBass = 0x26,
      SyveroMAP = 0x27,
      VTBlendMAP = 0x28,
    };

    /// <summary>
    /// Values repeat here: SoundEngine, Caper, SoundEngineHD and FissionBass are all 0x00, so they
    /// cannot be told apart by value.
    /// </summary>
    public enum ProdIDs : int
    {
      SoundEngine = 0x00,
      Caper = 0x00,
      Chili = 0x09,
      Clove = 0x0B,
      Cayenne = 0x10,
      SugarPack = 0x08,
      Onboard = 0x0A,
      Viper = 0x11,
      AuraIC = 0x0F,
      AuraIC2 = 0x12,
      ChiliJD = 0x13,
      Onboard3 = 0x14,
      TelravanIC = 0x15,
      Pro2 = 0x16,
      F1KnobBasedAura = 0x17,
      TelravanICST = 0x18,
      F1AuraPlus = 0x19,
      F1Retro = 0x1A,
      AuraVT = 0x1B,
      VTBlend = 0x1D,
      VTRetro = 0x1C,
      ModernTele = 0x1F,
      ModernStrat = 0x20,
      ModernEnsenadaTele = 0x21,
      ModernJazzmaster = 0x22,
      ModernEnsenadaJazz = 0x23,
      SoundEngineHD = 0x00,
      Delay = 0x0C,
      Chorus = 0x0D,
      Reverb = 0x0E,
      VTEnhanceMAP = 0x24,
      VTERetroMAP = 0x25,
      FissionBass = 0x00,
      SyveroMAP = 0x27,
      VTBlendMAP = 0x26,
    };

    /// <summary>
    /// Each value is the character code of the model letter, so a barcode byte casts straight to
    /// this enum; Unknown is 0.
    /// </summary>
    public enum Models : int
    {
      Aura = 'A',
      SpecialAura = 'B',
      MIDIAura = 'M',
      Effects = 'E',
      Unknown = 0,
    };

    public enum SpecialAuraFlavors : int
    {
      AuraVT = 'A',
    };

    /// <summary>
    /// Many names share one letter, for example Ellipse and ModernEnsenadaTele are both 'E'.
    /// Casting a byte yields the same value for all of them, and only the board ID separates them.
    /// </summary>
    public enum Flavors : int
    {
      SoundEngine = 'A',
      Dreadnought = 'B',
      VTBlend = 'B',
      Chili = 'C',
      VTBlendMAP = 'C',
      Delay = 'D',
      Ellipse = 'E',
      ModernEnsenadaTele = 'E',
      Onboard3 = 'F',
      ModernTele = 'F',
      TelravanIC = 'G',
      SoundEngineHD = 'H',
      AuraIC = 'I',
      ChiliJD = 'J',
      ModernJazzmaster = 'J',
      Chorus = 'K',
      F1AuraPlus = 'L',
      F1Retro = 'L',
      MIDI = 'M',
      TelravanICST = 'M',
      F1KnobBasedAura = 'N',
      Onboard = 'O',
      Clove = 'P',
      ModernEnsenadaJazz = 'P',
      AuraVT = 'Q',
      VTRetro = 'Q',
      Reverb = 'R',
      VTEnhanceMAP = 'R',
      VTERetroMAP = 'R',
      FissionBass = 'S',
      ModernStrat = 'S',
      AuraIC2 = 'T',
      SyveroMAP = 'U',
	  Viper = 'V',
      Pro2 = 'X',
      Cayenne = 'Y',
      Unknown = 0x00,
    };

    #endregion

  }
}

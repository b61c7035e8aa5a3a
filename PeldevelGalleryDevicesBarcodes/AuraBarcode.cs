/*
 * Represents a product barcode made of a model letter, a flavor letter, a six-digit decimal serial
 * and a two-character revision. These are held as raw ASCII bytes and two 16-bit serial halves.
 * Text enters through parse, optionally after an isBarcodeForm shape check, in either a
 * 10-character compact form or a 14-character dashed form, and ToString writes the dashed form.
 * FromBoardId builds a placeholder barcode from a numeric board ID. ToDeviceName turns the flavor
 * into a display name, refined by the separately assigned boardID.
 */
using System;
using System.Globalization;
using System.Text;

namespace Peldevel.Gallery.Devices.Barcodes
{
  public class AuraBarcode
  {
    #region Fields

    /// <summary>
    /// Holds the ASCII code of the model letter, so it casts directly to Codes.Models.
    /// </summary>
    public byte productModel;
    /// <summary>
    /// Holds the ASCII code of the flavor letter; several Codes.Flavors names share one letter, so
    /// the cast in flavor yields a value shared by all of them.
    /// </summary>
    public byte productFlavor;
    /// <summary>
    /// Holds two ASCII revision bytes; the constructors substitute two zero bytes when the supplied
    /// revision does not have length 2.
    /// </summary>
    private byte[] rev;
    /// <summary>
    /// Holds the high and low 16 bits of the serial, recombined by serialNumber; for example,
    /// 999999 = 0xF423F splits into 0x000F and 0x423F.
    /// </summary>
    private ushort serialNumber1;
    private ushort serialNumber2;
    /// <summary>
    /// No constructor and not FromBoardId sets this; it only refines the names ToDeviceName
    /// returns, and its default 0 matches none of the board IDs that method checks, so the base
    /// flavor names come back.
    /// </summary>
    public int boardID;

    #endregion

    public uint productType
    {
      get
      {
        // For example, model 'A' (0x41), flavor 'C' (0x43) and revision "01" (0x30, 0x31) pack to
        // 0x41433031.
        return (((uint)productModel << 24) | ((uint)productFlavor << 16) | ((uint)rev[0] << 8) | rev[1]);
      }
    }

    public uint serialNumber
    {
      get
      {
        // For example, halves 0x000F and 0x423F give 0xF423F, which is 999999.
        return (((uint)serialNumber1 << 16) | serialNumber2);
      }
    }
    public Codes.Flavors flavor
    {
      get
      {
        return (Codes.Flavors)productFlavor;
      }
    }
    public Codes.Models model
    {
      get
      {
        return (Codes.Models)productModel;
      }
    }
    public string revision
    {
      get
      {
        Decoder destDecoder = Encoding.ASCII.GetDecoder();
        char[] srcChars = new char[2];

        // A revision made of two zero bytes decodes to two NUL characters, not an empty string.
        destDecoder.GetChars(rev, 0, 2, srcChars, 0);

        return new string(srcChars);
      }
    }

    #region Constructors

    /// <summary>
    /// The flavor arrives as a character, and the byte cast keeps only its low 8 bits.
    /// </summary>
    public AuraBarcode(Codes.Models _model, char _flavor, string _rev, ushort _serial1, ushort _serial2)
    {
      productModel = (byte)_model;
      productFlavor = (byte)_flavor;
      serialNumber1 = _serial1;
      serialNumber2 = _serial2;
      // The Unicode-to-ASCII conversion turns non-ASCII characters into '?'.
      rev = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(_rev));
      if (_rev.Length != 2)
        rev = new byte[2];
    }

    public AuraBarcode(Codes.Models _model, Codes.Flavors _flavor, string _rev, ushort _serial1, ushort _serial2)
    {
      productModel = (byte)_model;
      productFlavor = (byte)_flavor;
      serialNumber1 = _serial1;
      serialNumber2 = _serial2;
      rev = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(_rev));
      if (_rev.Length != 2)
        rev = new byte[2];
    }

    /// <summary>
    /// Stores the caller's array reference rather than a copy, so later changes to that array alter
    /// the revision.
    /// </summary>
    public AuraBarcode(Codes.Models _model, Codes.Flavors _flavor, byte[] _rev, ushort _serial1, ushort _serial2)
    {
      productModel = (byte)_model;
      productFlavor = (byte)_flavor;
      serialNumber1 = _serial1;
      serialNumber2 = _serial2;
      rev = _rev;
      if (_rev.Length != 2)
        rev = new byte[2];
    }

    #endregion

    #region System.Object Overrides

    /// <summary>
    /// Accepts a 10-character compact form such as A012C34501 or a 14-character dashed form such as
    /// A-012-C-345-01; any other length throws ArgumentException. Both forms are cut into the same
    /// five parts: model, upper three serial digits, flavor, lower three serial digits and
    /// revision.
    /// </summary>
    public static AuraBarcode parse(string s)
    {
      string[] bits;

      if (s.Length == 14)
      {
        // The dashed form relies on Split yielding the five parts in order; the dash positions
        // themselves are not checked.
        bits = s.Split('-');
      }
      else if (s.Length == 10)
      {
        bits = new string[5];
        bits[0] = s.Substring(0, 1);
        bits[1] = s.Substring(1, 3);
        bits[2] = s.Substring(4, 1);
        bits[3] = s.Substring(5, 3);
        bits[4] = s.Substring(8, 2);
      }
      else
      {
        throw new ArgumentException("Invalid barcode length", "s");
      }

      #region Decode the Model

      // Only the first ASCII byte of the model part is used.
      byte model = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(bits[0]))[0];

      #endregion

      #region Decode the Flavor

      byte flavor = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(bits[2]))[0];

      #endregion

      #region Decode the Serial Number


      // The two three-digit groups are joined and read as one decimal number: "012" + "345" gives
      // 12345, which fits the low half, so serialNumber1 becomes 0 and serialNumber2 becomes
      // 12345.
      uint serialNumber = uint.Parse(bits[1] + bits[3], NumberStyles.Integer);

      #endregion

      // Letters with no matching enum value throw ApplicationException rather than producing an
      // unnamed model or flavor.
      if (!Enum.IsDefined(typeof(Codes.Models), (Codes.Models)model))
        throw new ApplicationException("Invalid barcode model: " + model.ToString());

      if (!Enum.IsDefined(typeof(Codes.Flavors), (Codes.Flavors)flavor))
        throw new ApplicationException("Invalid barcode flavor: " + flavor.ToString());

      // The revision goes through the string constructor, so a revision that is not two characters
      // becomes two zero bytes instead of failing.
      return new AuraBarcode((Codes.Models)model, (Codes.Flavors)flavor, bits[4], (ushort)(serialNumber >> 16), (ushort)(serialNumber & 0xFFFF));
    }

    private static bool isNumeric(string val, NumberStyles NumberStyle)
    {
      double result;
      // NumberStyles.Integer lets surrounding white space and a leading sign count as numeric, and
      // parsing follows the current culture.
      return (Double.TryParse(val, NumberStyle, System.Globalization.CultureInfo.CurrentCulture, out result));
    }

    public static bool isBarcodeForm(string s)
    {
      // Each length test comes first, so the short-circuiting && never calls Substring past the
      // end. The compact form needs digits at 1-3 and 5-7 and non-digits at 0, 4 and 8, so the
      // revision must begin with a non-digit.
      bool shortType = ((s.Length == 10) &&
        isNumeric(s.Substring(1, 3), NumberStyles.Integer) &&
        isNumeric(s.Substring(5, 3), NumberStyles.Integer) &&
        (!isNumeric(s.Substring(0, 1), NumberStyles.Integer)) &&
        (!isNumeric(s.Substring(4, 1), NumberStyles.Integer)) &&
        (!isNumeric(s.Substring(8, 1), NumberStyles.Integer)));

      // The dashed form needs digits at 2-4 and 8-10 and non-digits at 0, 6 and 12; the dash
      // positions 1, 5, 7 and 11 are not inspected.
      bool longType = ((s.Length == 14) &&
        isNumeric(s.Substring(2, 3), NumberStyles.Integer) &&
        isNumeric(s.Substring(8, 3), NumberStyles.Integer) &&
        (!isNumeric(s.Substring(0, 1), NumberStyles.Integer)) &&
        (!isNumeric(s.Substring(6, 1), NumberStyles.Integer)) &&
        (!isNumeric(s.Substring(12, 1), NumberStyles.Integer)));

      return (shortType | longType);
    }

    public override string ToString()
    {
      Decoder destDecoder = Encoding.ASCII.GetDecoder();
      char[] srcChars = new char[2];

      destDecoder.GetChars(rev, 0, 2, srcChars, 0);

      // D6 zero-pads to six digits, so 12345 becomes 012345 and splits into 012 and 345; the
      // result is the 14-character dashed form that parse accepts.
      string num = serialNumber.ToString("D6");
      char[] charModel = new Char[1];
      destDecoder.GetChars(new byte[1] { productModel }, 0, 1, charModel, 0);
      string model = new string(charModel);
      char[] charFlavor = new Char[1];
      destDecoder.GetChars(new byte[1] { productFlavor }, 0, 1, charFlavor, 0);
      string flavor = new string(charFlavor);

      return model + "-" + num.Substring(0, 3) + "-" + flavor + "-" + num.Substring(3, 3) + "-" + new string(srcChars);
    }

    public string ToDeviceName()
    {
      // Several boards share one flavor letter, so each case label uses a single alias per letter,
      // as C# allows no duplicate case values, and boardID picks the specific name. For example,
      // flavor 'F' with boardID 0x1A (ModernTele) gives "Jalvavik Modern Tele", while the same
      // boardID under flavor 'L' gives the left-handed name. The model letter is not consulted.
      switch (flavor)
      {
        case Codes.Flavors.Chili:
          if (boardID == (int)Codes.BoardIDs.VTBlendMAP) return "VT Blend MAP"; else return "Chili";

        case Codes.Flavors.Ellipse:
          if (boardID == (int)Codes.BoardIDs.ModernEnsenadaTele) return "Jalvavik Modern Ensenada Tele"; else return "Ellipse Aura";

        case Codes.Flavors.Onboard:
          return "Onboard Aura";

        case Codes.Flavors.Cayenne:
          return "Aura Spectrum";

        case Codes.Flavors.F1KnobBasedAura:
          return "F1 Knob Based Aura";

        case Codes.Flavors.F1AuraPlus:
          if (boardID == (int)Codes.BoardIDs.ModernTele) return "Jalvavik Modern Tele (left-handed)";
          if (boardID == (int)Codes.BoardIDs.F1Retro) return "F1 Retro";
          return "F1 Aura Plus";

        case Codes.Flavors.AuraIC:
          return "AuraIC";

        case Codes.Flavors.SoundEngine:
          if (boardID == (int)Codes.BoardIDs.ModernStrat) return "Jalvavik Modern Strat (left-handed)"; else return "Sound Engine";

        case Codes.Flavors.Clove:
          if (boardID == (int)Codes.BoardIDs.ModernEnsenadaJazz) return "Jalvavik Modern Ensenada Jazz"; else return "Clove";

        case Codes.Flavors.Viper:
          return "Viper";
        case Codes.Flavors.Delay:
          return "Delay";

        case Codes.Flavors.Chorus:
          return "Chorus";

        case Codes.Flavors.Reverb:
          if (boardID == (int)Codes.BoardIDs.VTEnhanceMAP) return "VT Enhance MAP";
          if (boardID == (int)Codes.BoardIDs.VTERetroMAP) return "VTE Retro MAP";
          return "Reverb";
          
        case Codes.Flavors.AuraIC2:
          return "AuraIC2";
        
        case Codes.Flavors.ChiliJD:
          if (boardID == (int)Codes.BoardIDs.ModernJazzmaster) return "Jalvavik Modern Jazz"; else return "ChiliJD";
        
        case Codes.Flavors.Onboard3:
          if (boardID == (int)Codes.BoardIDs.ModernTele) return "Jalvavik Modern Tele"; else return "Onboard3";
        
        case Codes.Flavors.TelravanIC:
          return "TelravanIC";
        
        // TelravanICST shares the letter 'M' with MIDI, so this case is reached for that board.
        case Codes.Flavors.MIDI:
          return "TelravanICST";
        
        case Codes.Flavors.SoundEngineHD:
          return "Sound Engine HD";

        case Codes.Flavors.Pro2:
          return "AuraProII";

        case Codes.Flavors.FissionBass:
          if (boardID == (int)Codes.BoardIDs.ModernStrat) return "Jalvavik Modern Strat"; else return "Fission Bass";

        case Codes.Flavors.AuraVT:
          if (boardID == (int)Codes.BoardIDs.VTRetro) return "VTE Retro"; else return "Aura VT";

        case Codes.Flavors.Dreadnought:
          return "Aura VT Blend";

        case Codes.Flavors.SyveroMAP:
          return "Syvero Thinbody MAP";

        // This is reached for Unknown (0) and for any flavor byte without a case here.
        default:
          return "Unknown";
      }
    }

    #endregion

    #region Conversion

    /// <summary>
    /// Maps a board ID to its model and flavor letters, with revision "00" and serial 0. For
    /// example, 0x1A (ModernTele) gives SpecialAura 'B' and Onboard3 'F', which ToString renders as
    /// B-000-F-000-00. The result's boardID stays 0, so ToDeviceName returns the base flavor name
    /// unless boardID is set afterwards.
    /// </summary>
    public static AuraBarcode FromBoardId(uint bid)
    {
      Codes.Flavors f = Codes.Flavors.SoundEngine;
      Codes.Models m;
      // Several IDs collapse onto one flavor, such as ModernTele and Onboard3 both onto 'F', which
      // is why ToDeviceName needs boardID to tell them apart.
      switch ((Codes.BoardIDs)bid)
      {
        // Officially Released Board Types
        case Codes.BoardIDs.SoundEngine:
          f = Codes.Flavors.SoundEngine;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Caper:
          f = Codes.Flavors.Ellipse;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Chili:
          f = Codes.Flavors.Chili;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Clove:
          f = Codes.Flavors.Clove;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Cayenne:
          f = Codes.Flavors.Cayenne;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Onboard:
          f = Codes.Flavors.Onboard;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Viper:
          f = Codes.Flavors.Viper;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.AuraIC:
          f = Codes.Flavors.AuraIC;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.AuraIC2:
          f = Codes.Flavors.AuraIC2;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.ChiliJD:
          f = Codes.Flavors.ChiliJD;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Onboard3:
          f = Codes.Flavors.Onboard3;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.TelravanIC:
          f = Codes.Flavors.TelravanIC;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.Pro2:
          f = Codes.Flavors.Pro2;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.F1KnobBasedAura:
          f = Codes.Flavors.F1KnobBasedAura;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.TelravanICST:
          f = Codes.Flavors.MIDI;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.F1AuraPlus:
          f = Codes.Flavors.F1AuraPlus;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.F1Retro:
          f = Codes.Flavors.F1AuraPlus;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.AuraVT:
          f = Codes.Flavors.AuraVT;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.VTBlend:
          f = Codes.Flavors.Dreadnought;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.VTRetro:
          f = Codes.Flavors.AuraVT;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.ModernTele:
          f = Codes.Flavors.Onboard3;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.ModernStrat:
          f = Codes.Flavors.FissionBass;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.ModernEnsenadaTele:
          f = Codes.Flavors.Ellipse;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.ModernJazzmaster:
          f = Codes.Flavors.ChiliJD;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.ModernEnsenadaJazz:
          f = Codes.Flavors.Clove;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.SoundEngineHD:
          f = Codes.Flavors.SoundEngineHD;
          m = Codes.Models.Aura;
          break;
        case Codes.BoardIDs.Delay:
          f = Codes.Flavors.Delay;
          m = Codes.Models.Effects;
          break;
        case Codes.BoardIDs.Chorus:
          f = Codes.Flavors.Chorus;
          m = Codes.Models.Effects;
          break;
        case Codes.BoardIDs.Reverb:
          f = Codes.Flavors.Reverb;
          m = Codes.Models.Effects;
          break;
        case Codes.BoardIDs.FissionBass:
          f = Codes.Flavors.FissionBass;
          m = Codes.Models.Effects;
          break;
        case Codes.BoardIDs.VTEnhanceMAP:
          f = Codes.Flavors.Reverb;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.VTERetroMAP:
          f = Codes.Flavors.Reverb;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.SyveroMAP:
          f = Codes.Flavors.SyveroMAP;
          m = Codes.Models.SpecialAura;
          break;
        case Codes.BoardIDs.VTBlendMAP:
          f = Codes.Flavors.Chili;
          m = Codes.Models.SpecialAura;
          break;

        // IDs without a case, such as SugarPack (0x05), give model and flavor 0, which ToString
        // renders as NUL characters and ToDeviceName as "Unknown".
        default:
          f = Codes.Flavors.Unknown;
          m = Codes.Models.Unknown;
          break;
      }

      return new AuraBarcode(m, f, "00", 0, 0);
    }

    #endregion
  }
}

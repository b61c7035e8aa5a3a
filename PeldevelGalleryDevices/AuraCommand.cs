/*
 * Lists the command identifiers and tone parameters used with Aura devices as two plain enums with
 * no explicit values. Each member's underlying int is its position counted from zero, so Reset is
 * 0 and GetTestSignature is 58.
 */
namespace Peldevel.Gallery.Devices
{
    /// <summary>
    /// Members are numbered implicitly, so inserting, removing or reordering one shifts every later
    /// value. Anything that stores or sends these numbers must change together with this list.
    /// </summary>
    public enum AuraCommand
    {
        Reset,
        ResetEx,
        Blink,
        Ping,
        GetVersion,
        AudioOn,
        AudioOff,
        Echo,
        GetSelfTestResult,
        DoSelfTest,
        SetSerialNumber,
        GetSerialNumber,
        GetBoardId,
        SetProductType,
        GetProductType,
        SendFirmware,
        SendImage,
        SendImages,
        GetFirmWareCRC,
        GetImage,
        GetImages,
        SendPresets,
        GetPresets,
        SetIsWriteable,
        GetIsWriteable,
        GetStatus,
        GetAfFrequency,
        SetAfFrequency,
        SetFactory,
        GetImageName,
        GetOemId,
        SetOemId,
        GetModel,
        SetModel,
        GetFlavor,
        SetFlavor,
        GetRevision,
        SetRevision,
        SetBarcodeSerialNumber,
        GetBarcode,
        SetBarcode,
        GetLegacyId,
        SetLegacyId,
        GetSoundEnginePassed,
        SetSoundEnginePassed,
        GetMotherboardPassed,
        SetMotherboardPassed,
        SetLockBit,
        GetLockBit,
        ImageChecksum,
        F1IntroMode,
        GetGlobalParameters,
        SetGlobalParameters,
        CmdSetGlobalParametersVT,
        SetOem,
        UserReset,
        SetWriteTestResult,
        SetWriteTestSignature,
        GetTestSignature
    }

    /// <summary>
    /// Ten members numbered 0 to 9 in declared order, so Common_Blend is 0 and AFB_NotchFreq is 9.
    /// </summary>
    public enum AuraParameter
    {
        Common_Blend,
        Common_RelPhase,
        AuraTone_Bass,
        AuraTone_Mid,
        AuraTone_Treble,
        PickupTone_Bass,
        PickupTone_Mid,
        PickupTone_Treble,
        Compressor,
        AFB_NotchFreq
    }
}

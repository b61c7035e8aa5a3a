/// <summary>
/// XmlSerializer writes Auratone as "Aura-tone" and Pickuptone as "Pickup-tone"; other members keep
/// their own names.
/// </summary>
public enum ParamGroup
{
    Common,
    [System.Xml.Serialization.XmlEnum("Aura-tone")]
    Auratone,
    [System.Xml.Serialization.XmlEnum("Pickup-tone")]
    Pickuptone,
    Compressor,
    AFB
}
public enum ParamName
{
    Blend,
    RelPhase,
    Bass,
    Mid,
    Treble,
    CompressorValue,
    NotchFreq
}

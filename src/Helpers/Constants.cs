namespace Sellerix.Protocol.Photon.Helpers;

/// <summary>
/// Must match the keys hard-coded in CustomPhotonOperation subclasses, 1 and 0.
/// </summary>
public static class Constants
{
    public const byte ResponseParamKey = 1;
    public const byte ChangedPropertiesDTOParamKey = 0;
}

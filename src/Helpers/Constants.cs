namespace Sellerix.Protocol.Photon.Helpers;

/// <summary>
/// Parameter keys of the response contract and of the changed-properties DTO.
/// </summary>
public static class Constants
{
    public const byte ResponseParamKey = 1;
    public const byte ChangedPropertiesDTOParamKey = 0;
}

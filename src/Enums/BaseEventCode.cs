/*
 * Assigns fixed numeric codes to base events; NoCodeSet is zero and the others lie between 226 and
 * 255.
 */
namespace Sellerix.Protocol.Photon.Enums;

public enum BaseEventCode
{
    NoCodeSet = 0,
    Join = 255,
    Leave = 254,
    PropertiesChanged = 253,
    GameList = 230,
    GameListUpdate = 229,
    QueueState = 228,
    AppStats = 227,
    GameServerOffline = 226,
}

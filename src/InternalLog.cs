/*
 * Holds one shared logger wrapper for this assembly; Init supplies the logger it writes to.
 */
using Sellerix.Logger;

namespace Sellerix.Protocol.Photon;

public static class InternalLog
{
    internal static readonly global::Sellerix.Logger.InternalLog Log = new();

    public static void Init(ILog logger)
    {
        Log.Init(logger);
    }
}

/*
 * Declares a handler delegate that takes one request and is contravariant in it.
 */
namespace Sellerix.Protocol.Photon.Events
{
    public delegate void CustomEventHandler<in T>(T request);
}

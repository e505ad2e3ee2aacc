/*
 * Abstract Photon event base that adds no members to BaseEvent.
 */
using Sellerix.Protocol.CustomEvents;

namespace Sellerix.Protocol.Photon.Events
{
    public abstract class BasePhotonEvent : BaseEvent
    {
    }
}

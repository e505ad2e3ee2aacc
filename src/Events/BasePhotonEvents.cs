/*
 * Fixes the NetworkActions registry's action type to Photon events and adds no members.
 */
using Sellerix.Protocol.BaseNetwork;

namespace Sellerix.Protocol.Photon.Events;

public abstract class BasePhotonEvents : NetworkActions<IBasePhotonEvent> 
{
}

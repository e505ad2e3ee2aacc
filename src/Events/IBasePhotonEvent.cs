/*
 * Extends the base event contract with two non-generic Send methods: one for a single peer and one
 * for many peers.
 */
using Photon.SocketServer;
using System.Collections.Generic;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.CustomEvents;
using Sellerix.Types.Interfaces;


namespace Sellerix.Protocol.Photon.Events;

public interface IBasePhotonEvent : IBaseEvent 
{
    void Send(IBaseResponse? dataContract, IBaseDTO? changePropertiesDTO, PeerBase peer);
    void Send(IBaseResponse? dataContract, IBaseDTO? changePropertiesDTO, IEnumerable<PeerBase> peers);
}

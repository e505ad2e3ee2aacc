/*
 * Turns an optional response contract and an optional changed-properties DTO into one Photon
 * EventData and sends it to a single peer or to a set of peers. The non-generic Send overloads
 * cast their arguments to the event's own generic types and forward to the typed overloads. Both
 * typed overloads go through ProcessResponse. It serializes the contract under key 1 and the DTO
 * under key 0, and it skips whichever argument is null.
 */
using Photon.SocketServer;
using System.Collections.Generic;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.CustomEvents;
using Sellerix.Types.Interfaces;
using Sellerix.Protocol.Photon.Helpers;

namespace Sellerix.Protocol.Photon.Events;

public abstract class BasePhotonEvent<T, T1, TR1> : BaseEvent<T, T1, TR1>, IBasePhotonEvent
    where T : IBaseResponse
    where T1 : struct
    where TR1 : IBaseDTO
{
    /// <summary>
    /// Entry point for callers that hold only IBasePhotonEvent; an argument of another runtime type
    /// fails the cast and throws.
    /// </summary>
    public void Send(IBaseResponse? dataContract, IBaseDTO? changePropertiesDTO, PeerBase peer)
    {
        Send((T?)dataContract, (TR1?)changePropertiesDTO, peer);
    }

    public void Send(T? dataContract, TR1? changePropertiesDTO, PeerBase peer)
    {
        var eventData = ProcessResponse(dataContract, changePropertiesDTO);

        // Every send from this class uses a default SendParameters.
        peer.SendEvent(eventData, new SendParameters());
    }
    
    public void Send(IBaseResponse? dataContract, IBaseDTO? changePropertiesDTO, IEnumerable<PeerBase> peers)
    {
        Send((T?)dataContract, (TR1?)changePropertiesDTO, peers);
    }

    public void Send(T? dataContract, TR1? changePropertiesDTO, IEnumerable<PeerBase> peers)
    {
        var eventData = ProcessResponse(dataContract, changePropertiesDTO);

        // The payload is built once and the same EventData goes to all peers in a single SendTo
        // call.
        eventData.SendTo(peers, new SendParameters());
    }

    private EventData ProcessResponse(T? dataContract, TR1? changePropertiesDTO)
    {
        var eventData = new EventData(Code);

        // Ensures the Add calls below have a dictionary if the EventData constructor leaves
        // Parameters null.
        if (eventData.Parameters == null)
        {
            eventData.Parameters = new Dictionary<byte, object>();
        }

        if (dataContract != null)
        {
            LogEvent(dataContract);
            eventData.Parameters.Add(Constants.ResponseParamKey, Serializer.Serialize(dataContract));
        }

        // The DTO is logged whether or not it is null; only its serialization is skipped for null.
        LogDTO("Changed", changePropertiesDTO);
        if (changePropertiesDTO != null)
        {
            eventData.Parameters.Add(Constants.ChangedPropertiesDTOParamKey, Serializer.Serialize(changePropertiesDTO));
        }

        return eventData;
    }
}

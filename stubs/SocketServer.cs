// Stand-in for the Photon Server SDK (Photon.SocketServer): no registry serves it. Only what this library calls.
using System.Collections.Generic;

namespace Photon.SocketServer;

/// <summary>
/// How an event is sent; the stand-in carries no options.
/// </summary>
public struct SendParameters
{
}

/// <summary>
/// One event: its code and its keyed parameters, null until set.
/// </summary>
public class EventData
{
    public EventData(byte code)
    {
        Code = code;
    }

    public byte Code { get; }
    public Dictionary<byte, object>? Parameters { get; set; }

    /// <summary>
    /// Sends this one event to each peer.
    /// </summary>
    public void SendTo(IEnumerable<PeerBase> peers, SendParameters sendParameters)
    {
        foreach (var peer in peers)
        {
            peer.SendEvent(this, sendParameters);
        }
    }
}

/// <summary>
/// One client's connection; the stand-in keeps what it was sent, in order, instead of writing to a socket.
/// </summary>
public abstract class PeerBase
{
    private readonly List<EventData> _sentEvents = new();

    public IReadOnlyList<EventData> SentEvents => _sentEvents;

    public void SendEvent(EventData eventData, SendParameters sendParameters)
    {
        _sentEvents.Add(eventData);
    }
}

/*
 * Plays the host for the example. It routes the log to the console and registers the join
 * operation and event by code. It builds a request from the first argument, turns it into Photon
 * parameters, dispatches it by code and unpacks the response and changed player. It then sends
 * them as an event to two peers and prints what each peer recorded and the Game-role counters.
 */
using System;
using Sellerix.Protocol.Photon.Enums;
using Sellerix.Protocol.Photon.Helpers;
using Sellerix.Protocol.Photon.RequestAndResponse;

namespace Sellerix.Protocol.Photon.Example;

/// <summary>
/// Does a host's part: dispatches one join request by code, raises its event to two peers and prints the counters.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        InternalLog.Init(new ConsoleLog());
        var operations = new GameOperations();
        operations.Add(new JoinOperation());
        var events = new GameEvents();
        events.Add(new PlayerJoinedEvent());

        // With no argument the name is empty, so the operation returns InvalidRequest with its
        // message, and the greeting and player may print as none.
        var name = args.Length > 0 ? args[0] : "";
        var request = new CustomPhotonOperationRequest<JoinRequest>((byte)GameCode.Join, new JoinRequest { Name = name });
        Console.WriteLine($"Request {request}");

        // What Photon hands the server: the operation code and the parameters, the request's bytes under key 1.
        var parameters = request.GetParameters();
        if (!operations.TryGetAction(request.OperationCode, out var operation))
        {
            Console.WriteLine($"No operation has code {request.OperationCode}");
            return;
        }

        // The request bytes are read back from the key GetParameters wrote them under; the cast
        // expects that key to hold a byte array.
        var response = operation.OnOperationRequest((byte[])parameters[Constants.ResponseParamKey], new GamePeer());
        var joinResponse = response.GetResponseFromParameters<JoinResponse>();
        var player = response.GetChangedFromParameters<PlayerDTO>();
        Console.WriteLine($"Response {response}, DebugMessage={response.DebugMessage ?? "none"}");
        Console.WriteLine($"  response: {joinResponse?.Greeting ?? "none"}; changed player: {player?.Name ?? "none"}");

        var peers = new[] { new GamePeer(), new GamePeer() };
        if (events.TryGetAction((byte)BaseEventCode.Join, out var joinedEvent))
        {
            joinedEvent.Send(joinResponse, player, peers);
        }

        for (var i = 0; i < peers.Length; i++)
        {
            foreach (var eventData in peers[i].SentEvents)
            {
                Console.WriteLine($"Peer {i + 1} received event {eventData.Code} with keys [{string.Join(", ", eventData.Parameters!.Keys)}]");
            }
        }

        Console.WriteLine($"Counters of the {ServerRole.Game} server:");
        // GetCounters takes the role mask as an int; JoinOperation declares Game, so its counters
        // are listed here.
        foreach (var (_, counter) in operations.GetCounters((int)ServerRole.Game))
        {
            // A per-second counter restarts its timer and zeroes its count on each read, so each
            // value is printed once.
            Console.WriteLine($"  {counter.Name} = {counter.GetNextValue()}");
        }
    }
}

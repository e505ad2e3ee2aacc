/*
 * Defines the example's game protocol: a join operation that rejects an empty name, greets the
 * player and reports the name as the changed player DTO, and a join event that carries the same
 * response and DTO. The enums give the operation code, the ReturnCode for an invalid request and
 * the server-role mask the operation declares. GamePeer is both the peer handed to Handle and an
 * event receiver. Program registers the operation and event in GameOperations and GameEvents and
 * drives them.
 */
using System;
using Photon.SocketServer;
using Sellerix.Logger;
using Sellerix.Protocol.CustomOperations;
using Sellerix.Protocol.Photon.Enums;
using Sellerix.Protocol.Photon.Events;
using Sellerix.Protocol.Photon.Operations;
using Sellerix.Protocol.Photon.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Photon.Example;

public enum GameCode { Join = 1 }

public enum GameError { None = 0, InvalidRequest = 1 }

/// <summary>
/// The roles are single bits, so a mask can combine them; JoinOperation declares Game (0b10) alone.
/// </summary>
[Flags]
public enum ServerRole { Master = 0b01, Game = 0b10 }

public class ConsoleLog : ILog
{
    public void Debug(string message) => Console.WriteLine("[log] " + message);
}

/// <summary>
/// One client's connection, as the host's peer class would be.
/// </summary>
public class GamePeer : PeerBase, IPeer
{
}

public class JoinRequest : BasePhotonRequest
{
    public string Name { get; set; } = "";
    /// <summary>
    /// An empty name makes the request invalid, so OnOperationRequest answers with InvalidRequest
    /// (1) and the message below without calling Handle.
    /// </summary>
    public override bool IsValid => Name.Length > 0;
    public override string? GetErrorMessage() => IsValid ? null : "The player's name is empty";
}

public class JoinResponse : BasePhotonResponse
{
    public string Greeting { get; set; } = "";
}

public class PlayerDTO : IBaseDTO
{
    public string Name { get; set; } = "";
}

/// <summary>
/// Runs on game servers only; answers a player's join with a greeting and the player's changed name.
/// </summary>
public class JoinOperation : BasePhotonOperation<JoinRequest, JoinResponse, GameCode, GameError, ServerRole, PlayerDTO>
{
    protected override GameCode CodeType => GameCode.Join;
    protected override GameError InvalidRequestError => GameError.InvalidRequest;
    protected override ServerRole ServerType => ServerRole.Game;

    protected override JoinResponse Handle(JoinRequest request, IPeer peer, out PlayerDTO changePropertiesDTO)
    {
        // Handle must assign the out DTO; OnOperationRequest adds it to the response parameters
        // next to the returned contract.
        changePropertiesDTO = new PlayerDTO { Name = request.Name };
        return new JoinResponse { Greeting = "Welcome, " + request.Name };
    }
}

public class PlayerJoinedEvent : BasePhotonEvent<JoinResponse, BaseEventCode, PlayerDTO>
{
    protected override BaseEventCode CodeType => BaseEventCode.Join;
}

public class GameOperations : BasePhotonOperations
{
}

public class GameEvents : BasePhotonEvents
{
}

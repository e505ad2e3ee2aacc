/*
 * Shared fixtures for the tests: a code enum, an error enum and a flags enum of server roles, a
 * ping request that is invalid with an empty name, two responses and a DTO. It also holds a peer
 * that records sent events and a logger that collects lines. Ping and proxy operations, a
 * join-code event and the two registries complete it.
 */
using System;
using System.Collections.Generic;
using Photon.SocketServer;
using Sellerix.Logger;
using Sellerix.Protocol.CustomOperations;
using Sellerix.Protocol.Photon.Enums;
using Sellerix.Protocol.Photon.Events;
using Sellerix.Protocol.Photon.Operations;
using Sellerix.Protocol.Photon.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Photon.Tests;

public enum TestCode { Ping = 7, Proxy = 8 }

/// <summary>
/// InvalidRequest is 2, the ReturnCode the invalid-request test expects.
/// </summary>
public enum TestError { None = 0, InvalidRequest = 2 }

/// <summary>
/// Each role is one bit, so an operation's role mask is an OR of them that the counter tests filter
/// with.
/// </summary>
[Flags]
public enum TestServer { Proxy = 0b0001, Game = 0b0010, Master = 0b0100 }

public class PingRequest : BasePhotonRequest
{
    public string Name { get; set; } = "";
    public override bool IsValid => Name.Length > 0;
    public override string? GetErrorMessage() => IsValid ? null : "Name is empty";
}

public class PingResponse : BasePhotonResponse
{
    public string Greeting { get; set; } = "";
}

public class OtherResponse : BasePhotonResponse
{
}

public class PlayerDTO : IBaseDTO
{
    public string Name { get; set; } = "";
}

public class TestPeer : PeerBase, IPeer
{
}

public class ListLog : ILog
{
    public List<string> Lines { get; } = new();
    public void Debug(string message) => Lines.Add(message);
}

/// <summary>
/// Mask 0b0110: allowed on Game and Master servers.
/// </summary>
public class PingOperation : BasePhotonOperation<PingRequest, PingResponse, TestCode, TestError, TestServer, PlayerDTO>
{
    protected override TestCode CodeType => TestCode.Ping;
    protected override TestError InvalidRequestError => TestError.InvalidRequest;
    protected override TestServer ServerType => TestServer.Game | TestServer.Master;

    protected override PingResponse Handle(PingRequest request, IPeer peer, out PlayerDTO changePropertiesDTO)
    {
        changePropertiesDTO = new PlayerDTO { Name = request.Name };
        return new PingResponse { Greeting = "Hello " + request.Name };
    }
}

/// <summary>
/// Inherits Handle, the error and the validation, and changes only the code to 8 and the role to
/// Proxy (0b0001).
/// </summary>
public class ProxyOperation : PingOperation
{
    protected override TestCode CodeType => TestCode.Proxy;
    protected override TestServer ServerType => TestServer.Proxy;
}

public class TestOperations : BasePhotonOperations
{
}

public class PingEvent : BasePhotonEvent<PingResponse, BaseEventCode, PlayerDTO>
{
    protected override BaseEventCode CodeType => BaseEventCode.Join;
}

public class TestEvents : BasePhotonEvents
{
}

/*
 * Checks the join-code PingEvent. A typed send to one peer delivers one event whose parameters
 * read back as the response and the DTO. The untyped interface sends to several peers, leaves out
 * a null DTO and rejects a contract of another type. The registry finds the event by code, and
 * sending logs the contract and the DTO through the host logger.
 */
using System;
using Sellerix.Protocol.Photon.Enums;
using Sellerix.Protocol.Photon.Events;
using Sellerix.Protocol.Photon.RequestAndResponse;
using Xunit;

namespace Sellerix.Protocol.Photon.Tests;

/// <summary>
/// One class, so the test that hands a logger to the static InternalLog runs alone among the senders.
/// </summary>
public class EventTests
{
    [Fact]
    public void SendToOnePeerCarriesCodeResponseAndDTO()
    {
        var peer = new TestPeer();

        new PingEvent().Send(new PingResponse { Greeting = "Hi" }, new PlayerDTO { Name = "Ann" }, peer);

        var sent = Assert.Single(peer.SentEvents);
        // Wrapping the sent parameters reads them as a receiver would, so the assertions see
        // deserialized values.
        var payload = new CustomPhotonEventData(sent.Code, sent.Parameters!);
        Assert.Equal((byte)BaseEventCode.Join, sent.Code);
        Assert.Equal("Hi", payload.GetResponseFromParameters<PingResponse>()!.Greeting);
        Assert.Equal("Ann", payload.GetChangedFromParameters<PlayerDTO>()!.Name);
    }

    [Fact]
    public void UntypedSendToManyPeersLeavesOutANullDTO()
    {
        IBasePhotonEvent photonEvent = new PingEvent();
        var peers = new[] { new TestPeer(), new TestPeer() };

        photonEvent.Send(new PingResponse(), null, peers);

        // Only key 1, the response, is expected; key 0 for the changed DTO is absent because the
        // DTO was null.
        Assert.All(peers, peer => Assert.Equal(new byte[] { 1 }, Assert.Single(peer.SentEvents).Parameters!.Keys));
    }

    [Fact]
    public void UntypedSendRejectsAContractOfAnotherType()
    {
        IBasePhotonEvent photonEvent = new PingEvent();

        // The untyped Send is expected to cast the contract to the event's response type, so
        // OtherResponse fails with InvalidCastException.
        Assert.Throws<InvalidCastException>(() => photonEvent.Send(new OtherResponse(), null, new TestPeer()));
    }

    [Fact]
    public void RegistryFindsEventByCodeToSendIt()
    {
        var events = new TestEvents();
        var peer = new TestPeer();
        events.Add(new PingEvent());

        Assert.True(events.TryGetAction((byte)BaseEventCode.Join, out var found));
        found.Send(new PingResponse(), new PlayerDTO(), peer);
        Assert.Single(peer.SentEvents);
    }

    [Fact]
    public void SendLogsContractAndDTOThroughTheHostLogger()
    {
        var log = new ListLog();
        InternalLog.Init(log);

        new PingEvent().Send(new PingResponse { Greeting = "Hi" }, null, new TestPeer());

        Assert.Contains(log.Lines, line => line.Contains("PingResponse") && line.Contains("Hi"));
        // LogDTO writes "null" in place of JSON for a null DTO, so the changed-DTO line ends with
        // it.
        Assert.Contains(log.Lines, line => line.Contains("Changed") && line.EndsWith("null"));
    }
}

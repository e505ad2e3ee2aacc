/*
 * Checks how contracts travel as Photon parameters. A typed request round-trips with its bytes
 * under key 1, and an untyped request carries the contract under key 1 and a DTO under key 0.
 * Responses and event data keep the contract's runtime type even when it is held as an interface.
 * A missing key reads as default, and wrong values or a second contract throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Sellerix.Protocol.Photon.RequestAndResponse;
using Sellerix.Protocol.RequestAndResponse;
using Xunit;

namespace Sellerix.Protocol.Photon.Tests;

public class PayloadTests
{
    [Fact]
    public void TypedRequestRoundTripsThroughPhotonParameters()
    {
        var sent = new CustomPhotonOperationRequest<PingRequest>(7, new PingRequest { Name = "Ann" });
        var parameters = sent.GetParameters();
        var received = new CustomPhotonOperationRequest<PingRequest>(7, parameters);

        // GetParameters is expected to hand out the very byte array stored in Parameters, not a
        // copy.
        Assert.Same(sent.Parameters![1], parameters[1]);
        Assert.Equal("Ann", received.GetResponseFromParameters()!.Name);
        // ToString counts the entries; only the request key is present, so Parameters=1.
        Assert.Equal("[OperationCode=7, Parameters=1]", received.ToString());
    }

    [Fact]
    public void UntypedRequestCarriesContractAndDTOUnderTheirKeys()
    {
        var sent = new CustomPhotonOperationRequest(7, new PingRequest { Name = "Ann" });
        sent.AddToParameters(new PlayerDTO { Name = "Bob" });
        var received = new CustomPhotonOperationRequest(7, sent.GetParameters());

        // The keys are sorted before comparing; 0 is the changed DTO and 1 the contract, as in
        // OperationParameters.
        Assert.Equal(new byte[] { 0, 1 }, received.Parameters!.Keys.Order());
        Assert.Equal("Ann", received.GetResponseFromParameters<PingRequest>().Name);
        Assert.Equal("Bob", received.GetChangedFromParameters<PlayerDTO>().Name);
    }

    [Fact]
    public void ResponseAndEventDataKeepTheRuntimeTypeOfTheContract()
    {
        // Typed as the interface so the Greeting only survives if Serializer writes the runtime
        // type.
        IBaseResponse contract = new PingResponse { Greeting = "Hi" };
        var response = new CustomPhotonOperationResponse(7, contract) { ReturnCode = 3 };
        var eventData = new CustomPhotonEventData(7, contract);
        eventData.AddToParameters(new PlayerDTO { Name = "Bob" });

        var receivedResponse = new CustomPhotonOperationResponse(7, 3, response.GetParameters());
        var receivedEvent = new CustomPhotonEventData(7, eventData.GetParameters());

        Assert.Equal("Hi", receivedResponse.GetResponseFromParameters<PingResponse>()!.Greeting);
        // Parameters=1 because this response was built without a DTO.
        Assert.Equal("[OperationCode=7, ReturnCode=3, Parameters=1]", receivedResponse.ToString());
        Assert.Equal("Hi", receivedEvent.GetResponseFromParameters<PingResponse>()!.Greeting);
        Assert.Equal("Bob", receivedEvent.GetChangedFromParameters<PlayerDTO>()!.Name);
    }

    [Fact]
    public void MissingKeyReadsAsDefault()
    {
        var eventData = new CustomPhotonEventData(7);

        Assert.Null(eventData.GetChangedFromParameters<PlayerDTO>());
        Assert.Empty(eventData.GetParameters());
    }

    [Fact]
    public void BadParametersThrow()
    {
        var response = new CustomPhotonOperationResponse(7, new PingResponse());
        var malformed = new CustomPhotonOperationRequest<PingRequest>(7, new Dictionary<byte, object> { [1] = new byte[] { 1, 2 } });

        // Key 1 must hold bytes, so a string makes the constructor's cast fail.
        Assert.Throws<InvalidCastException>(() => new CustomPhotonEventData(7, new Dictionary<byte, object> { [1] = "text" }));
        // The constructor already filled key 1, so setting the contract again throws
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => response.SetParameters(new PingResponse()));
        // The two bytes are not valid JSON, so reading them throws a JsonException or a subtype.
        Assert.ThrowsAny<JsonException>(() => malformed.GetResponseFromParameters());
    }
}

/*
 * Exercises operations from serialized request bytes. A valid request yields its code, ReturnCode
 * 0, the greeting and the changed DTO, and it moves both counters. An invalid one returns the
 * error and message with no parameters, and empty bytes throw before any counter moves. The
 * registry is checked for lookup by code and for listing counters by server-role mask.
 */
using System;
using System.Linq;
using Sellerix.Protocol.RequestAndResponse;
using Xunit;

namespace Sellerix.Protocol.Photon.Tests;

public class OperationTests
{
    private static byte[] RequestBytes(string name) => Serializer.Serialize(new PingRequest { Name = name });

    [Fact]
    public void RequestBytesGiveResponseWithPayloadsAndMoveCounters()
    {
        var operation = new PingOperation();
        // -1 is a value no measured time takes, so the later check of at least 0 shows the time
        // counter was written.
        operation.TimeAvgCounter.RawValue = -1;

        var response = operation.OnOperationRequest(RequestBytes("Ann"), new TestPeer());

        Assert.Equal((byte)TestCode.Ping, response.OperationCode);
        Assert.Equal(0, response.ReturnCode);
        Assert.Equal("Hello Ann", response.GetResponseFromParameters<PingResponse>()!.Greeting);
        Assert.Equal("Ann", response.GetChangedFromParameters<PlayerDTO>()!.Name);
        Assert.True(operation.TimeAvgCounter.RawValue >= 0);
        Assert.True(operation.CountPerSecCounter.GetNextValue() > 0);
    }

    [Fact]
    public void InvalidRequestIsAnsweredWithItsErrorAndNotHandled()
    {
        var response = new PingOperation().OnOperationRequest(RequestBytes(""), new TestPeer());

        Assert.Equal((short)TestError.InvalidRequest, response.ReturnCode);
        Assert.Equal("Name is empty", response.DebugMessage);
        Assert.Null(response.Parameters);
    }

    [Fact]
    public void BytesWithNoRequestThrowAndLeaveCountersAlone()
    {
        var operation = new PingOperation();
        operation.TimeAvgCounter.RawValue = -1;

        // Serializer gives default for an empty array, so there is no request; the test expects
        // InvalidOperationException and untouched counters.
        Assert.Throws<InvalidOperationException>(() => operation.OnOperationRequest(Array.Empty<byte>(), new TestPeer()));
        Assert.Equal(-1, operation.TimeAvgCounter.RawValue);
        Assert.Equal(0, operation.CountPerSecCounter.GetNextValue());
    }

    [Fact]
    public void RegistryFindsOperationsByCodeAndListsCountersByServerRole()
    {
        var operations = new TestOperations();
        operations.Add(new PingOperation());
        operations.Add(new ProxyOperation());

        Assert.True(operations.TryGetAction((byte)TestCode.Proxy, out var found));
        Assert.IsType<ProxyOperation>(found);
        Assert.False(operations.TryGetAction(99, out _));
        // Mask 0b0100 (Master) matches Ping's 0b0110 but not Proxy's 0b0001. Mask 0b0101 lists
        // nothing, since neither operation covers both bits. Mask 0 lists both operations' two
        // counters, four in all.
        Assert.Equal(new[] { "OperationPingTimeAvg", "OperationPingCountPerSec" },
            operations.GetCounters(0b0100).Select(counter => counter.Value.Name));
        Assert.Empty(operations.GetCounters(0b0101));
        Assert.Equal(4, operations.GetCounters(0).Count());
    }
}

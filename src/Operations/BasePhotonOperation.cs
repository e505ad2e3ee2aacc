/*
 * Base class for server operations. It takes raw request bytes, deserializes them into TRequest
 * and runs the inherited handler. It then records the elapsed milliseconds and one call in two
 * counters, which are created during construction. Each operation also carries a server bitmask
 * taken from its ServerType value, and IsAllow tests a given server against that mask.
 */
using Sellerix.Protocol.Photon.RequestAndResponse;
using System;
using System.Diagnostics.CodeAnalysis;
using ExitGames.Diagnostics.Monitoring;
using Sellerix.Protocol.CustomOperations;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.Photon.Operations.CustomCounters;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Photon.Operations;

public abstract class BasePhotonOperation<TRequest, TResponse, TCodeType, TErrorType, TServerType, TR1> : BaseOperation<TRequest, TResponse, TCodeType, TErrorType, TR1>, IBasePhotonOperation
    where TRequest : BasePhotonRequest
    where TResponse : BasePhotonResponse
    where TCodeType : struct
    where TErrorType : struct
    where TServerType : struct
    where TR1 : IBaseDTO
{
    private int? _server;
    private string? _serverName;

    protected abstract TServerType ServerType { get; }
    /// <summary>
    /// Converts the enum to an int once and caches it; for example, a ServerType value of 6 gives
    /// Server 6.
    /// </summary>
    public int Server => _server ??= Convert.ToInt32(ServerType);
    public string ServerName => _serverName ??= ServerType.ToString();
    protected BasePhotonOperation()
    {
        // Creating the counters here means UpdateCounters never finds them null.
        OnCreate();
    }
    /// <summary>
    /// True when every bit of server is also set in Server. With Server 6 (binary 110), 2 and 6
    /// pass but 3 fails, because 3 &amp; 6 is 2. A server of 0 always passes.
    /// </summary>
    public bool IsAllow(int server)
    {
        return (Server & server) == server;
    }

    [MemberNotNull(nameof(TimeAvgCounter), nameof(CountPerSecCounter))]
    private void OnCreate()
    {
        InitCounters(CodeName);
    }

    [PublishCounter]
    public CustomNumericCounter TimeAvgCounter { get; protected set; } = null!;
    [PublishCounter]
    public CustomCountsPerSecCounter CountPerSecCounter { get; protected set; } = null!;

    [MemberNotNull(nameof(TimeAvgCounter), nameof(CountPerSecCounter))]
    protected void InitCounters(string operationName)
    {
        TimeAvgCounter = new CustomNumericCounter(operationName);
        CountPerSecCounter = new CustomCountsPerSecCounter(operationName);
    }

    protected void UpdateCounters(DateTime startOperationTime)
    {
        // Overwrites the counter with the duration of the latest call, in milliseconds truncated
        // by the cast.
        TimeAvgCounter.RawValue = (long) (DateTime.UtcNow - startOperationTime).TotalMilliseconds;
        CountPerSecCounter.Increment();
    }


    protected override IOperationResponse ResponseInstance()
    {
        return new CustomPhotonOperationResponse();
    }

    public CustomPhotonOperationResponse OnOperationRequest(byte[] bytes, IPeer peer)
    {
        var before = DateTime.UtcNow;
        // A null result from deserialization becomes an InvalidOperationException. An exception
        // here or in the handler skips UpdateCounters, so failed calls are not counted.
        TRequest request = Serializer.Deserialize<TRequest>(bytes) ?? throw new InvalidOperationException($"Failed to deserialize requestof type {typeof(TRequest)}");
        // The cast throws if the inherited handler returns another IOperationResponse type;
        // ResponseInstance below supplies this type.
        var result = (CustomPhotonOperationResponse) OnOperationRequest(request, peer);
        
        UpdateCounters(before);
        
        return result;
    }
}

/*
 * Typed request wrapper that stores one TRequest contract under parameter key 1 and reads it back.
 * ToString reports only the code and the parameter count.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.Photon.Helpers;

namespace Sellerix.Protocol.Photon.RequestAndResponse;

public class CustomPhotonOperationRequest<TRequest> : CustomPhotonOperation where TRequest : IBaseRequest
{
    public CustomPhotonOperationRequest()
    {
    }

    public CustomPhotonOperationRequest(byte operationCode, TRequest dataContract) : base(operationCode)
    {
        SetParameters(dataContract);
    }

    public CustomPhotonOperationRequest(byte operationCode, Dictionary<byte, byte[]> parameters) : base(operationCode,
        parameters)
    {
    }

    public CustomPhotonOperationRequest(byte operationCode, Dictionary<byte, object> parameters) : base(operationCode,
        parameters)
    {
    }

    public void SetParameters(TRequest dataContract)
    {
        // Uses key 1, the same key the response classes use for their contract; a second call
        // throws on the duplicate key.
        AddToParameters(dataContract, Constants.ResponseParamKey);
    }
    
    [return:MaybeNull]
    public TRequest GetResponseFromParameters()
    {
        // Reads back the TRequest stored by SetParameters; missing data yields the deserializer's
        // result for an empty array.
        return GetFromParameters<TRequest>(Constants.ResponseParamKey);
    }
    
    public override string ToString()
    {
        // Code 3 with two entries prints [OperationCode=3, Parameters=2]; a null map counts as 0.
        var paramsLength = Parameters?.Count ?? 0;
        return $"[OperationCode={OperationCode}, Parameters={paramsLength}]";
    }
}

/*
 * Event payload built on the shared operation parameter store. A response contract is serialized
 * under key 1 and a changed-properties DTO under key 0, and the typed getters deserialize them
 * back. Code is an alias for the inherited OperationCode, so the event view and the operation view
 * share one value.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Sellerix.Protocol.Photon.Attributes;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.Photon.Helpers;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Photon.RequestAndResponse;

[Preserve]
public class CustomPhotonEventData : CustomPhotonOperation, IEventData
{
    public CustomPhotonEventData()
    {
    }

    public CustomPhotonEventData(byte operationCode) : base(operationCode)
    {
    }
    public CustomPhotonEventData(byte operationCode, IBaseResponse dataContract) : base(operationCode)
    {
        SetParameters(dataContract);
    }
    public CustomPhotonEventData(byte operationCode, Dictionary<byte, byte[]> parameters) : base(operationCode,
        parameters)
    {
    }

    public CustomPhotonEventData(byte operationCode, Dictionary<byte, object> parameters) : base(operationCode,
        parameters)
    {
    }

    /// <summary>
    /// A null contract adds nothing; a second contract under the same key throws, because the store
    /// uses Dictionary.Add.
    /// </summary>
    public void SetParameters<T>(T dataContract) where T : IBaseResponse
    {
        AddToParameters(dataContract, Constants.ResponseParamKey);
    }
    
    public void AddToParameters<T>(T dataContract) where T : IBaseDTO
    {
        AddToParameters(dataContract, Constants.ChangedPropertiesDTOParamKey);
    }
    
    /// <summary>
    /// If the key is absent, the result comes from deserializing an empty array, so callers must
    /// expect null.
    /// </summary>
    [return:MaybeNull]
    public T GetResponseFromParameters<T>() where T : IBaseResponse
    {
        return GetFromParameters<T>(Constants.ResponseParamKey);
    }

    [return:MaybeNull]
    public T GetChangedFromParameters<T>() where T : IBaseDTO
    {
        return GetFromParameters<T>(Constants.ChangedPropertiesDTOParamKey);
    }

    public byte Code { get => OperationCode; set => OperationCode = value; }
}

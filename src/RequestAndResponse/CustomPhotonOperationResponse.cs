/*
 * Operation reply that carries a return code and an optional debug message alongside the shared
 * parameter map. BasePhotonOperation creates this type as its response instance. A contract goes
 * in under key 1 and a changed-properties DTO under key 0, and the typed getters deserialize them
 * back.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Sellerix.Protocol.Photon.Attributes;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Protocol.Photon.Helpers;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.Photon.RequestAndResponse;

[Preserve]
public class CustomPhotonOperationResponse : CustomPhotonOperation, IOperationResponse
{
    public short ReturnCode { get; set; }
    public string? DebugMessage { get; set; }

    public CustomPhotonOperationResponse()
    {
    }

    public CustomPhotonOperationResponse(byte operationCode) : base(operationCode)
    {
    }
    public CustomPhotonOperationResponse(byte operationCode, IBaseResponse dataContract) : base(operationCode)
    {
        SetParameters(dataContract);
    }

    /// <summary>
    /// A null map is stored as given, so Parameters stays null until something is added.
    /// </summary>
    public CustomPhotonOperationResponse(byte operationCode, short returnCode, Dictionary<byte, byte[]>? parameters) : base(operationCode,
        parameters)
    {
        ReturnCode = returnCode;
    }

    /// <summary>
    /// The overloads without a return code set it to 0.
    /// </summary>
    public CustomPhotonOperationResponse(byte operationCode, Dictionary<byte, byte[]>? parameters) : this(operationCode,
        0, parameters)
    {
    }

    /// <summary>
    /// Every value must be a byte array; the base constructor copies them into the byte map.
    /// </summary>
    public CustomPhotonOperationResponse(byte operationCode, short returnCode, Dictionary<byte, object> parameters) : base(operationCode,
        parameters)
    {
        ReturnCode = returnCode;
    }

    public CustomPhotonOperationResponse(byte operationCode, Dictionary<byte, object> parameters) : this(operationCode,
        0, parameters)
    {
    }
    
    /// <summary>
    /// A null contract is skipped; a second contract under key 1 throws.
    /// </summary>
    public void SetParameters<T>(T dataContract) where T : IBaseResponse
    {
        AddToParameters(dataContract, Constants.ResponseParamKey);
    }
    
    public void AddToParameters<T>(T dataContract) where T : IBaseDTO
    {
        AddToParameters(dataContract, Constants.ChangedPropertiesDTOParamKey);
    }

    [return:MaybeNull]
    public T GetResponseFromParameters<T>() where T : IBaseResponse
    {
        return GetFromParameters<T>(Constants.ResponseParamKey);
    }

    /// <summary>
    /// Reads key 0; if it is absent, this returns the deserializer's result for an empty array.
    /// </summary>
    [return:MaybeNull]
    public T GetChangedFromParameters<T>() where T : IBaseDTO
    {
        return GetFromParameters<T>(Constants.ChangedPropertiesDTOParamKey);
    }

    public override string ToString()
    {
        var paramsLength = Parameters?.Count ?? 0;
        // Code 5 with return code -1 and no parameters prints [OperationCode=5, ReturnCode=-1,
        // Parameters=0].
        return $"[OperationCode={OperationCode}, ReturnCode={ReturnCode}, Parameters={paramsLength}]";
    }
}

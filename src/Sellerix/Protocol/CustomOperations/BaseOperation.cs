using System;
using Sellerix.Protocol.BaseNetwork;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.CustomOperations;

/// <summary>
/// The peer that sent a request; the host's peer class implements it.
/// </summary>
public interface IPeer
{
}

public interface IBaseOperation : INetworkAction
{
}

/// <summary>
/// Root of every operation, whatever its contracts.
/// </summary>
public abstract class BaseOperation
{
}

/// <summary>
/// Operation whose code comes from an enum value: it checks the request, handles it and packs the response.
/// </summary>
public abstract class BaseOperation<TRequest, TResponse, TCodeType, TErrorType, TR1> : BaseOperation, IBaseOperation
    where TRequest : IBaseRequest
    where TResponse : IBaseResponse
    where TCodeType : struct
    where TErrorType : struct
    where TR1 : IBaseDTO
{
    protected abstract TCodeType CodeType { get; }
    /// <summary>
    /// The ReturnCode of a request that is not valid.
    /// </summary>
    protected abstract TErrorType InvalidRequestError { get; }
    public byte Code => Convert.ToByte(CodeType);
    public string CodeName => CodeType.ToString()!;

    protected abstract IOperationResponse ResponseInstance();

    protected abstract TResponse Handle(TRequest request, IPeer peer, out TR1 changePropertiesDTO);

    /// <summary>
    /// A request that is not valid is answered with InvalidRequestError and its message, unhandled;
    /// exceptions pass through.
    /// </summary>
    public IOperationResponse OnOperationRequest(TRequest request, IPeer peer)
    {
        var response = ResponseInstance();
        response.OperationCode = Code;
        if (!request.IsValid)
        {
            response.ReturnCode = Convert.ToInt16(InvalidRequestError);
            response.DebugMessage = request.GetErrorMessage();
            return response;
        }

        response.SetParameters(Handle(request, peer, out var changePropertiesDTO));
        response.AddToParameters(changePropertiesDTO);
        return response;
    }
}

using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.RequestAndResponse;

/// <summary>
/// A payload that names the operation or event it belongs to.
/// </summary>
public interface IOperation
{
    byte OperationCode { get; set; }
}

public interface IOperationRequest : IOperation
{
}

public interface IEventData : IOperation
{
}

/// <summary>
/// The answer to a request: a return code, its debug text, the response contract and the changed DTO.
/// </summary>
public interface IOperationResponse : IOperation
{
    short ReturnCode { get; set; }
    string? DebugMessage { get; set; }
    void SetParameters<T>(T dataContract) where T : IBaseResponse;
    void AddToParameters<T>(T dataContract) where T : IBaseDTO;
}

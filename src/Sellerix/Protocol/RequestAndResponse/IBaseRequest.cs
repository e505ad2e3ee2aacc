using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.RequestAndResponse;

/// <summary>
/// A request contract that says whether it may be handled, and why not.
/// </summary>
public interface IBaseRequest : IBaseDTO
{
    bool IsValid { get; }
    string? GetErrorMessage();
}

/// <summary>
/// Marker of a response contract.
/// </summary>
public interface IBaseResponse : IBaseDTO
{
}

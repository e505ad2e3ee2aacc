using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Sellerix.Protocol.BaseNetwork;

/// <summary>
/// An operation or event, known by its code.
/// </summary>
public interface INetworkAction
{
    byte Code { get; }
    string CodeName { get; }
}

/// <summary>
/// Registry of actions keyed by Code; adding a code twice throws.
/// </summary>
public class NetworkActions<T> where T : INetworkAction
{
    public Dictionary<byte, T> Actions { get; } = new();

    public void Add(T action)
    {
        Actions.Add(action.Code, action);
    }

    public bool TryGetAction(byte code, [MaybeNullWhen(false)] out T action)
    {
        return Actions.TryGetValue(code, out action);
    }
}

using System;
using System.Text;
using Sellerix.Protocol.BaseNetwork;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Types.Interfaces;

namespace Sellerix.Protocol.CustomEvents;

public interface IBaseEvent : INetworkAction
{
}

/// <summary>
/// Root of every event, whatever its contracts.
/// </summary>
public abstract class BaseEvent
{
}

/// <summary>
/// Event whose code comes from an enum value, and which logs what it carries.
/// </summary>
public abstract class BaseEvent<T, T1, TR1> : BaseEvent, IBaseEvent
    where T : IBaseResponse
    where T1 : struct
    where TR1 : IBaseDTO
{
    protected abstract T1 CodeType { get; }
    public byte Code => Convert.ToByte(CodeType);
    public string CodeName => CodeType.ToString()!;

    protected void LogEvent(T dataContract)
    {
        Photon.InternalLog.Log.Debug($"Event {CodeName}: {typeof(T).Name} {Json(dataContract)}");
    }

    protected void LogDTO(string name, TR1? changePropertiesDTO)
    {
        Photon.InternalLog.Log.Debug($"Event {CodeName}: {name} {typeof(TR1).Name} {(changePropertiesDTO == null ? "null" : Json(changePropertiesDTO))}");
    }

    private static string Json<TContract>(TContract dataContract)
    {
        return Encoding.UTF8.GetString(Serializer.Serialize(dataContract));
    }
}

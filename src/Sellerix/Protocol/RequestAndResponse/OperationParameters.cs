namespace Sellerix.Protocol.RequestAndResponse;

/// <summary>
/// The payload keys; the same as Helpers/Constants.cs.
/// </summary>
public enum OperationParameters
{
    ChangedProperties = 0,
    Response = 1,
}

namespace Sellerix.Logger;

/// <summary>
/// The host's logger.
/// </summary>
public interface ILog
{
    void Debug(string message);
}

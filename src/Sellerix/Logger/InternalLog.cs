namespace Sellerix.Logger;

/// <summary>
/// Forwards to the logger it was handed; does nothing before Init.
/// </summary>
public class InternalLog
{
    private ILog? _logger;

    public void Init(ILog logger)
    {
        _logger = logger;
    }

    public void Debug(string message)
    {
        _logger?.Debug(message);
    }
}

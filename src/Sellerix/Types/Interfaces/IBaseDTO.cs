namespace Sellerix.Types.Interfaces;

/// <summary>
/// Marker of every data contract that travels in a payload.
/// </summary>
public interface IBaseDTO
{
}

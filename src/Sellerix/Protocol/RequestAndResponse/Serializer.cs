using System.Text.Json;

namespace Sellerix.Protocol.RequestAndResponse;

/// <summary>
/// Packs contracts as UTF-8 JSON.
/// </summary>
public static class Serializer
{
    /// <summary>
    /// Writes the contract's runtime type, so one passed as an interface keeps all its members.
    /// </summary>
    public static byte[] Serialize<T>(T dataContract)
    {
        return JsonSerializer.SerializeToUtf8Bytes(dataContract, dataContract?.GetType() ?? typeof(T));
    }

    /// <summary>
    /// An empty array gives default; a malformed payload throws JsonException.
    /// </summary>
    public static T? Deserialize<T>(byte[] bytes)
    {
        return bytes.Length == 0 ? default : JsonSerializer.Deserialize<T>(bytes);
    }
}

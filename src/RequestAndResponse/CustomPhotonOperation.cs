using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Sellerix.Protocol.RequestAndResponse;
using Sellerix.Types.Interfaces;


namespace Sellerix.Protocol.Photon.RequestAndResponse;

/// <summary>
/// Stores an operation code plus a map from byte keys to byte arrays, and serves as shared storage
/// for requests, responses and event data. Derived types add serialized contracts through
/// AddToParameters and read them back through GetFromParameters. GetParameters copies the map into
/// an object-valued dictionary.
/// </summary>
public class CustomPhotonOperation : IOperation
{
    public byte OperationCode { get; set; }
    public Dictionary<byte, byte[]>? Parameters { get; set; }

    protected CustomPhotonOperation()
    {
    }

    protected CustomPhotonOperation(byte operationCode)
    {
        OperationCode = operationCode;
    }

    protected CustomPhotonOperation(byte operationCode, Dictionary<byte, byte[]> parameters) : this(operationCode)
    {
        Parameters = parameters;
    }

    /// <summary>
    /// Presizes the map to the input count before copying. Every value must already be a byte
    /// array, or the cast in SetParameters throws.
    /// </summary>
    protected CustomPhotonOperation(byte operationCode, Dictionary<byte, object> parameters) : this(operationCode,
        new Dictionary<byte, byte[]>(parameters.Count))
    {
        SetParameters(parameters);
    }

    /// <summary>
    /// Appends to any existing map; a key that is already present throws.
    /// </summary>
    protected void SetParameters(Dictionary<byte, object> parameters)
    {
        Parameters ??= new Dictionary<byte, byte[]>();
        foreach (var keyValuePair in parameters)
        {
            Parameters.Add(keyValuePair.Key, (byte[])keyValuePair.Value);
        }
    }

    protected void AddToParameters<T>(T dataContract, byte key) where T : IBaseDTO
    {
        if (dataContract == null)
        {
            return;
        }
        Parameters ??= new Dictionary<byte, byte[]>();
        Parameters.Add(key, Serializer.Serialize(dataContract));
    }

    [return:MaybeNull]
    protected T GetFromParameters<T>(byte key) where T : IBaseDTO
    {
        // All three checks must pass to use the stored bytes; a null map, a missing key and a null
        // entry all fall through.
        if (Parameters != null && Parameters.TryGetValue(key, out var dataContractInBytes) && dataContractInBytes != null)
        {
            return Serializer.Deserialize<T>(dataContractInBytes);
        }

        // The fallback still calls the deserializer, with an empty array, so the result is
        // whatever it produces for no bytes.
        return Serializer.Deserialize<T>(new byte[0]);
    }

    public Dictionary<byte, object> GetParameters()
    {
        // The new dictionary holds the same array instances, so changing an array's contents shows
        // through both maps.
        var dictionary = new Dictionary<byte, object>();
        if (Parameters != null)
        {
            foreach (var keyValuePair in Parameters)
            {
                dictionary.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        return dictionary;
    }
}

/*
 * Base request that is valid by default and reports no error message unless a subclass overrides
 * these members.
 */
using Sellerix.Protocol.Photon.Attributes;
using Sellerix.Protocol.RequestAndResponse;

namespace Sellerix.Protocol.Photon.RequestAndResponse;

[Preserve]
public abstract class BasePhotonRequest : IBaseRequest
{
    public virtual bool IsValid => true;

    public virtual string? GetErrorMessage()
    {
        return null;
    }
}

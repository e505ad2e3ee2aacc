/*
 * Empty base response, marked Preserve, that implements the shared response interface.
 */
using Sellerix.Protocol.Photon.Attributes;
using Sellerix.Protocol.RequestAndResponse;

namespace Sellerix.Protocol.Photon.RequestAndResponse;

[Preserve]
public abstract class BasePhotonResponse : IBaseResponse
{
}

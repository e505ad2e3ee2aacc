/*
 * Declares a handler delegate that returns a result and also outputs a changed-properties value
 * through an out parameter.
 */
using Sellerix.Protocol.CustomOperations;

namespace Sellerix.Protocol.Photon.Operations
{
    public delegate TR OperationRequestHandler<in T, out TR, TR1>(
        T request, IPeer peer, out TR1 changePropertiesDTO);
}

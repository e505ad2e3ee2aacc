/*
 * Non-generic view of a Photon operation. The registry uses it to filter operations by server
 * bitmask and to read their two published counters, and it also handles raw request bytes together
 * with a peer.
 */
using ExitGames.Diagnostics.Monitoring;
using Sellerix.Protocol.CustomOperations;
using Sellerix.Protocol.Photon.Operations.CustomCounters;
using Sellerix.Protocol.Photon.RequestAndResponse;

namespace Sellerix.Protocol.Photon.Operations;

public interface IBasePhotonOperation: IBaseOperation
{
    int Server { get; }
    string ServerName { get; }
    bool IsAllow(int server);

    [PublishCounter]
    CustomNumericCounter TimeAvgCounter { get; }

    [PublishCounter]
    CustomCountsPerSecCounter CountPerSecCounter { get; }

    CustomPhotonOperationResponse OnOperationRequest(byte[] bytes, IPeer peer);
}

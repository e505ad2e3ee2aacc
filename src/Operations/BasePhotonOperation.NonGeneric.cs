/*
 * Abstract base for operations that turn a raw byte payload from a peer into a response and are
 * allowed or refused by server number. Each operation exposes two published counters, one for
 * timing and one for throughput. UpdateCounters dereferences both counters, so InitCounters must
 * run before the first update.
 */
using ExitGames.Diagnostics.Monitoring;
using Sellerix.Protocol.CustomOperations;
using System;
using Sellerix.Protocol.Photon.Operations.CustomCounters;
using Sellerix.Protocol.RequestAndResponse;

namespace Sellerix.Protocol.Photon.Operations
{
    public abstract class BasePhotonOperation : BaseOperation
    {
        public abstract int Server { get; }
        public abstract string ServerName { get; }

        public abstract bool IsAllow(int server);

        public abstract IOperationResponse OnOperationRequest(byte[] bytes, IPeer peer);

        [PublishCounter]
        public CustomNumericCounter TimeAvgCounter { get; protected set; }

        [PublishCounter]
        public CustomCountsPerSecCounter CountPerSecCounter { get; protected set; }

        protected void InitCounters(string operationName)
        {
            TimeAvgCounter = new CustomNumericCounter(operationName);
            CountPerSecCounter = new CustomCountsPerSecCounter(operationName);
        }

        protected void UpdateCounters(DateTime startOperationTime)
        {
            // Overwrites the value with the elapsed milliseconds, truncated toward zero (12.7 ms
            // becomes 12); startOperationTime must be UTC because it is subtracted from UtcNow.
            TimeAvgCounter.RawValue = (long) (DateTime.UtcNow - startOperationTime).TotalMilliseconds;
            CountPerSecCounter.Increment();
        }
    }
}

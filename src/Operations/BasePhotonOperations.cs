/*
 * Gathers the performance counters of registered operations whose server mask covers the requested
 * server, pairing each counter with its operation's code name.
 */
using ExitGames.Diagnostics.Counter;
using System;
using System.Collections.Generic;
using System.Linq;
using Sellerix.Protocol.BaseNetwork;

namespace Sellerix.Protocol.Photon.Operations;

public abstract class BasePhotonOperations : NetworkActions<IBasePhotonOperation> 
{ 
    public IEnumerable<KeyValuePair<string, ICounter>> GetCounters(int server)
    {
        return GetCounters(server, 
            operation => operation.TimeAvgCounter,
            operation => operation.CountPerSecCounter
            );
    }
            
    private IEnumerable<KeyValuePair<string, ICounter>> GetCounters(int server, params Func<IBasePhotonOperation, ICounter>[] funcArray)
    {
        // Each matching operation yields one pair per selector, in selector order. Two operations
        // therefore give four pairs, and each operation's name appears twice as a key.
        return Actions.Values
            .Where(value => value.IsAllow(server))
            .SelectMany(value => funcArray, 
                (value, func) => new KeyValuePair<string, ICounter>
                    (value.CodeName, func(value)));
    }
}

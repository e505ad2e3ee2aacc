/*
 * Counter types named from an operation name: "Login" gives OperationLoginCountPerSec and
 * OperationLoginTimeAvg. The parameterless constructors leave naming to the base class.
 */
using ExitGames.Diagnostics.Counter;

namespace Sellerix.Protocol.Photon.Operations.CustomCounters;

public class CustomCountsPerSecCounter : CountsPerSecondCounter
{
    public CustomCountsPerSecCounter()
    {
    }
    
    public CustomCountsPerSecCounter(string operationName) : base("Operation" + operationName + "CountPerSec")
    {
    }
}

public class CustomNumericCounter : NumericCounter
{
    public CustomNumericCounter()
    {
    }

    public CustomNumericCounter(string operationName) : base("Operation" + operationName + "TimeAvg")
    {
    }
}

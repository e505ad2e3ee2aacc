// Stand-in for the Photon Server SDK (ExitGames.Diagnostics): no registry serves it. Only what this library calls.
using System;
using System.Diagnostics;
using System.Threading;

namespace ExitGames.Diagnostics.Counter
{
    /// <summary>
    /// A named value that a counter publisher reads.
    /// </summary>
    public interface ICounter
    {
        string Name { get; }
        float GetNextValue();
    }

    /// <summary>
    /// Publishes the raw value it was last given.
    /// </summary>
    public class NumericCounter : ICounter
    {
        public NumericCounter() : this(string.Empty)
        {
        }

        public NumericCounter(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public long RawValue { get; set; }

        public float GetNextValue() => RawValue;
    }

    /// <summary>
    /// Publishes the increments per second since the previous read.
    /// </summary>
    public class CountsPerSecondCounter : ICounter
    {
        private readonly Stopwatch _sinceLastRead = Stopwatch.StartNew();
        private long _count;

        public CountsPerSecondCounter() : this(string.Empty)
        {
        }

        public CountsPerSecondCounter(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public void Increment() => Interlocked.Increment(ref _count);

        public float GetNextValue()
        {
            var seconds = _sinceLastRead.Elapsed.TotalSeconds;
            _sinceLastRead.Restart();
            var count = Interlocked.Exchange(ref _count, 0);
            return seconds > 0 ? (float)(count / seconds) : count;
        }
    }
}

namespace ExitGames.Diagnostics.Monitoring
{
    /// <summary>
    /// Marks a counter property for the server's counter publisher.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PublishCounterAttribute : Attribute
    {
    }
}

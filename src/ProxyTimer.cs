using System;
using System.ComponentModel;
using System.Threading;

/// <summary>
/// A periodic timer on a thread-pool timer. Its ticks are raised through the synchronizing
/// object when one is set, so handlers run on that object's thread.
/// </summary>
internal sealed class ProxyTimer : IDisposable
{
	public struct Range
	{
		public int Min;
		public int Max;
	}

	private readonly Timer timer;
	private ISynchronizeInvoke synchronizingObject;
	private EventHandler tick;
	private int interval = 100;
	private bool running;

	public ProxyTimer()
	{
		timer = new Timer(OnTimer);
	}

	/// <summary>
	/// The intervals the timer can keep, in milliseconds.
	/// </summary>
	public static Range GetRange()
	{
		return new Range { Min = 1, Max = 1000000 };
	}

	/// <summary>
	/// The resolution asked for, in milliseconds. The thread-pool timer has a fixed resolution,
	/// so the value is not needed.
	/// </summary>
	public void SetPeriod(int value)                                 { }
	public void SetSynchronizingObject(ISynchronizeInvoke value)     { synchronizingObject = value; }
	public int GetInterval()                                         { return interval; }

	public void SetInterval(int value)
	{
		interval = value;
		if (running)
		{
			timer.Change(interval, interval);
		}
	}

	public void Start()
	{
		running = true;
		timer.Change(interval, interval);
	}

	public void Stop()
	{
		running = false;
		timer.Change(Timeout.Infinite, Timeout.Infinite);
	}

	public void AddTick(EventHandler handler)     { tick += handler; }
	public void RemoveTick(EventHandler handler)  { tick -= handler; }

	private void OnTimer(object state)
	{
		EventHandler handler = tick;
		if (handler == null || !running)
		{
			return;
		}
		try
		{
			if (synchronizingObject != null && synchronizingObject.InvokeRequired)
			{
				synchronizingObject.BeginInvoke(handler, new object[] { this, EventArgs.Empty });
			}
			else
			{
				handler(this, EventArgs.Empty);
			}
		}
		catch (InvalidOperationException)
		{
			// The window went away between two ticks.
		}
	}

	public void Dispose()
	{
		running = false;
		timer.Dispose();
	}
}

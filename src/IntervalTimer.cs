/*
 * Gives callers one timer interface backed by one of two timers, chosen once at construction. If
 * AppHelper.UseHighResolutionTimer() returns true, a ProxyTimer is created with the synchronizing
 * object; otherwise a Windows Forms timer is created. Only one of the two fields is ever set, and
 * every method forwards to whichever one is non-null.
 */
using System;
using System.ComponentModel;

internal sealed class IntervalTimer: IDisposable
{
  private ProxyTimer proxyTimer;
  private System.Windows.Forms.Timer formsTimer;

  internal IntervalTimer(ISynchronizeInvoke synchronizingObject, int interval)
  {
    if (AppHelper.UseHighResolutionTimer())
    {
      proxyTimer = new ProxyTimer();
      // Passing the interval through SetInterval clamps it to ProxyTimer's range before the timer
      // is used.
      SetInterval(interval);
      proxyTimer.SetPeriod(4);
      proxyTimer.SetSynchronizingObject(synchronizingObject);
    }
    else
    {
      formsTimer = new System.Windows.Forms.Timer();
      formsTimer.Interval = interval;
    }
  }

  public int GetInterval()
  {
    if (proxyTimer != null)
      return proxyTimer.GetInterval();
    return formsTimer.Interval;
  }

  public void SetInterval(int value)
  {
    if (proxyTimer != null)
      proxyTimer.SetInterval(Math.Min(ProxyTimer.GetRange().Max, Math.Max(ProxyTimer.GetRange().Min, value)));
    else
      formsTimer.Interval = value;
  }

  public void Start()
  {
    if (proxyTimer != null)
      proxyTimer.Start();
    else
      formsTimer.Start();
  }

  public void Stop()
  {
    if (proxyTimer != null)
      proxyTimer.Stop();
    else
      formsTimer.Stop();
  }

  public void AddTick(EventHandler handler)
  {
    if (proxyTimer != null)
      proxyTimer.AddTick(handler);
    else
      formsTimer.Tick += handler;
  }

  public void RemoveTick(EventHandler handler)
  {
    if (proxyTimer != null)
      proxyTimer.RemoveTick(handler);
    else
      formsTimer.Tick -= handler;
  }

  public void Dispose()
  {
    if (proxyTimer != null)
      proxyTimer.Dispose();
    else
      formsTimer.Dispose();
  }
}

namespace TorraTra.Isam {
  using System;
  using System.Runtime.CompilerServices;

  // Declare the delegate (if using non-generic pattern).
  public delegate void delegate1(int i);

  public class EventSource
  {
    public delegate1 pE;

    public event delegate1 OnRecordCount
    {
      add
      {
	// Delegate.Combine with a null field just yields the new handler, so the first subscription
	// needs no special case.
	pE = (delegate1)Delegate.Combine(pE, value);
      }
      remove
      {
	// Removing an unsubscribed handler leaves the list unchanged; removing the last one sets the
	// field back to null.
	pE = (delegate1)Delegate.Remove(pE, value);
      }
    }

    [SpecialName]
    public void raise_OnRecordCount(int i) {
      // Safely raise the event for all subscribers
      if (pE != null)
      {
	pE(i);
      }
    }

    public EventSource()
    {
    }
  }
}

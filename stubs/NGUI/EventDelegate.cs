// Stand-in for NGUI's EventDelegate: a callback run on an event.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public void Execute()
    {
        _callback();
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var del in list.ToArray())
            del.Execute();
    }
}

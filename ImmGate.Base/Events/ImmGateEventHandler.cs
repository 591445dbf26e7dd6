namespace ImmGate.Base.Events
{
    /// <summary>
    /// Event without arguments: only the sender is handed on.
    /// </summary>
    public delegate void ImmGateEventHandler(object sender);

    /// <summary>
    /// Event with one argument of type T.
    /// </summary>
    public delegate void ImmGateEventHandler<T>(object sender, T e);
}

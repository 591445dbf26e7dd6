namespace StormTypes.BasicTypes
{
    /// <summary>
    /// Marks a type that travels as a message.
    /// </summary>
    public interface IMessageMarker
    {
    }

    /// <summary>
    /// Marks a type that is a view of the server's state.
    /// </summary>
    public interface IView
    {
    }
}

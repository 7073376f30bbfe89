namespace Wellera.Components.Messages;

/// <summary>
/// A message shown to the user
/// </summary>
public class UIMessage
{
    /// <summary>
    /// Kind of the message
    /// </summary>
    public UIMessageType Type { get; set; }

    /// <summary>
    /// Text of the message
    /// </summary>
    public string Text { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="UIMessage"/> class.
    /// </summary>
    /// <param name="type">Kind of the message</param>
    /// <param name="text">Text of the message</param>
    public UIMessage(UIMessageType type, string text)
    {
        Type = type;
        Text = text;
    }
}

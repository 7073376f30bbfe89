namespace Wellera.Components.Messages;

/// <summary>
/// Kind of a message, which sets its colour
/// </summary>
public enum UIMessageType
{
    Error,
    Infos,
    Warning,
    Success
}

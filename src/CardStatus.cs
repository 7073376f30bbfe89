namespace Wellera;

/// <summary>
/// Status of a <see cref="FlatCard"/>, which sets its colour
/// </summary>
public enum CardStatus
{
    Neutral,
    Info,
    Error,
    Warning,
    Success
}

namespace Wellera;

/// <summary>
/// Loader shown by a <see cref="Spinner"/>; Point comes first, so it is the default
/// </summary>
public enum LoaderType
{
    Point,
    DualRing,
    CircleFlip,
    SmallBar
}

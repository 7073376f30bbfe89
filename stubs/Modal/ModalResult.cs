// Stand-in for Blazored.Modal's ModalResult: the NuGet registry here does not serve Blazored.Modal.
namespace Blazored.Modal.Services;

/// <summary>
/// Outcome of a dialog: confirmed or cancelled.
/// </summary>
public class ModalResult
{
    public bool Cancelled { get; }

    public bool Confirmed => !Cancelled;

    public ModalResult(bool cancelled)
    {
        Cancelled = cancelled;
    }
}

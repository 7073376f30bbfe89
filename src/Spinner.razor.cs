/*
 * Parameters only: a visibility flag, false by default, and a loader type.
 */
using Microsoft.AspNetCore.Components;

namespace Wellera
{
    public partial class Spinner
    {
        [Parameter] public bool IsVisible { get; set; } = false;
        [Parameter] public LoaderType LoaderType { get; set; }
    }
}

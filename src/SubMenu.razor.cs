/*
 * Takes child content as its single parameter.
 */
using Microsoft.AspNetCore.Components;

namespace Wellera
{
    public partial class SubMenu
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

    }
}

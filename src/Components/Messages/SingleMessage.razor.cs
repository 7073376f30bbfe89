/*
 * Parameters of a component that is given one message and a title.
 */
using Microsoft.AspNetCore.Components;

namespace Wellera.Components.Messages
{
    public partial class SingleMessage
    {
        [Parameter] public UIMessage Message { get; set; }
        [Parameter] public string Title { get; set; }
    }
}

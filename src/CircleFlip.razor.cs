using Microsoft.AspNetCore.Components;

namespace Wellera
{
    public partial class CircleFlip
    {
        /// <summary>
        /// The loader renders only while this is true.
        /// </summary>
        [Parameter] public bool IsVisible { get; set; }
    }
}

using Microsoft.AspNetCore.Components;

namespace Wellera
{
    public partial class DualRing
    {
        /// <summary>
        /// The loader renders only while this is true.
        /// </summary>
        [Parameter] public bool IsVisible { get; set; }
    }
}

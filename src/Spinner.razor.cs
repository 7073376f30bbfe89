using Microsoft.AspNetCore.Components;
using System;

namespace Wellera
{
    public partial class Spinner
    {
        [Parameter] public bool IsVisible { get; set; } = false;
        [Parameter] public LoaderType LoaderType { get; set; }

        /// <summary>
        /// Nothing in the shown code reads this field.
        /// </summary>
        private static Random _rng = new Random();
    }
}

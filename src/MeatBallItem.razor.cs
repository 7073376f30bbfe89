using Microsoft.AspNetCore.Components;

namespace Wellera
{
    /// <summary>
    /// MeatBall Item Button
    /// </summary>
    public partial class MeatBallItem
    {
        /// <summary>
        /// MeatBall in the current cascade
        /// </summary>
        [CascadingParameter]
        private MeatBall Parent { get; set; }

        /// <summary>
        /// CSS class of the item icon.
        /// </summary>
        [Parameter]
        public string IconClassName { get; set; }
        /// <summary>
        /// Text of the item
        /// </summary>
        [Parameter]
        [EditorRequired]
        public string ItemText { get; set; }
        /// <summary>
        /// Click action
        /// </summary>
        [Parameter]
        public EventCallback OnClick { get; set; }

        private Task ItemClicked()
        {
            return OnClick.InvokeAsync();
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            // Parent comes from the CascadingValue in MeatBall; an item placed outside a MeatBall
            // fails here at initialization.
            if(Parent==null)
            {
                throw new ArgumentNullException(nameof(Parent), $"{nameof(MeatBallItem)} requiert un {nameof(MeatBall)} Parent");
            }

            base.OnInitialized();
            // Runs only after the null check above, so Parent is set when the item registers
            // itself.
            Parent.AddItem(this);
        }
    }
}

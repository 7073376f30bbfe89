using Microsoft.AspNetCore.Components;

namespace Wellera
{
    /// <summary>
    /// MeatBall Component
    /// </summary>
    public partial class MeatBall
    {
        /// <summary>
        /// Menu Item
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }
        /// <summary>
        /// Header in the menu
        /// </summary>
        [Parameter]
        public string MenuHeaderText { get; set; }

        /// <summary>
        /// Liste des composants items
        /// </summary>
        private List<MeatBallItem> Items { get; set; } = new List<MeatBallItem>();
        /// <summary>
        /// HTML Element ID
        /// </summary>
        private string Id { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Pour ajouter un item dans le menu
        /// </summary>
        /// <param name="item"></param>
        internal void AddItem(MeatBallItem item)
        {
            // Each MeatBallItem calls this from its OnInitialized, so items are listed in the
            // order they initialize.
            Items.Add(item);
            // Asks the menu to re-render after every registration, since items arrive after the
            // menu has already rendered.
            StateHasChanged();
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
    }
}

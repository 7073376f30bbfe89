/*
 * Demo page that shows each library component in its plainest use, with the outcome of each
 * interaction written back as text. Fixed lists feed the breadcrumb, anchor and message
 * components. The handlers below only set fields that the markup reads. The pagination handlers
 * call StateHasChanged so that the page re-reads `paged`.
 */
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Wellera;
using Wellera.Components.Messages;

namespace Example.Components
{
    /// <summary>
    /// The one page of the example: each component in its plainest use, with its result as text.
    /// </summary>
    public partial class Home
    {
        [Inject] private IJSRuntime JSRuntime { get; set; }

        /// <summary>
        /// The three entries are listed in display order, with the home page first.
        /// </summary>
        private readonly List<BreadcrumbLink> breadcrumb = new() { new("Accueil", "/"), new("Composants", "/#cartes"), new("Exemple", "/") };

        private readonly List<AnchorLink> anchors = new()
        {
            new("Cartes", "#cartes"), new("Messages", "#messages"), new("Recherche", "#recherche"), new("Pagination", "#pagination"), new("Menus", "#menus")
        };

        /// <summary>
        /// Left at its default, which is LoaderType.Point, the enum's first member.
        /// </summary>
        private LoaderType loader;

        private readonly List<UIMessage> messages = new()
        {
            new(UIMessageType.Error, "Le nom est requis."),
            new(UIMessageType.Warning, "La date est dans le passé."),
            new(UIMessageType.Success, "Brouillon enregistré."),
            new(UIMessageType.Error, "L'adresse est invalide."),
        };

        private string lastSearch = "aucune";

        /// <summary>
        /// 120 fake rows, built once; `paged` cuts a page out of them on each read.
        /// </summary>
        private readonly IQueryable<DataListExample> rows = DataListExample.GetFakes(120).AsQueryable();
        private int page = 1;
        private int pageSize = 10;
        /// <summary>
        /// This is recomputed on every access. With page 3 and size 10 it holds rows 20 to 29 of
        /// the 120.
        /// </summary>
        private PagedResult<DataListExample> paged => rows.ToPagedResult(page, pageSize);

        private bool panelOpen;
        private bool panelPinned;
        private string itemClicked = "aucun";
        private bool modalOpen;
        private string modalOutcome = "pas encore ouverte";

        private void Searched(string term) => lastSearch = term;

        private Task PageChanged(int newPage)
        {
            page = newPage;
            StateHasChanged();
            return Task.CompletedTask;
        }

        private Task PageSizeChanged(int newPageSize)
        {
            pageSize = newPageSize;
            StateHasChanged();
            return Task.CompletedTask;
        }

        private void PanelClosed(Panel panel) => panelOpen = false;

        /// <summary>
        /// Takes the panel's own pin state rather than toggling a local flag, so the two cannot
        /// drift apart.
        /// </summary>
        private void PanelPinned(Panel panel) => panelPinned = panel.IsPinned;

        private void ModalClosed(ModalResult result)
        {
            modalOpen = false;
            // Confirmed is the negation of Cancelled, so any result that is not cancelled reads
            // "Ok".
            modalOutcome = result.Confirmed ? "Ok" : "Annuler";
        }

        /// <summary>
        /// Calls the browser's window.scrollTo(0, 0) through JS interop.
        /// </summary>
        private async Task BackToTop() => await JSRuntime.InvokeVoidAsync("scrollTo", 0, 0);
    }
}

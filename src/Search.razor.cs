/*
 * Code-behind for a search box that reports its term to the parent through OnSearch. It searches
 * when Enter is pressed or, in auto mode, after the user stops typing. In auto mode, each key
 * other than Enter restarts a one-shot timer of AutoTimeMs, so only the last keystroke in that
 * window leads to a search. The local term is reset from SearchTerm on every parameter set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Wellera
{
    public partial class Search
    {
        [Parameter] public string HelpText { get; set; } = "Votre recherche";
        [Parameter] public string SearchTerm { get; set; } = "";
        [Parameter] public string ButtonText { get; set; } = "Rechercher";
        [Parameter] public int AutoTimeMs { get; set; } = 700;
        [Parameter][EditorRequired] public bool IsAuto { get; set; }
        [Parameter] public EventCallback<string> OnSearch { get; set; }

        private string _searchTerm { get; set; } = "";


        private Timer _timer;

        protected override async Task OnParametersSetAsync()
        {
            _searchTerm = SearchTerm;

            await base.OnParametersSetAsync();
        }

        private async Task SearchChanged(KeyboardEventArgs args)
        {
            // Enter searches at once and cancels a pending auto-search timer.
            if (args.Code == "Enter" || args.Code == "NumpadEnter")
            {
                _timer?.Dispose();
                await OnSearch.InvokeAsync(_searchTerm);
            }
            else if (IsAuto)
            {
                if (_timer != null) _timer.Dispose();
                // A period of 0 makes the timer fire once. With the default of 700, keys pressed
                // 300 ms apart keep pushing the search back until there is a 700 ms pause.
                _timer = new Timer(OnTimerElapsed, null, AutoTimeMs, 0);
            }
        }

        /// <summary>
        /// This runs on a thread-pool thread, so the search is handed to the renderer's dispatcher,
        /// and an exception from it to the renderer.
        /// </summary>
        private void OnTimerElapsed(Object sender)
        {
            _timer.Dispose();
            // A blank or whitespace-only term is sent as an empty string.
            if (string.IsNullOrWhiteSpace(_searchTerm))
            {
                _searchTerm = string.Empty;
            }

            InvokeAsync(async () =>
            {
                try
                {
                    await OnSearch.InvokeAsync(_searchTerm);
                }
                catch (Exception ex)
                {
                    await DispatchExceptionAsync(ex);
                }
            });
        }
    }
}

/*
 * Displays a list of UI messages under a shared title, or nothing when the list is empty. When
 * DisplayAsSingleMessage is false, each message gets its own SingleMessage component. When it is
 * true, four MultipleMessage components are rendered in the order error, info, warning and
 * success. Each of the four is given the full list and one message type.
 */
using System.Collections.Generic;
using System.Linq;
using Wellera.Components.Messages;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Wellera
{
    public class UIMessages : ComponentBase
    {
        /// <summary>
        /// Passed unchanged to every child component rendered here, whichever layout is chosen.
        /// </summary>
        [Parameter]
        public string Title { get; set; } = "";

        [Parameter]
        public List<UIMessage> Messages { get; set; } = new();

        /// <summary>
        /// True selects the four components grouped by message type; false renders one
        /// SingleMessage per entry.
        /// </summary>
        [Parameter]
        public bool DisplayAsSingleMessage { get; set; } = true;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (HasMessage)
            {
                if (!DisplayAsSingleMessage)
                {
                    // Every iteration reuses sequence numbers 0 to 2, so the renderer pairs
                    // SingleMessage components with messages by their position in the list rather
                    // than by identity.
                    foreach (var m in Messages)
                    {
                        __builder.OpenComponent<SingleMessage>(0);
                        __builder.AddAttribute(1, "Message", m);
                        __builder.AddAttribute(2, "Title", this.Title);
                        __builder.CloseComponent();
                    }
                }
                else
                {
                    // The same Messages list goes to all four components and only MessagesType
                    // differs between them, so a list holding a single warning is still passed
                    // whole to each of the four.
                    __builder.OpenComponent<MultipleMessage>(3);
                    __builder.AddAttribute(
                        4,
                        "MessagesType",
                        UIMessageType.Error
                    );
                    __builder.AddAttribute(5, "Title", this.Title);
                    __builder.AddAttribute(6, "Messages", Messages);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(7, "\n        ");
                    __builder.OpenComponent<MultipleMessage>(8);
                    __builder.AddAttribute(
                        9,
                        "MessagesType",
                        UIMessageType.Infos
                    );
                    __builder.AddAttribute(10, "Title", this.Title);
                    __builder.AddAttribute(11, "Messages", Messages);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(12, "\n        ");
                    __builder.OpenComponent<MultipleMessage>(13);
                    __builder.AddAttribute(
                        14,
                        "MessagesType",
                        UIMessageType.Warning
                    );
                    __builder.AddAttribute(15, "Title", this.Title);
                    __builder.AddAttribute(16, "Messages", Messages);
                    __builder.CloseComponent();
                    __builder.AddMarkupContent(17, "\n        ");
                    __builder.OpenComponent<MultipleMessage>(18);
                    __builder.AddAttribute(
                        19,
                        "MessagesType",
                        UIMessageType.Success
                    );
                    __builder.AddAttribute(20, "Title", this.Title);
                    __builder.AddAttribute(21, "Messages", Messages);
                    __builder.CloseComponent();
                }
            }
        }

        /// <summary>
        /// Enumerable.Any throws on a null source, so Messages must not be set to null; an empty
        /// list makes BuildRenderTree emit nothing at all.
        /// </summary>
        private bool HasMessage => Messages.Any();
    }
}

using Microsoft.AspNetCore.Components;

namespace Wellera.Components.Messages
{
    public partial class MultipleMessage
    {
        /// <summary>
        /// Only the messages of this type are shown; nothing is rendered when the list holds none.
        /// </summary>
        [Parameter] public UIMessageType MessagesType { get; set; }
        [Parameter] public string Title { get; set; }
        [Parameter] public List<UIMessage> Messages { get; set; } = new();

        /// <summary>
        /// FlatCard's colour for the type
        /// </summary>
        private string CardColor => MessagesType switch
        {
            UIMessageType.Error => "danger",
            UIMessageType.Infos => "info",
            UIMessageType.Warning => "warning",
            _ => "success",
        };
    }
}

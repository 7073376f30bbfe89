using Microsoft.AspNetCore.Components;

namespace Wellera;

/// <summary>
/// Coloured message card. Nothing is rendered when Text is blank, even if a Title is set.
/// </summary>
public class FlatCard : ComponentBase
{
    /// <summary>
    /// Ttitre de la FlatCard
    /// Facultatif 
    /// </summary>
    [Parameter]
    public string Title { get; set; }
    /// <summary>
    /// Texte dans la card
    /// </summary>
    [Parameter]
    public string Text { get; set; }

    /// <summary>
    /// Détermine si on active ou non l'ombre
    /// </summary>
    [Parameter]
    public bool WithShadow { get; set; }

    /// <summary>
    /// Touche à la palette de couleur que vous avez
    /// neutre => gris
    /// info => bleu
    /// error => rouge
    /// warning => jaune
    /// success => Vert
    /// </summary>
    private string CardColor
    {
        // Maps the status to a CSS suffix. Neutral becomes "muted" and Error becomes "danger", so
        // the suffix does not always match the enum name. An unknown value gives "flat-card-".
        get
        {
            switch (Status)
            {
                case CardStatus.Neutral:
                    return "muted";
                case CardStatus.Info:
                    return "info";
                case CardStatus.Error:
                    return "danger";
                case CardStatus.Warning:
                    return "warning";
                case CardStatus.Success:
                    return "success";
                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// Permet de définir et de connaitre le status
    /// neutre => gris
    /// info => bleu
    /// error => rouge
    /// warning => jaune
    /// success => Vert
    /// </summary>
    [Parameter]
    public CardStatus Status { get; set; } = CardStatus.Neutral;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        if (!string.IsNullOrWhiteSpace(Text))
        {
            __builder.OpenElement(0, "div");
            // With no shadow, the class string keeps a trailing space, which the browser ignores.
            __builder.AddAttribute(1, "class", $"flat-card flat-card-{CardColor} {(WithShadow ? "shadow-sm" : "")}");
            __builder.AddAttribute(2, "b-3wxhwo3pir");
            if (!string.IsNullOrWhiteSpace(Title))
            {
                __builder.OpenElement(3, "h5");
                __builder.AddAttribute(4, "b-3wxhwo3pir");
                __builder.AddContent(5, Title);
                __builder.CloseElement();
            }
            __builder.OpenElement(6, "p");
            __builder.AddAttribute(7, "b-3wxhwo3pir");
            __builder.AddContent(8, Text);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}

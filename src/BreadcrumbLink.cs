namespace Wellera;

/// <summary>
/// Represent an element in breadcrumb, linkable element
/// </summary>
public class BreadcrumbLink
{
    /// <summary>
    /// Is this link currently active (Bold)
    /// </summary>
    public bool IsActive { get; protected set; }

    /// <summary>
    /// Displaying Name
    /// </summary>
    public string DisplayName { get; protected set; }

    /// <summary>
    /// Url of the link
    /// </summary>
    public string Link { get; protected set; }



    /// <summary>
    /// Initializes a new instance of the <see cref="BreadcrumbLink"/> class.
    /// </summary>
    public BreadcrumbLink()
    {
        
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BreadcrumbLink"/> class.
    /// </summary>
    /// <param name="displayName">The text displayed for the link.</param>
    /// <param name="link">The url of this link</param>
    /// <param name="isActive">If the component is the current one, the component is display in bold type. All other component are in normal type.</param>
    public BreadcrumbLink(string displayName, string link, bool isActive = false)
    {
        // Stored as given, without null checks; because the setters are protected, only a derived
        // class can change these after construction.
        DisplayName = displayName;
        Link = link;
        IsActive = isActive;
    }
}

namespace Wellera;

/// <summary>
/// Pagination change event data
/// </summary>
public class OnPaginationPageChanged
{
    /// <summary>
    /// Actual page
    /// </summary>
    public int Page { get; set; }
    /// <summary>
    /// Nb elements per page
    /// </summary>
    public int PageSize { get; set; }

    /// <summary>
    /// Page and PageSize stay 0 until assigned.
    /// </summary>
    public OnPaginationPageChanged()
    {
        
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OnPaginationPageChanged"/> class.
    /// </summary>
    /// <param name="page">New p.</param>
    /// <param name="pageSize">Size of the page.</param>
    public OnPaginationPageChanged(int page, int pageSize)
    {
        // Stored as given; neither value is range-checked.
        Page = page;
        PageSize = pageSize;
    }
}

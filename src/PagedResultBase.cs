namespace Wellera;

/// <summary>
/// Represent a page, a pagination element
/// </summary>
public class PagedResultBase
{
    /// <summary>
    /// Proposed size of a page
    /// </summary>
    public int PageSize { get; set; }
    /// <summary>
    /// a page number
    /// </summary>
    public int CurrentPage { get; set; }
    /// <summary>
    /// number of page available
    /// </summary>
    public int PageCount { get; set; }
    /// <summary>
    /// number of elements available
    /// </summary>
    public int RowCount { get; set; }

    /// <summary>
    /// Mark the item in the first page or not
    /// </summary>
    public bool FirstPage
    {
        // Pages are numbered from 1, matching the clamping in ToPagedResult.
        get { return CurrentPage == 1; }
    }

    /// <summary>
    /// Mark the item in the last page or not
    /// </summary>
    public bool LastPage
    {
        // With zero rows PageCount is 0 while CurrentPage is at least 1, so LastPage is false.
        get { return CurrentPage == PageCount; }
    }

    /// <summary>
    /// Mark the item having another page or not
    /// </summary>
    public bool HasNextPage
    {
        // Example: page 2 of 3 gives true, and page 3 of 3 gives false.
        get { return CurrentPage < PageCount; }
    }

    /// <summary>
    /// Mark the item having a previous page or not
    /// </summary>
    public bool HasPreviousPage
    {
        get { return CurrentPage > 1; }
    }

}

namespace Wellera;

/// <summary>
/// Paginated result, page representation
/// </summary>
/// <typeparam name="T">object of this type are the result data</typeparam>
public class PagedResult<T> : PagedResultBase where T : class
{
    /// <summary>
    /// Collection of element
    /// </summary>
    public IEnumerable<T> Results { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PagedResult{T}"/> class.
    /// </summary>
    public PagedResult()
    {
    }
}

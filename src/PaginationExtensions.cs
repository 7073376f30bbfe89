namespace Wellera;

/// <summary>
/// IQueryable extension to convert to <see cref="PagedResult{T}"/> format
/// </summary>
public static class PaginationExtensions
{
    /// <summary>
    /// Convert IQueryable to <see cref="PagedResult{T}"/>, a standard and paginated result
    /// </summary>
    /// <typeparam name="T">any class that implement IQueryable</typeparam>
    /// <param name="query">any query</param>
    /// <param name="page">page requested</param>
    /// <param name="pageSize">size of the return</param>
    /// <returns>return <see cref="PagedResult{T}"/>, a standard and paginated result</returns>
    public static PagedResult<T> ToPagedResult<T>(this IQueryable<T> query, int page, int pageSize) where T : class
    {
        int rowCount = query.Count();
        // Pages are numbered from 1; zero or negative requests become page 1.
        page = page < 1 ? 1 : page;
        PagedResult<T> retour = new PagedResult<T>
        {
            CurrentPage = page,
            PageSize = pageSize,
            RowCount = query.Count()
        };

        if (rowCount > 0)
        {
            // Example: 25 rows, pageSize 10 gives 2.5, rounded up to 3 pages; a request for page 5
            // drops to 3, skips 20 and takes the last 5 rows.
            retour.PageCount = (int)Math.Ceiling((double)retour.RowCount / pageSize);
            page = Math.Min(retour.PageCount, page);
            retour.CurrentPage = page;
            var skip = (page - 1) * pageSize;
            retour.Results = query.Skip(skip).Take(pageSize).ToArray();
        }
        else
        {
            // With no rows, PageCount stays 0 and Results is empty.
            retour.Results = query.ToArray();
        }
        return retour;
    }
}

using System.Collections.Generic;

namespace ZensaVio.Models
{
    /// <summary>
    /// One page of a list as the API returns it.
    /// </summary>
    public class Pagination<T>
    {
        public Pagination(int pageNumber, int pageSize, int totalCount, List<T> data)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
            TotalCount = totalCount;
            Data = data;
        }

        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
        public List<T> Data { get; set; }
    }
}

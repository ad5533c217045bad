// Stand-in for DevExtreme's server-side data library (DevExtreme.AspNet.Data and
// DevExtreme.AspNet.Mvc), which is not served here: only the members the controllers call.
// Load sorts by the named properties, skips and takes, and returns the page with the total count.
using System.Reflection;
using DevExtreme.AspNet.Data.ResponseModel;
using DevExtreme.AspNet.Mvc;

namespace DevExtreme.AspNet.Data
{
    public class SortingInfo
    {
        public string Selector { get; set; } = "";
        public bool Desc { get; set; }
    }

    public static class DataSourceLoader
    {
        public static LoadResult Load<T>(IEnumerable<T> source, DataSourceLoadOptions options)
        {
            List<T> rows = source.ToList();
            IOrderedEnumerable<T>? sorted = null;
            foreach (SortingInfo sort in options.Sort ?? Array.Empty<SortingInfo>())
            {
                PropertyInfo? property = typeof(T).GetProperty(sort.Selector, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    continue;
                }
                Func<T, object?> key = row => property.GetValue(row);
                sorted = sorted == null
                    ? (sort.Desc ? rows.OrderByDescending(key) : rows.OrderBy(key))
                    : (sort.Desc ? sorted.ThenByDescending(key) : sorted.ThenBy(key));
            }
            IEnumerable<T> page = (sorted ?? (IEnumerable<T>)rows).Skip(options.Skip);
            if (options.Take > 0)
            {
                page = page.Take(options.Take);
            }
            // This stub always fills totalCount, while DevExtreme's loader fills it only when
            // RequireTotalCount is asked for and otherwise leaves -1.
            return new LoadResult { data = page.Cast<object>().ToList(), totalCount = rows.Count };
        }
    }
}

namespace DevExtreme.AspNet.Data.ResponseModel
{
    public class LoadResult
    {
        public IEnumerable<object> data { get; set; } = Array.Empty<object>();
        public int totalCount { get; set; }
    }
}

namespace DevExtreme.AspNet.Mvc
{
    using DevExtreme.AspNet.Data;

    public class DataSourceLoadOptions
    {
        public int Skip { get; set; }
        public int Take { get; set; }
        public SortingInfo[]? Sort { get; set; }
    }
}

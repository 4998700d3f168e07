using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Quanelio.Extensions
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>Null in, null out, so callers can test the result for "no data".</summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return source == null ? null : new ObservableCollection<T>(source);
        }
    }
}

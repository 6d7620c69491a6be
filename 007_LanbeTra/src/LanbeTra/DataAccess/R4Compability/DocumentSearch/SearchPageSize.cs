/*
 * Serves one lazily created shared instance whose page size is fixed at 100. The constructor is
 * private and no member changes pageSize, so every caller reads 100.
 */
namespace LanbeTra.DataAccess.R4Compability.DocumentSearch
{
    public class SearchPageSize
    {
        private int pageSize = 100;

        private SearchPageSize()
        {
        }

        public int PageSize => pageSize;

        private static SearchPageSize? instance = null;
        private static readonly object padlock = new object();

        public static SearchPageSize Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (padlock)
                    {
                        // The check is repeated inside the lock because another thread may have
                        // created the instance while this one waited; without it, two instances
                        // could be built.
                        if (instance == null)
                        {
                            instance = new SearchPageSize();
                        }
                    }
                }
                return instance;
            }
        }
    }
}

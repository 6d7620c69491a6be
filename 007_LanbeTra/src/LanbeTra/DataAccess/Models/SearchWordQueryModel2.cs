namespace LanbeTra.DataAccess.Models
{
    /// <summary>
    /// The query of <c>WhereFindText</c>, whose base implementation does not read it.
    /// </summary>
    public class SearchWordQueryModel2
    {
    }
}

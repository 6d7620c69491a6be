/*
 * Model with one private Path property and an empty constructor.
 */
namespace CodexLocalUpdateServices.DataAccess.C365V1.Models
{
	public class CUFLocationModel
	{
		string Path { get; set; }

		public CUFLocationModel()
		{

		}

	}
}

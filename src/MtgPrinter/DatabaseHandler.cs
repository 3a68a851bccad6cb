/*
 * Handler class whose constructor does nothing; it holds no state.
 */
namespace MtgPrinter
{
	public class DatabaseHandler
	{
		public DatabaseHandler()
		{
}
}
}

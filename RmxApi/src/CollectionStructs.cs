/*
 * Three matcher classes each store an integer ID and expose a bool method comparing it with one
 * object's ID, a shape that fits a Predicate delegate for list searches.
 */
namespace RmxApi
{
	class aconfmatch
	{
		public int ID;
		public aconfmatch(int id) { ID = id;}

		public bool matchID(autoConf a)
		{
			// Compares against confID rather than an ID field.
			if (ID == a.confID) return true;
			else return false;
		}

	}//end class aconfmatch

	class partymatch
	{
		public int ID;
		public partymatch(int id) { ID = id;}

		public bool matchID(Party p)
		{
			if (ID == p.ID) return true;
			else return false;
		}

	}//end class partymatch

	class confmatch
	{
		public int ID;
		public confmatch(int id) { ID = id;}

		public bool matchID(Conference conf)
		{
			if (ID == conf.ID) return true;
			else return false;
		}

	}//end class confmatch

	
}//end namespace

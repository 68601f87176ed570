// Stands in for the Playblazer backend SDK's user: the identity the game logs in with.
namespace Playblazer
{
	/// <summary>
	/// The identity the game logs in with: the mode ("fb" or "guest") and the id in that mode.
	/// </summary>
	public class PBUser
	{
		public string mode;
		public string id;

		public PBUser(string mode, string id)
		{
			this.mode = mode;
			this.id = id;
		}
	}
}

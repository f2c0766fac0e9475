/*
 * Declares a class with only an empty constructor and no members.
 */
using Newtonsoft.Json.Linq;
using NodaTime;

namespace Turbo.Droid
{
	public class QuickPlay
	{
		public QuickPlay()
		{
		}
	}
}

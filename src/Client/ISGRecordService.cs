/*
 * A record service that exposes a cheat feature and resets all records to their defaults.
 */
namespace RENNOTIA.Client
{
	public interface ISGRecordService : ISGService
	{
		SGCanCheatFeature CanCheat {get;}

		void ResetAllRecordsToDefault();
	}
}

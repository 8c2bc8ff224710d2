namespace RENNOTIA.Client
{
	public interface ISGServerService : ISGMonoBehaviourService
	{
		/**
		 *	Adds a record to the record list
		 *	if the record was already added, it is just returned
		 *	@param record, optional instance of the record (for records with arguments/constructors)
		 *	@type record, T
		 *	@return T the record instance added
		 */
		T AddRecord<T>(T record = null) where T : class, ISGRecord;

		/**
		 *	Checks to see if the server can retrieve the record
		 *	@return bool
		 */
		bool HasRecord<T>() where T : class, ISGRecord;

		/**
		 *	Gets a record of type T
		 *	@return T if found, null if not found
		 */
		T GetRecord<T>() where T : class, ISGRecord;

		/**
		 *	Removes a record
		 */
		object RemoveRecord<T>() where T : class, ISGRecord;

		/**
		 *	Resets a record's data
		 *	@param T the type (must implement ISGRecord)
		 *	@return void
		 */
		void ResetRecord<T>() where T : class, ISGRecord;
	}
}

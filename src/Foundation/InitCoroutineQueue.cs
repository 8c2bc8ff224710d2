namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Load progress of a slot's initialisation steps, which the slot interface reports while a
	/// game loads. Nothing is counted until steps are registered, and no steps is full progress.
	/// </summary>
	public static class InitCoroutineQueue
	{
		private static int s_iTotalSteps;
		private static int s_iDoneSteps;

		/// <summary>
		/// 0 to 1: the share of registered steps that are done.
		/// </summary>
		public static float Progress()
		{
			return s_iTotalSteps == 0 ? 1f : (float)s_iDoneSteps / s_iTotalSteps;
		}

		public static void Clear()
		{
			s_iTotalSteps = 0;
			s_iDoneSteps = 0;
		}
	}
}

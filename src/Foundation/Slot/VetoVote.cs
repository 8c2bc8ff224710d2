namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One vetoer's answer to SlotEventDispatcher.VetoableBroadcast. The first DENY ends the poll
	/// and blocks the event; ALLOW lets it through unless a later vetoer denies; ABSTAIN leaves the
	/// result as the earlier vetoers set it.
	/// </summary>
	public enum VetoVote
	{
		ALLOW,
		DENY,
		ABSTAIN,
	}

	/// <summary>
	/// What a broadcast did. DENIED: no handler ran (a vetoer denied, or none allowed).
	/// NO_LISTENERS: no handler is registered for the event type, whatever the vetoers said.
	/// </summary>
	public enum VetoResult
	{
		ALLOWED,
		DENIED,
		NO_LISTENERS,
	}
}

/// <summary>
/// What a feed refresh needs from the program: the settings and the store of seen items.
/// </summary>
internal sealed class FeedContext
{
	private readonly TickerSettings settings;
	private readonly EntryStore entryStore;

	public FeedContext(TickerSettings settings, EntryStore entryStore)
	{
		this.settings = settings;
		this.entryStore = entryStore;
	}

	public TickerSettings GetSettings()  { return settings; }
	public EntryStore GetEntryStore()    { return entryStore; }
}

// Stand-in for the capture host's native plugin adapter, which the host owns and hands to a plugin by pointer.
public struct PluginAdapter
{
	public int Id;
}

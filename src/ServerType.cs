/// <summary>
/// Server targets, where None is 0 and so the default.
/// </summary>
public enum ServerType
{
	None,
	IntranetNetworkTestService,
	ExternalNetworkTestService,
	ExternalNetworkOfficialService,
}

/// <summary>
/// Status codes for server replies: Success is 0, Failed is 1.
/// </summary>
public class ServerConstants
{
	public enum ResponceStatusCodes
	{
		Success,
		Failed
	}
}

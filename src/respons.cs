using System.Collections.Generic;

/// <summary>
/// Holds one string-to-string dictionary, Response, which stays null until assigned.
/// </summary>
public class respons
{
	public Dictionary<string, string> Response;
}

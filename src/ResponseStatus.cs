/*
 * Holds a reply's status string, plus an info dictionary of extra text keyed by int, which starts
 * empty.
 */
using System.Collections.Generic;

public class ResponseStatus
{
	private string Status;
	//additional Info
	public Dictionary<int,string> info;
	
	public ResponseStatus ()
	{
		info = new Dictionary <int, string> ();
	}
	public string status
	{
		get
		{
			return Status;
		}
		set
		{
			Status = value;
		}
	}
}

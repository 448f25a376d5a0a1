/*
 * Wraps a respons object. Its Response dictionary starts empty, so it is never null until
 * ServerResponse is replaced.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinalServerResponse
{
	private respons _ServerResponse;
	public FinalServerResponse ()
	{
		_ServerResponse = new respons();
		_ServerResponse.Response = new Dictionary <string, string>();
	}
	public respons ServerResponse {
		get {
			return _ServerResponse;
		}
		set {
			_ServerResponse = value;
		}
	}
}

/*
 * Carries the named parameters of a server call in call_params, which the constructor creates
 * empty.
 */
using System.Collections.Generic;

public class request
{
	#region Request

	public Dictionary<string, object> call_params;
	public request(){
		call_params = new Dictionary <string, object>();
	}
	#endregion
}

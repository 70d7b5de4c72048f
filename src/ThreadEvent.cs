/*
 * Holds an event key with a list of untyped parameters.
 */
using System.Collections.Generic;

public class ThreadEvent
{
	public string Key;

	public List<object> evParams = new List<object>();
}

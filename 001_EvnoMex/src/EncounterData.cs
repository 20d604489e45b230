/*
 * Pairs a list of animal strings with a matchAll flag.
 */
using System.Collections.Generic;

public class EncounterData
{
	public IList<string> animals;
	public bool matchAll;
}

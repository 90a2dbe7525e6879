// Stand-in for the Kongregate API script, which cannot be reached here: it keeps the last value
// sent for each stat and reports it on standard output.
using System.Collections.Generic;
using UnityEngine;

public class KongregateAPI : MonoBehaviour {
	public Dictionary<string, int> stats = new Dictionary<string, int>();

	public void SendStat(string statName, int value) {
		stats[statName] = value;
		System.Console.WriteLine("stat " + statName + " " + value);
	}
}

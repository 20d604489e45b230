/*
 * A window with no behaviour beyond what WindowController gives it.
 */
using UnityEngine;

public class EndOfGameController : WindowController {

	void Start () {
	
	}
	
	void Update () {
	
	}
}

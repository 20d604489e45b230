/*
 * Succeeds as soon as it runs, without reading targetPos or speed or turning the agent. Its label
 * marks it deprecated.
 */
using UnityEngine;
using NodeCanvas;
using NodeCanvas.Variables;


namespace EvnoMex.NodeCanvas.Actions{
	[Category("EvnoMex/Transform")]
	[AgentType(typeof(Transform))]
	public class LookAtPosLerp : ActionTask {

		[RequiredField]
		public BBVector targetPos = new BBVector();
		public BBFloat speed = new BBFloat() {value = 3};
	
		
		protected override string info{
			get { return "[deprecated] Look At Pos (Lerp) ";}
		}
		
		
		protected override void OnExecute () {
			EndAction(true);

		}
	}
}

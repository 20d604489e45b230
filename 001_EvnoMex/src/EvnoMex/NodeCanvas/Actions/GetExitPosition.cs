/*
 * Asks the NPC director for this agent's exit parking lot. It saves the lot's GameObject in one
 * blackboard variable and, in another, the navmesh entrance position of the lot's
 * IBuildingAttraction component. It succeeds only when a lot is returned; otherwise both variables
 * keep their earlier values.
 */
using System;
using NodeCanvas;
using NodeCanvas.Variables;
using UnityEngine;


namespace EvnoMex.NodeCanvas.Actions {
	[Category ("EvnoMex/NPC")]
    [AgentType(typeof(INPCAgent))]
	public class GetExitPosition : global::NodeCanvas.ActionTask {
		
		public global::NodeCanvas.Variables.BBVector saveAs;
		public BBGameObject exitParkingLot;

		protected override string info {
			get { return "Get exit position in " + saveAs;}
		}
		
		
		protected override void OnExecute() {

			INPCAgent npcAgent = agent.GetComponent(typeof(INPCAgent)) as INPCAgent;
			INPCDirector npcDirector = npcAgent.GetNPCDirector();
			if (blackboard == null) { Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject); EndAction(false); return; }
			IParkingLotState exitLot = npcDirector.GetExitParkingLot(agent.gameObject);
            if(exitLot != null){
                // The lot's GameObject is expected to carry an IBuildingAttraction, and its
                // entrance gives the position.
                IBuildingAttraction exitAttraction = exitLot.gameObject.GetComponent(typeof(IBuildingAttraction)) as IBuildingAttraction;
                exitParkingLot.value = exitLot.gameObject;
                saveAs.value =  exitAttraction.GetEntrancePositionInNavMesh();
            }
			
			EndAction(!(exitLot == null));
		}
	}
}

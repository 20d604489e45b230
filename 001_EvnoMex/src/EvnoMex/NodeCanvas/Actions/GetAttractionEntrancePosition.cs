/*
 * Finds the closest entrance of the chosen building type to this NPC through its director and
 * saves it in a blackboard vector. A zero vector counts as not found and fails the action.
 */
using System;
using NodeCanvas;
using UnityEngine;


namespace EvnoMex.NodeCanvas.Actions {
	[Category ("EvnoMex/NPC")]
    [AgentType(typeof(INPCAgent))]
	public class GetAttractionEntrancePosition : global::NodeCanvas.ActionTask {
		
		public BuildingType buildingType;
		public global::NodeCanvas.Variables.BBVector saveAs;
		

		protected override string info {
			get { return "Get " + buildingType + "\n position in " + saveAs;}
		}
		
		
		protected override void OnExecute() {

			INPCAgent npcAgent = agent.GetComponent(typeof(INPCAgent)) as INPCAgent;
			INPCDirector npcDirector = npcAgent.GetNPCDirector();
			if (blackboard == null) { Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject); EndAction(false); return; }
			saveAs.value =  npcDirector.GetClosestEntranceOfBuildingType(buildingType, agent.gameObject);
			
			// Vector3.zero is the not-found signal, so an entrance at the world origin would also
			// fail.
			if(saveAs.value == Vector3.zero){
				EndAction(false);
				return;
			}
			
			EndAction(true);
		}
	}
}

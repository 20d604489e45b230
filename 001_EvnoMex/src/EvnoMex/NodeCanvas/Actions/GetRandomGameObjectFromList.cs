/*
 * Picks one GameObject at random from a blackboard list and stores it in Target. A null or empty
 * list fails the action and leaves Target unchanged.
 */
using System;
using NodeCanvas;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions{
	[global::NodeCanvas.Category("EvnoMex/GameObject")]
    public class GetRandomGameObjectFromList : global::NodeCanvas.ActionTask{

        [RequiredField]
        public BBGameObjectList gameObjects = new BBGameObjectList();
        public BBGameObject Target = new BBGameObject(){blackboardOnly = true};

		protected override string info{
			get {return "Get Random GameObject from '" + gameObjects + "' as " + Target;}
		}
		
		protected override void OnExecute () {
			
			if (gameObjects.value == null || gameObjects.value.Count == 0){
				EndAction(false);
				return;
			}

            // The integer Random.Range never returns its upper bound, so for Count 3 the index is
            // 0, 1 or 2.
            Target.value = gameObjects.value[UnityEngine.Random.Range(0, gameObjects.value.Count)];
			EndAction(true);
		}

	}
}

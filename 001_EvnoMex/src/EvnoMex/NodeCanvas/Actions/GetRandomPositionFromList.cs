/*
 * Stores a randomly chosen vector from a blackboard list in Target. A null or empty list fails the
 * action and leaves Target untouched.
 */
using System;
using NodeCanvas;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions{
	[global::NodeCanvas.Category("EvnoMex/GameObject")]
    public class GetRandomPositionFromList : global::NodeCanvas.ActionTask{

        [RequiredField]
        public BBVectorList positions = new BBVectorList();
        public BBVector Target = new BBVector(){blackboardOnly = true};

		protected override string info{
			get {return "Get Random Position from '" + positions + "' as " + Target;}
		}
		
		protected override void OnExecute () {
			
			if (positions.value == null || positions.value.Count == 0){
				EndAction(false);
				return;
			}

            // The upper bound is exclusive, so for Count 4 the index is 0 to 3.
            Target.value = positions.value[UnityEngine.Random.Range(0, positions.value.Count)];
			EndAction(true);
		}

	}
}

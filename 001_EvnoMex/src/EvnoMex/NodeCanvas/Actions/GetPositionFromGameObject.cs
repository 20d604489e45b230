/*
 * Copies the world position of a blackboard GameObject into a blackboard vector. When the target
 * is null, the action fails without writing anything.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions{
	[global::NodeCanvas.Category("EvnoMex/GameObject")]
    public class GetPositionFromGameObject : global::NodeCanvas.ActionTask{

        [RequiredField]
        public BBVector Position;
        [RequiredField]
        public BBGameObject Target = new BBGameObject(){blackboardOnly = true};

		protected override string info{
			get {return "Get Position from '" + Target;}
		}
		
		protected override void OnExecute () {
			
			// Unity's overloaded null check on GameObject also treats destroyed objects as null.
			if (Target.value == null){
				EndAction(false);
				return;
			}

            Position.value = Target.value.transform.position;
			EndAction(true);
		}

	}
}

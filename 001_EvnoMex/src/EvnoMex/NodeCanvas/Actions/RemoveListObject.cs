/*
 * Removes the game object held in objectToRemove from a blackboard game object list. It then ends
 * successfully whether or not that object was in the list.
 */
using NodeCanvas.Variables;
using UnityEngine;
using NodeCanvas;

namespace EvnoMex.NodeCanvas.Actions {
    [Category("EvnoMex/✫ Blackboard")]
    [Description("Remove a game object from the target list")]
    public class RemoveListObject : ActionTask {

        [BlackboardOnly, RequiredField]
        public BBGameObjectList targetList;
        public BBGameObject objectToRemove;

        protected override string info {
            get { return "Remove " + objectToRemove.ToString() + " from " + targetList.ToString(); }
        }

        protected override void OnExecute() {
            targetList.value.Remove(objectToRemove.value);
            EndAction(true);
        }
    }
}

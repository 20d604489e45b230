/*
 * Looks up a scene object by string key through the QuickLookUpManager instance and stores it in a
 * blackboard GameObject. It succeeds only when the lookup returns a non-null object.
 */
using NodeCanvas;
using UnityEngine;
using NodeCanvas.Variables;
using EvnoMex;

namespace NodeCanvas.Actions
{
    [Category("EvnoMex/✫ Blackboard")]
    public class FindSceneObject : ActionTask {
        [RequiredField]
        public BBString objectToFind;
        public BBGameObject saveAs = new BBGameObject() { blackboardOnly = true };

        protected override string info{
            get {
                return "Get from scene " + objectToFind + " as " + saveAs;
            }
        }

        protected override void OnExecute () {
            // The result is written even when null, which clears any earlier value in saveAs.
            saveAs.value = QuickLookUpManager.GetInstance().GetObjectFromList(objectToFind.value);

            if ((saveAs.value != null)){
                EndAction (true);
            }
            else{
                EndAction (false);
            }
        }
    }
}
